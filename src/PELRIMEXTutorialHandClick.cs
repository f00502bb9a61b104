using UnityEngine;

/// <summary>
/// Tutorial hand that points at a button. The first use of Instance loads it.
/// </summary>
public class PELRIMEXTutorialHandClick : MonoBehaviour
{
    static PELRIMEXTutorialHandClick instance;

    public GameObject mHand;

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

    /// <summary>
    /// Shows (isShow) or hides the hand on the target, its finger turned to the direction.
    /// </summary>
    public void Open(GameObject target, bool isShow, eFingerDirection direction)
    {
        gameObject.SetActive(isShow);
        if (target != null)
        {
            transform.position = target.transform.position;
        }
        mHand.transform.localRotation = Quaternion.Euler(0, 0, (int)direction * 90);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
