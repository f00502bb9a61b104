using UnityEngine;

/// <summary>
/// In-game tutorial hint: an arrow telling the player which way to swipe.
/// </summary>
public class TutorialUI : MonoBehaviour
{
	public void OpenTutorialUI(TouchDirection dir)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Shows the arrow for dir when the next bull of a guided herd is in another lane.
	/// </summary>
	public void BullTip(TouchDirection dir, float time)
	{
		throw new System.NotImplementedException();
	}

	public void CommCloseUI()
	{
		NGUITools.SetActive(gameObject, false);
	}

	/// <summary>
	/// Clears any hint still showing, as a level starts.
	/// </summary>
	public void ClearGuidStats()
	{
		CommCloseUI();
	}
}
