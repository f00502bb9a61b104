/*
 * Switches a role page between three display states. OpenPageControl activates the page and
 * enables exactly one of three child objects for the given state. ClosePageControl deactivates the
 * whole page, leaving the child settings as they were for the next open.
 */
using UnityEngine;

/// <summary>
/// OpenPageControl checks only the first three values.
/// </summary>
public enum eSelectPageState
{
    eSelectPageState_Select,
    eSelectPageState_NoSelectBuy,
    eSelectPageState_NoSelectNoBuy,
    eSelectPageState_Max,
}

public class SelectRolePageControl : MonoBehaviour 
{
    public GameObject mSelectObj;
    public GameObject mNoSelectBuyObj;
    public GameObject mNoSelectNoBuyObj;

	/// <summary>
	/// eSelectPageState_Max matches no branch, so the page is activated with its children left as
	/// they were.
	/// </summary>
	public void OpenPageControl(eSelectPageState selectPageState)
	{
        NGUITools.SetActive(gameObject, true);
        if (selectPageState == eSelectPageState.eSelectPageState_Select)
        {
            NGUITools.SetActive(mSelectObj, true);
            NGUITools.SetActive(mNoSelectBuyObj, false);
            NGUITools.SetActive(mNoSelectNoBuyObj, false);
        }
        else if (selectPageState == eSelectPageState.eSelectPageState_NoSelectBuy)
        {
            NGUITools.SetActive(mSelectObj, false);
            NGUITools.SetActive(mNoSelectBuyObj, true);
            NGUITools.SetActive(mNoSelectNoBuyObj, false);
        }
		else if (selectPageState == eSelectPageState.eSelectPageState_NoSelectNoBuy)
		{
            NGUITools.SetActive(mSelectObj, false);
            NGUITools.SetActive(mNoSelectBuyObj, false);
            NGUITools.SetActive(mNoSelectNoBuyObj, true);
		}

	}
	
	public void ClosePageControl()
	{
        NGUITools.SetActive(gameObject, false);
	}
}
