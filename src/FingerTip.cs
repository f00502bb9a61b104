using UnityEngine;

/// <summary>
/// A pointing finger shown on a result screen.
/// </summary>
public class FingerTip : MonoBehaviour
{
	public void Open()
	{
		NGUITools.SetActive(gameObject, true);
	}
}
