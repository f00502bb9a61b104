using System.Collections;
using UnityEngine;

/// <summary>
/// Lists the physical prizes the player has won (from LotteryNet.GetEntityAwardByPlayerID): a label
/// per prize from the item template, or the empty label when there is none.
/// </summary>
public class EntityAwardCheckPanel : MonoBehaviour
{
    public UIGrid mGrid;
    public GameObject mItemTemplate;
    public GameObject mEmptyLabel;
    public GameObject mCloseBtn;

    void Awake()
    {
        UIEventListener.Get(mCloseBtn).onClick += (GameObject go) => Close();
    }

    public void OpenEntityAwardCheckPanel(ArrayList awardList)
    {
        foreach (Transform child in mGrid.GetChildList())
        {
            Destroy(child.gameObject);
        }
        foreach (object item in awardList)
        {
            Hashtable award = item as Hashtable;
            GameObject go = NGUITools.AddChild(mGrid.gameObject, mItemTemplate);
            go.GetComponent<UILabel>().text = JSONTools.ReadString(award["award_name"]);
        }
        mGrid.Reposition();
        mEmptyLabel.SetActive(awardList.Count == 0);
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
