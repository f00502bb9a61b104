/*
 * Nickname dialog: OK saves the trimmed label text into the player profile and persists it, Close
 * just hides the dialog, and opening prefills the label with the stored name.
 */
using System;
using UnityEngine;

public class WndNickNameUI : MonoBehaviour {
	public GameObject CloseButton;
	public GameObject OkButton;
	public UILabel nickNameLable;

	// Use this for initialization
	void Start () {
		addUIEventListener();
	}

	private void addUIEventListener(){
		UIEventListener.Get(CloseButton).onClick += OnClickCloseButton;
		UIEventListener.Get(OkButton).onClick += OnClickOkButton;
	}

	void OnClickCloseButton(GameObject go){
		CloseWndNickNameUI();
	}

	void OnClickOkButton(GameObject go){
		string tempName = nickNameLable.text.Trim();
		// Blank input and the label's placeholder text are both rejected, which leaves the dialog
		// open and the stored name untouched.
		if(tempName == string.Empty || tempName.Length <= 0 || tempName == "You can type here"){
			return;
		}
		GameProfile.SharedInstance.Player.nickName = tempName;
		GameProfile.SharedInstance.Serialize();
		CloseWndNickNameUI();
	}

	public void OpenWndNickNameUI() {
		NGUITools.SetActive(gameObject, true);
		if (nickNameLable != null) {
			string tempName = GameProfile.SharedInstance.Player.nickName;
			// An empty stored name leaves the label text as it was.
			if (tempName != string.Empty || tempName.Length > 0) {
				nickNameLable.text = GameProfile.SharedInstance.Player.nickName;
			}
		}
	}
	
	public void CloseWndNickNameUI() {
		NGUITools.SetActive(gameObject, false);
	}
}
