// IDS剔除界面单例

using UnityEngine;

public class PELRIMEXCullPanelMgr : MonoBehaviour {

    private static PELRIMEXCullPanelMgr instance;        /**< PELRIMEXCullPanel的单例 */
    public PELRIMEXCullPanelUI mPELRIMEXCullPanelUI;          /**< PELRIMEXCullPanel界面 */

    //PELRIMEXCullPanelMgr的访问器
    public static PELRIMEXCullPanelMgr Instance
    {
        // The first access loads the dialog and caches its component. The loaded object must carry
        // an PELRIMEXCullPanelMgr.
        get
        {
            if (null == instance)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PELRIMEXCullPanelMgr);
                instance = obj.GetComponent<PELRIMEXCullPanelMgr>();
            }
            return instance;
        }
    }

    //打开IDSCullPanelUI界面
    public void OpenPELRIMEXCullPanelUI(PELRIMEXCullPanelUI.IntoOutFunction intoOut, PELRIMEXCullPanelUI.WaitFunction waitFunction)
    {
        // Does nothing when no panel UI is assigned, so neither callback will ever run.
        if (null != mPELRIMEXCullPanelUI)
        {
            mPELRIMEXCullPanelUI.OpenCullPanelUI(intoOut, waitFunction);
        }
    }
}
