using UnityEngine;

/// <summary>
/// In-game tutorial hint: an arrow telling the player which way to swipe.
/// </summary>
public class TutorialUI : MonoBehaviour
{
	/// <summary>
	/// The arrow; its sprite is named after the direction (ArroweLeft, ArroweRight).
	/// </summary>
	public UISprite mArrowSprite;

	public void OpenTutorialUI(TouchDirection dir)
	{
		CancelInvoke("CommCloseUI");
		NGUITools.SetActive(gameObject, true);
		mArrowSprite.spriteName = "Arrow" + dir;
	}

	/// <summary>
	/// Shows the arrow for dir when the next bull of a guided herd is in another lane, for time
	/// seconds.
	/// </summary>
	public void BullTip(TouchDirection dir, float time)
	{
		OpenTutorialUI(dir);
		Invoke("CommCloseUI", time);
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
