using UnityEngine;

/// <summary>
/// One level-up prop slot of the upgrade cost row: the prop's icon and "owned/needed".
/// </summary>
public class CharacterLevelUpPropItemController : MonoBehaviour
{
    public UISprite mIcon;
    public UILabel mNumLabel;

    public void setData(int nItemId, int nNum)
    {
        LevelUpPropConfigData config = null;
        if (LoadConfigMgr.Instance.mLevelUpPropConfigData.TryGetValue(nItemId, out config))
        {
            mIcon.spriteName = config.strIcon;
        }

        int ownNum = 0;
        GameProfile.SharedInstance.Player.mLevelUpPropNum.TryGetValue(nItemId, out ownNum);
        mNumLabel.text = ownNum + "/" + nNum;
    }
}
