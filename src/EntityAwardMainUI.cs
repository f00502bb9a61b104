using UnityEngine;

/// <summary>
/// The physical prize lottery page; mCurrentLotteryBtn is the draw button pressed on it (the award
/// ticket tab's single draw). It lists the prizes kept from earlier ticket draws (EntityAwardCache).
/// </summary>
public class EntityAwardMainUI : MonoBehaviour
{
    public LotteryBtn mCurrentLotteryBtn;
    public UIGrid mGrid;
    public GameObject mItemTemplate;

    public void OpenEntityLotteryUI()
    {
        gameObject.SetActive(true);
        LotteryVo vo = LotteryMgr.Instance.lotteryVo;
        if (vo.button4 != null && vo.button4.Length > 0)
        {
            mCurrentLotteryBtn.SetValue(vo.button4[0]);
        }
        foreach (Transform child in mGrid.GetChildList())
        {
            Destroy(child.gameObject);
        }
        foreach (PrizeShowData award in EntityAwardCache.EntityAwards)
        {
            GameObject go = NGUITools.AddChild(mGrid.gameObject, mItemTemplate);
            go.GetComponent<UILabel>().text = award.strItemName + " x" + award.nGoodsNum;
        }
        mGrid.Reposition();
    }

    public void CloseEntityLotteryUI()
    {
        gameObject.SetActive(false);
    }
}
