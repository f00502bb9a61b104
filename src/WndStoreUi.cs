/*
 * Shows or hides the store window by toggling its GameObject.
 */
using UnityEngine;

public class WndStoreUI : MonoBehaviour
{
	public void OpenWndStoreUI()
	{
		NGUITools.SetActive(gameObject, true);
	}

	public void CloseWndStoreUI()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
