/*
 * Toggle for one weapon page: holds the weapon id, shows or hides itself and sets the toggle's
 * checked value.
 */
using UnityEngine;

public class WeaponPageChkUI : MonoBehaviour
{
    public UIToggle mPageChk = null;

    private int mWeaponID = 0;
    public int WeaponID { set { this.mWeaponID = value; } get { return this.mWeaponID; } }

    public void OpenWeaponPageChkUI()
    {
        NGUITools.SetActive(this.gameObject, true);
    }

    public void CloseWeaponPageChkUI()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

    public void SetChkValue(bool isChk)
    {
        this.mPageChk.value = isChk;
    }

}
