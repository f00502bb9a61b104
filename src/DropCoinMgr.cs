using UnityEngine;

/// <summary>
/// The run's R card counter on the main in-run panel.
/// </summary>
public class DropCoinMgr : MonoBehaviour
{
    public UILabel mDropCoinNumLab;

    public void SetDropCoinNum(int num)
    {
        gameObject.SetActive(true);
        mDropCoinNumLab.text = num.ToString();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
