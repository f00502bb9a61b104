/*
 * Lottery prize panel that switches between two prize sets by cost type. On wake it creates one
 * item per visible lottery config entry under the grid. It then sorts each cost type's list by
 * configured order and sets the cost type to score. Changing the cost type through the property
 * updates the two toggles, shows only the matching list and repositions the grid. Opening hides
 * the character select window and closing reopens it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LotteryPanelUI : MonoBehaviour
{
    private static LotteryPanelUI instance;
    /// <summary>
    /// Loaded on first access through UIDialogMgr and cached; later accesses return the same
    /// component.
    /// </summary>
    public static LotteryPanelUI Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject prefab = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_LotteryPanelUI);
                instance = prefab.GetComponent<LotteryPanelUI>();
            }

            return instance;
        }
    }

    private int mRoleID = 0;
    public int RoleID
    {
        get
        {
            return this.mRoleID;
        }
    }


    #region Inspector Controllable
    [SerializeField]
    private UIToggle mCharChk = null;
    [SerializeField]
    private UIToggle mWeaponChk = null;
    [SerializeField]
    private GameObject mCloseBtn = null;

    [SerializeField]
    private GameObject mRoleRoot = null;

    [SerializeField]
    private UIGrid mGrid = null;
    #endregion

    #region
    GameObject mBody = null;
    COST_BY_TYPE _CostByType;
    LotteryRewardPanelUI mRewardPanel;
    #endregion

    List<LotteryPrizeItemUI> arrScorePrizeItemList;
    List<LotteryPrizeItemUI> arrCoinPrizeItemList;
    void Awake()
    {
        UIEventListener.Get(this.mCharChk.gameObject).onClick += OnClickCharChk;
        UIEventListener.Get(this.mWeaponChk.gameObject).onClick += OnClickWeaponChk;
        UIEventListener.Get(this.mCloseBtn).onClick += OnClickCloseBtn;
        initPrizeItemList();
        this.Cost_by_type = COST_BY_TYPE.SCORE;
        List<CharacterStats> arrCharacterStats = GameProfile.SharedInstance.Characters;
        // Takes the first character in the profile, so that list must be non-empty when the panel
        // wakes.
        mRoleID = arrCharacterStats[0].characterId;
    }

    void initPrizeItemList()
    {
        arrCoinPrizeItemList = new List<LotteryPrizeItemUI>();
        arrScorePrizeItemList = new List<LotteryPrizeItemUI>();
        foreach (KeyValuePair<int, LotteryConfigData> item in LoadConfigMgr.Instance.mDicLotteryConfigData)
        {
            if(item.Value.visible)
            {
                GameObject goItem = NGUITools.AddChild(mGrid.gameObject, Resources.Load("UI/Lottery/LotteryPrizeItem", typeof(GameObject)) as GameObject);

                LotteryPrizeItemUI script = goItem.GetComponent<LotteryPrizeItemUI>();

                script.init(item.Value);

                // Items with any other cost type are still created and initialised but belong to
                // neither list, so RefreshPanel never shows or hides them.
                switch (item.Value.cost_by)
                {
                    case COST_BY_TYPE.COIN:
                        arrCoinPrizeItemList.Add(script);                    
                        break;
                    case COST_BY_TYPE.SCORE:
                        arrScorePrizeItemList.Add(script);
                        break;
                    default:
                        Debug.LogError("Lottery cost_by_type is wrong.");
                        break;
                }         
            }
        }

        sortLotteryPrizeItem(arrCoinPrizeItemList);
        sortLotteryPrizeItem(arrScorePrizeItemList);
    }

    void sortLotteryPrizeItem(List<LotteryPrizeItemUI> arr)
    {
        // Ascending by order; the subtraction is negative when x comes first.
        arr.Sort((x, y) =>
        {
            return x.data.order - y.data.order;
        });
        for(int i = 0 ;i < arr.Count; i ++)
        {
            // Each name becomes the zero-padded position in the sorted list, so the names follow
            // the sorted order; for example, index 7 gives "007".
            arr[i].gameObject.name = string.Format("{0:D3}",i);
        }
    }

    void OnClickCharChk(GameObject go)
    {
        this.Cost_by_type = COST_BY_TYPE.SCORE;
    }
    void OnClickWeaponChk(GameObject go)
    {
        this.Cost_by_type = COST_BY_TYPE.COIN;
    }
    void OnClickCloseBtn(GameObject go)
    {
        Close();
    }
    void OnClickOneDraw(GameObject go)
    {
        if (mRewardPanel == null)
        {
        }
    }
    void OnClickFiveDraw(GameObject go)
    {
    }
    /// <summary>
    /// Write-only. RefreshPanel runs only when the value actually changes, so setting the current
    /// value again does nothing.
    /// </summary>
    public COST_BY_TYPE Cost_by_type
    {
        set
        {
            if (value != _CostByType)
            {
                _CostByType = value;
                RefreshPanel();
            }
        }
    }

    private void RefreshPanel()
    {
        var isScoreType = (_CostByType == COST_BY_TYPE.SCORE);
        var isCoinType = (_CostByType == COST_BY_TYPE.COIN);
        // Keeps the toggles in step with the cost type even when code sets it rather than a click.
        this.mCharChk.isChecked = isScoreType;
        this.mWeaponChk.isChecked = isCoinType;

        foreach (LotteryPrizeItemUI item in arrCoinPrizeItemList)
        {
            NGUITools.SetActive(item.gameObject, isCoinType);
        }
        foreach (LotteryPrizeItemUI item in arrScorePrizeItemList)
        {
            NGUITools.SetActive(item.gameObject, isScoreType);
        }
        // Repositions after the visibility changes so the grid lays out only the items now shown.
        mGrid.Reposition();
    }
    public void Open()
    {
        NGUITools.SetActive(this.gameObject, true);
        WndCharacterSelectUIMgr.Instance.CloseWndCharacterSelectUI(false);
    }

    public void Close()
    {
        NGUITools.SetActive(this.gameObject, false);
        WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI();
    }
}
