/*
 * Drives one reward entry: an icon set through UIDialogMgr and a label showing the name, " x" and
 * the count. SetNumber must run first, because it stores the name and count that the double-coin
 * count-up later reads. SetDoubleCoinState shows the badge and scales it into place, the tween's
 * finish callback calls TweenNumber, and iTween then feeds rising values to onUpdate, which
 * rewrites the label.
 */
using UnityEngine;

public class ChooseLevelCommItem : MonoBehaviour 
{

	public UISprite IconSprite;
	public UILabel  NumberLabel;
	public Transform mTiaoTrans;

    public UISprite DoubleCoinSprite;

	private string mName;
	private float mNumber;

	public void SetIconSprite(int itemId, bool makePixelPerfect = false)
	{
		UIDialogMgr.Instance.SetItemSpriteAtlasForItemID(IconSprite,
				                                         itemId,
		                                                 makePixelPerfect);    
	}

	public void SetIconSprite(PrizeGoodsType prizeType, int itemId, bool makePixelPerfect = false)
	{
		UIDialogMgr.Instance.SetGoodsItemSprite(prizeType,
		                                        IconSprite,
		                                        itemId,
		                                        makePixelPerfect);
	}

	/// <summary>
	/// Keeps the name and count for a later count-up; an empty name gives a label such as " x5".
	/// </summary>
	public void SetNumber(int nNumber, string name = "")
	{
		mName = name;
		mNumber = nNumber;
		NumberLabel.text = string.Empty + name + " x" + nNumber.ToString();
	}

    public void SetDoubleCoinState()
    {
        if (DoubleCoinSprite != null)
        {
            DoubleCoinSprite.gameObject.SetActive(true);

            UILabel[] numberLabels = DoubleCoinSprite.gameObject.GetComponentsInChildren<UILabel>();
            if (numberLabels != null && numberLabels.Length >= 1)
            {
                float rate = DoubleGoldManager.Instance.openRate;
                numberLabels[0].text = rate.ToString() + "倍";
            }

            // The badge starts at -4 on each axis and tweens to 1 over 0.5 s; callWhenFinished
            // names TweenNumber by string, so renaming that method breaks the chain.
            DoubleCoinSprite.gameObject.transform.localScale = new Vector3(-4, -4, -4);
            TweenScale scale = TweenScale.Begin(DoubleCoinSprite.gameObject, 0.5f, Vector3.one);
            scale.eventReceiver = this.gameObject;
            scale.callWhenFinished = "TweenNumber";
        }
    }

    public void TweenNumber()
    {
        float gold = mNumber;

        float rate = DoubleGoldManager.Instance.openRate;
        // For example, a count of 100 at rate 2 counts up from 100 to 200 over one second.
        float target = mNumber * rate; 
        iTween.ValueTo(gameObject, iTween.Hash("from", gold, "to", target, "onupdate", 
                                                "onUpdate", "oncomplete", "onAnimComplete", "time", 1.0f));
    }

    void onUpdate(float step)
    {
        mNumber = step;
        // Flooring keeps the label to whole numbers, so 149.7 shows as 149.
        int number = Mathf.FloorToInt(mNumber);
        NumberLabel.text = string.Empty + mName + " x" + number.ToString();
    }

    void onAnimComplete()
    {
        
    }

	public void UpdateDiaoPos(Vector3 diaoPos)
	{
		if (mTiaoTrans == null)
			return;

		mTiaoTrans.position = diaoPos;
	}

    public void Open()
	{
		gameObject.SetActive(true);

        // The badge is hidden on each open, so it appears only after SetDoubleCoinState.
        if (DoubleCoinSprite != null)
            DoubleCoinSprite.gameObject.SetActive(false);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
