/*
 * Simple explanation popup. Both the cancel and confirm buttons only close it, and opening or
 * closing toggles the object and plays the window sound.
 */
using UnityEngine;

public class PELRIMEXExplainDialogUI : MonoBehaviour {

    //点击取消
    public GameObject mCloseButton;
    //点击确定
    public GameObject mYesButton;
    //提示文字
    public UILabel mStaticLable;
	// Use this for initialization
	void Start () {
        addUIEventListener();
	}
    //初始化按钮
    private void addUIEventListener()
    {
        // 取消button
        UIEventListener.Get(mCloseButton).onClick += OnClickCloseButton;
        //确定button
        UIEventListener.Get(mYesButton).onClick += OnClickCloseButton;
    }
    public void OpenMainUI()
    {
        NGUITools.SetActive(gameObject, true);
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false, 1f, 1f, false);
    }
    public void CloseMainUI()
    {
        NGUITools.SetActive(gameObject, false);
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false, 1f, 1f, false);
    }
    private void OnClickCloseButton(GameObject go)
    {
        CloseMainUI();
    }

}
