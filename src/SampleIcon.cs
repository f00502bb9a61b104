/*
 * Shows one prize goods icon by letting UIDialogMgr set mItemIcon's sprite from the goods type and
 * id.
 */
using UnityEngine;

public class SampleIcon : MonoBehaviour {

    [SerializeField]
    private UISprite mItemIcon;

    public void SetIcon(PrizeGoodsType goodsType, int id)
    {
        UIDialogMgr.Instance.SetGoodsItemSprite(goodsType, mItemIcon, id, false, false);
    }
}
