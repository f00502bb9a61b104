using UnityEngine;

/// <summary>
/// Tutorial hand that points at a button. The first use of Instance loads it.
/// </summary>
public class PELRIMEXTutorialHandClick : MonoBehaviour
{
    static PELRIMEXTutorialHandClick instance;

    public static PELRIMEXTutorialHandClick Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PELRIMEXHandClick);
                instance = go.GetComponent<PELRIMEXTutorialHandClick>();
            }
            return instance;
        }
    }

    public void Open(GameObject target, bool isShow, eFingerDirection direction)
    {
        throw new System.NotImplementedException();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
