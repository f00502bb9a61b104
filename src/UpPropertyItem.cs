/*
 * Displays one stat row with its current value and bar, and optionally the next-level value with
 * an arrow and a second bar. UpdatePropertyItem sets everything from values that RoleUnLockItemUI
 * computes.
 */
using UnityEngine;

public class UpPropertyItem : MonoBehaviour
{
    public UISprite mArrowSprite;
    /// <summary>
    /// UISlider values run from 0 to 1, so callers pass fractions of the stat's maximum.
    /// </summary>
    [SerializeField]
    private UISlider mProgress;
    public UILabel mCurPropertyLabel;
    
    public UILabel mNextPropertyLabel;
    [SerializeField]
    private UISlider mNextProgress;
    
    public void openUpPropertyItem(ePropertyState propertyState, string strProperty,
        string strMaxValue = "", bool isAdd = true)
    {
        NGUITools.SetActive(gameObject, true);
    }

    public void CloseUpPropertyItem()
    {
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// Activates the row on every update, so rows that the caller has no data for still appear,
    /// with whatever texts it passes.
    /// </summary>
    public void UpdatePropertyItem(string curValue, string nextValue, 
                float progressValue, 
                float nextProgressValue,
                bool isAdd = true)
    {
        NGUITools.SetActive(gameObject, true);
        mCurPropertyLabel.text = curValue;
        mNextPropertyLabel.text = nextValue;
        mProgress.value = progressValue;
        
        // With isAdd false the arrow and second bar are hidden, but the next label still receives
        // nextValue, which callers pass empty in that case.
        if (isAdd)
        {
            NGUITools.SetActive(mArrowSprite.gameObject, true);
            NGUITools.SetActive(mNextProgress.gameObject, true);
            mNextProgress.value = nextProgressValue;
        }
        else
        {
            NGUITools.SetActive(mArrowSprite.gameObject, false);
            NGUITools.SetActive(mNextProgress.gameObject, false);
        }
    }

}
