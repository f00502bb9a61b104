/*
 * Sets up a lottery buy button from a LotteryButton entry, showing either the draw count, price
 * and currency icon, or just the free label. When the discount widgets are assigned, it also shows
 * the discount badge and the reduced price for paid draws that have a positive discount_rate.
 */
using DataPool;
using Database;
using UnityEngine;

public class LotteryBtn : MonoBehaviour
{
    public UISprite icon;
    public UILabel price;
    public UILabel num;
    public LotteryButton info;
    public UILabel mFreeLabel;

    /*********************折扣UI********************/
    public GameObject discountUI;//折扣UI
    public UILabel discountRate;//折扣率
    public UILabel discountAfterPrice;//折扣后的价格

    public void SetValue(LotteryButton btn, bool isFree = false)
    {
        info = btn;
        if (!isFree)
        {

            num.text = "寻宝" + btn.times + "次";
            price.text = btn.cost_count.ToString();
            // cost_by picks the currency sprite; any value outside 1 to 4 leaves whatever sprite
            // the icon already had.
            if (btn.cost_by == 1) //现金
            {
                icon.spriteName = "PkCredits";
            }
            else if (btn.cost_by == 2) //钻石
            {
                icon.spriteName = "1002";
            }
            else if (btn.cost_by == 3)//金币
            {
                icon.spriteName = "1001";
            }
            else if (btn.cost_by == 4)//体力
            {
                icon.spriteName = "9001";
            }
            // mFreeLabel is optional, so it is switched only when it is assigned.
            if (mFreeLabel != null)
            {
                mFreeLabel.gameObject.SetActive(false);
            }
            icon.gameObject.SetActive(true);
            price.gameObject.SetActive(true);
            num.gameObject.SetActive(true);
        }
        else
        {
            if (mFreeLabel != null)
            {
                mFreeLabel.gameObject.SetActive(true);
            }

            icon.gameObject.SetActive(false);
            price.gameObject.SetActive(false);
            num.gameObject.SetActive(false);
        }

        /*************************根据是否折扣 设置折扣UI********************/
        if (discountUI != null && discountRate != null && discountAfterPrice != null)
        {
            // The badge is hidden first, so a button reused after a discounted or free draw shows
            // no old discount.
            discountUI.SetActive(false);
            if (!isFree)
            {
                int _discountRate = btn.discount_rate;
                if (_discountRate > 0)
                {
                    discountUI.SetActive(true);
                    // discount_rate is read as the percentage of the price still paid: rate 80 on
                    // a cost of 200 gives the label "8折" and a price of 200 × 80 / 100 = 160.
                    discountRate.text = (_discountRate / 10).ToString() + "折";
                    discountAfterPrice.text = (btn.cost_count * _discountRate / 100).ToString();
                }
            }
        }
    }
}
