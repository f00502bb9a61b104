using UnityEngine;

/// <summary>
/// The in-run skill buttons panel ("UI/SkillBtnMgr").
/// </summary>
public class SkillBtnMgr : MonoBehaviour
{
    private static SkillBtnMgr instance;

    public static SkillBtnMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_SkillBtnMgr);
                instance = go.GetComponent<SkillBtnMgr>();
            }
            return instance;
        }
    }

    /// <summary>
    /// isResetSkillBtnDate false keeps the skill button data of the run (a resume).
    /// </summary>
    public void OpenIngameBtnMainUI(bool isResetSkillBtnDate)
    {
        gameObject.SetActive(true);
    }

    public void CloseIngameBtnMainUI()
    {
        gameObject.SetActive(false);
    }
}
