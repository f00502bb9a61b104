using UnityEngine;

/// <summary>
/// The text announcement window ("UI/Announcement/AnnouncementTextWindow"): a title, the text and
/// a close button.
/// </summary>
public class AnnouncementTextWindow : MonoBehaviour
{
    public UILabel mTitleLabel;
    public UILabel mContentLabel;
    public GameObject mCloseBtn;

    void Awake()
    {
        UIEventListener.Get(mCloseBtn).onClick += OnClickCloseBtn;
    }

    public void Open(string title, string content)
    {
        mTitleLabel.text = title;
        mContentLabel.text = content;
        NGUITools.SetActive(gameObject, true);
    }

    private void OnClickCloseBtn(GameObject go)
    {
        NGUITools.SetActive(gameObject, false);
    }
}
