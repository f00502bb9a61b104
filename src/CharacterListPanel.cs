/*
 * Runs a looping horizontal carousel of character items in an NGUI grid by building three
 * identical copies of the character list and keeping the centred item in the middle copy. When the
 * centre-on-child snap settles, OnDragFinished finds which copy holds the centred item. If that is
 * an outer copy, it rotates the three copy lists and shifts the grid by one copy's width.
 * UpdatePositionBySortedGrid then renames and repositions the items, and
 * SetCurrentChoosedCharacter centres and scales them. The items are created once in Awake, and
 * ResetList only rewrites their character ids.
 */
using UnityEngine;
using System.Collections.Generic;
using Mole;

public class CharacterListPanel : MonoBehaviour
{
    /// <summary>
    /// Character ids in network-list order, one per item in each copy.
    /// </summary>
    private List<int> mCharacterList;
    [SerializeField]
    UIGrid mGrid;
    /// <summary>
    /// The three copies in current left-to-right order; index 1 is always treated as the middle
    /// copy, and OnDragFinished rotates this array.
    /// </summary>
    List<CharacterListItem>[] mSortedListItems;
    /// <summary>
    /// The three copies in creation order, never reordered, so ResetList writes ids by creation
    /// position.
    /// </summary>
    List<CharacterListItem>[] mCharacterListItems;
    UIPanel mPanel;
    UIScrollView mScrollView;
    /// <summary>
    /// Size of the last created item; only width is used, in Awake's grid placement.
    /// </summary>
    private int width;
    private int height;
    /// <summary>
    /// Item most recently centred, used to drop repeated settle callbacks for the same item.
    /// </summary>
    private CharacterListItem mLastCenterItem;

    void Awake()
    {
        mPanel = GetComponent<UIPanel>();
        mScrollView = GetComponent<UIScrollView>();
        mScrollView.isCallRecenterInLateUpdate = false;

        CharacterListItem item = null;

        mCharacterList = new List<int>();

        // With N characters, the loops below create 3N items, e.g. 4 characters give 12 items and
        // each id appears 3 times.
        foreach (CharacterStats character in ISingleton<CharacterListNetWork>.Instance.Characters)
        {
            mCharacterList.Add(character.characterId);
        }

        mCharacterListItems = new List<CharacterListItem>[3];

        for (int i = 0; i < 3; i++)
        {
            mCharacterListItems[i] = new List<CharacterListItem>();

            for (int j = 0; j < mCharacterList.Count; j++)
            {
                item = NGUITools.AddChild(mGrid.gameObject, Resources.Load("UI/CharacterInfo/CharacterListItem", typeof(GameObject)) as GameObject).GetComponent<CharacterListItem>();
                item.setCharacterId(mCharacterList[j]);

                mCharacterListItems[i].Add(item);

                width = item.width;
                height = item.height;
            }
        }

        // Settling now calls OnDragFinished, and nothing recentres on start.
        mGrid.GetComponent<UICenterOnChild>().callRecenterOnStart = false;
        mGrid.GetComponent<UICenterOnChild>().onCenter += OnDragFinished;

        // Example with 5 characters, cellWidth 200 and item width 181: x = corner.x + 90 - 1000.
        // The integer division gives 90, and the grid starts one copy's width to the left.
        mGrid.transform.localPosition = mPanel.localCorners[0] + new Vector3(width / 2, 0, 0)-new Vector3(mCharacterList.Count * mGrid.cellWidth, 0, 0);
        mSortedListItems = new List<CharacterListItem>[] { mCharacterListItems[0], mCharacterListItems[1], mCharacterListItems[2] };

    }

    /// <summary>
    /// Finds the centred item in sorted order and clicks the next one. The flag carries across
    /// copies, so after the last item of copy 0 comes the first of copy 1; if the centred item is
    /// the very last, nothing is clicked.
    /// </summary>
    public void NextPage()
    {
        CharacterListItem item = mScrollView.centerOnChild.centeredObject.GetComponent<CharacterListItem>();

        bool choosed = false;

        for (int i = 0; i < mSortedListItems.Length; i++)
        {
            for (int j = 0; j < mSortedListItems[i].Count; j++)
            {
                if (item == mSortedListItems[i][j])
                {
                    choosed = true;
                }
                else
                {
                    if (choosed)
                    {
                        mSortedListItems[i][j].GetComponent<UICenterOnClick>().OnClick(); ;

                        return;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Clicks the item seen just before the centred one. Item references are unique, so the match
    /// fires once even though the loops keep running.
    /// </summary>
    public void PrePage()
    {
        CharacterListItem item = mScrollView.centerOnChild.centeredObject.GetComponent<CharacterListItem>();
        CharacterListItem lastItem = null;;

        for (int i = 0; i < mSortedListItems.Length; i++)
        {
            for (int j = 0; j < mSortedListItems[i].Count; j++)
            {
                if (item == mSortedListItems[i][j])
                {
                    lastItem.GetComponent<UICenterOnClick>().OnClick();
                }
                else
                {
                    lastItem = mSortedListItems[i][j];
                }
            }
        }
    }

    /// <summary>
    /// Reassigns pelrimex in place without creating items, so the character count must match the count
    /// at Awake or the indexing goes out of range.
    /// </summary>
    public void ResetList()
    {
        mCharacterList = new List<int>();

        foreach (CharacterStats character in ISingleton<CharacterListNetWork>.Instance.Characters)
        {
            mCharacterList.Add(character.characterId);
        }

        // Ids are written by creation index, so every copy keeps the full list in the same order
        // regardless of the current rotation.
        for (int i=0;i<3;i++)
        {
            for (int j = 0; j < mCharacterList.Count; j++)
            {
                mCharacterListItems[i][j].setCharacterId(mCharacterList[j]);
            }
        }
    }

    /// <summary>
    /// Centres on the matching item in the middle copy and scales it and its neighbours: centre
    /// 1.4, adjacent 1.0, two away 0.8; every other item is set back to 1.0 first.
    /// </summary>
    void SetCurrentChoosedCharacter(int charId)
    {
        foreach (List<CharacterListItem> list in mSortedListItems)
        {
            foreach (CharacterListItem listItem in list)
            {
                listItem.transform.localScale = Vector3.one;
            }
        }

        // Only the middle copy is searched. The handler is removed around CenterOn so an onCenter
        // raised by this call does not reach OnDragFinished.
        foreach (CharacterListItem item in mSortedListItems[1])
        {
            if (item.mCharacterId == charId)
            {
                mGrid.GetComponent<UICenterOnChild>().onCenter -= OnDragFinished;
                mGrid.GetComponent<UICenterOnChild>().CenterOn(item.transform);
                mGrid.GetComponent<UICenterOnChild>().onCenter += OnDragFinished;
                break;
            }
        }

        // While scanning, next trails one item behind the current one and pre trails two, across
        // copy boundaries.
        Transform pre = null;
        Transform next = null;

        bool beginNext = false;
        int tempTag = 0;
        for (int i = 0; i < mSortedListItems.Length; i++)
        {
            for (int j = 0; j < mSortedListItems[i].Count; j++)
            {
                if (i == 1 && mSortedListItems[i][j].mCharacterId == charId)
                {
                    mSortedListItems[i][j].transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

                    mLastCenterItem = mSortedListItems[i][j];
                    
                    // At the match, next is the left neighbour and pre the item two to the left;
                    // e.g. with 5 characters and copy1[0] centred, these are copy0[4] and
                    // copy0[3].
                    next.transform.localScale = Vector3.one;
                    if (pre != null)
                        pre.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

                    beginNext = true;
                    continue;
                }
                else
                {
                    // The two items after the match get 1.0 and then 0.8, and the method returns
                    // once both are set.
                    if (beginNext)
                    {
                        tempTag+=1;
                        if (tempTag == 1)
                        {
                            mSortedListItems[i][j].transform.localScale = Vector3.one;
                            continue;
                        }
                        else if(tempTag == 2)
                        {
                            mSortedListItems[i][j].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                            return;
                        }
                    }

                    pre = next;
                    next = mSortedListItems[i][j].transform;
                }
            }
        }
    }

    /// <summary>
    /// Looks up the stats by id and opens the info panel without resetting the list, since the list
    /// itself is driving the change. An unknown id does nothing.
    /// </summary>
    void UpdateCharacterStoreInfo(int charId)
    {
        foreach (CharacterStats stats in GameProfile.SharedInstance.Characters)
        {
            if (stats.characterId == charId)
            {
                PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI(stats, 0, false, true);

                break;
            }
        }
    }

    /// <summary>
    /// Runs when the centre-on-child settles; the same centred item as last time is ignored, and the
    /// same character settled in another copy is only re-centred, without reopening the store info.
    /// </summary>
    void OnDragFinished(GameObject centerObj)
    {
        CharacterListItem item = centerObj.GetComponent<CharacterListItem>();

        if (mLastCenterItem != null)
        {
            if (mLastCenterItem == item)
            {
                return;
            }
        }

        if (mLastCenterItem == null || mLastCenterItem.mCharacterId != item.mCharacterId)
            UpdateCharacterStoreInfo(item.mCharacterId);

        mLastCenterItem = item;

        // Index of the copy holding the centred item; it stays 0 if no copy contains it.
        int tab = 0;
        for (int i = 0; i < mSortedListItems.Length; i++)
        {
            if (mSortedListItems[i].Contains(item))
            {
                tab = i;
                break;
            }
        }

        if (tab == 0)
        {
            // The left copy becomes the middle. Its items will be laid out one copy width further
            // right, so the grid moves left by the same amount to keep them in place on screen;
            // e.g. 5 characters × cellWidth 200 = 1000.
            mSortedListItems = new List<CharacterListItem>[] { mSortedListItems[2], mSortedListItems[0], mSortedListItems[1] };

            mGrid.transform.localPosition -= new Vector3(mCharacterList.Count * mGrid.cellWidth, 0, 0);
            UpdatePositionBySortedGrid(item.mCharacterId);
        }
        else if (tab == 2)
        {
            // Mirror case: the right copy becomes the middle, and the grid moves right by one copy
            // width.
            mSortedListItems = new List<CharacterListItem>[] { mSortedListItems[1], mSortedListItems[2], mSortedListItems[0] };

            mGrid.transform.localPosition += new Vector3(mCharacterList.Count * mGrid.cellWidth, 0, 0);
            UpdatePositionBySortedGrid(item.mCharacterId);
        }
        else
        {
            SetCurrentChoosedCharacter(item.mCharacterId);
        }
    }

    public void UpdatePositionBySortedGrid(int charId)
    {
        for (int i = 0; i < mSortedListItems.Length; i++)
        {
            for (int j = 0; j < mSortedListItems[i].Count; j++)
            {
                // Names such as "1_007" make name order follow the sorted order. The three-digit
                // padding keeps string order equal to numeric order for up to 1000 items per copy.
                mSortedListItems[i][j].name = string.Empty + i + "_" + string.Format("{0:D3}", j);
            }
        }

        mGrid.Reposition();

        SetCurrentChoosedCharacter(charId);
    }
}
