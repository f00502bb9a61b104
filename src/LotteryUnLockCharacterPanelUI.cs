/*
 * Shows the profile's first character running inside mRoleRoot. On start it loads that character's
 * model. When the model has a CharacterRelayController, the relay's special object at index 0 is
 * used as the body instead of the loaded root.
 */
using UnityEngine;
using System.Collections.Generic;

public class LotteryUnLockCharacterPanelUI : MonoBehaviour
{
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
    GameObject mRoleRoot = null;
    #endregion

    #region Private Members
    GameObject mBody = null;
    #endregion

    #region Unity Methods
    void Start()
    {
        List<CharacterStats> arrCharacterStats = GameProfile.SharedInstance.Characters;
        mRoleID = arrCharacterStats[0].characterId;

        // mBody is set only by initBody, so the model is loaded at most once.
        if (mBody == null)
        {
            string path = arrCharacterStats[0].strPath;
            GameObject body = AssetMgr.Instance.AddChlidTrans(mRoleRoot.transform, path, eAssetType.eAssetType_Character);

            CharacterRelayController relayController = body.GetComponent<CharacterRelayController>();

            //特殊处理非标准身体的  
            if (relayController != null)
            {
                this.initBody(relayController.getSpecialGameObjByIndex(0));
            }
            else
            {
                this.initBody(body);
            }
        }
    }

    void initBody(GameObject bd)
    {
        mBody = bd;
        // Puts the body and all its children on this panel's layer.
        NGUITools.SetLayer(mBody, this.gameObject.layer);

        string animation = StringAnimation.sharedInstance.GetAnimationName(GamePlayer.AnimType.kMyRun, GamePlayer.eWeaponType.eWeaponType_One);

        mBody.GetComponent<Animation>().CrossFade(animation, 0.3f);

        // Scale, a 180 degree turn about Y and an offset fit the model into the panel.
        mBody.transform.localScale = new Vector3(400, 400, 400);
        mBody.transform.localRotation = Quaternion.Euler(0, 180, 0);
        mBody.transform.localPosition = new Vector3(0, -130, -30);
    }

    void Update()
    {
    }
    #endregion
}
