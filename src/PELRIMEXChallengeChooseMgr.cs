/*
 * A lazily loaded dialog that forwards open and close requests to its PELRIMEXChallengeChooseUI
 * and does nothing when that reference is unset. Instance loads the dialog through UIDialogMgr on
 * first access and caches the component found on it.
 */
using UnityEngine;

public class PELRIMEXChallengeChooseMgr : MonoBehaviour {

    static PELRIMEXChallengeChooseMgr instance;
    public static PELRIMEXChallengeChooseMgr Instance {
        get {
            if(instance == null) {
                GameObject tObj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PELRIMEXChallengeChooseMgr);
                instance = tObj.GetComponent<PELRIMEXChallengeChooseMgr>();
            }

            return instance;
        }
    }


    public PELRIMEXChallengeChooseUI mPELRIMEXChallengeChooseUI;

    public void OpenPELRIMEXChallengeChooseUI() {
        if(mPELRIMEXChallengeChooseUI != null) { mPELRIMEXChallengeChooseUI.OpenPELRIMEXChallengeChooseUI(); }
    }

    public void ClosePELRIMEXChallengeChooseUI() {
        if(mPELRIMEXChallengeChooseUI != null) { mPELRIMEXChallengeChooseUI.ClosePELRIMEXChallengeChooseUI(); }
    }


}
