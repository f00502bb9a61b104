using UnityEngine;

/// <summary>
/// Base of the dialog managers that UIDialogMgr keeps and closes together. A dialog that does not
/// say otherwise closes by hiding itself.
/// </summary>
public class UIBaseDialog : MonoBehaviour
{
    public virtual void CloseDialog()
    {
        NGUITools.SetActive(gameObject, false);
    }
}
