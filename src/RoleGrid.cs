/*
 * Holds one character model under this transform and plays animations on it. UpdataRoleGrid loads
 * a model only when the character id changes. It applies the theme through CharacterThemeMeshs
 * when that component is present, and always ends by playing idle.
 */
using UnityEngine;

public class RoleGrid : MonoBehaviour
{
    private int mRoleID = 0;
    private int mThemeId = 0;
    public int RoleID
    {
        get
        {
            return this.mRoleID;
        }
    }

    public Animation[] mAnimationRole;

    private GameObject mBody = null;

    private CharacterThemeMeshs mThemeMeshs = null;
    public void OpenRoleGrid()
    {
        NGUITools.SetActive(this.gameObject, true);
    }

    public void UpdataRoleGrid(CharacterStats characterState, int themeId, bool isDestroyBody = true, bool isUI = true)
    {
        // Same character: the model is kept and only a changed theme is reapplied.
        if (mRoleID == characterState.characterId)
        {
            if (themeId != mThemeId && mThemeMeshs != null)
            {
                mThemeMeshs.setCharacterTheme(characterState.characterId, themeId);
            }
        }
        else
        {
            mRoleID = characterState.characterId;

            // When isDestroyBody is false and a body exists, that body is kept as is and only the
            // stored id changes.
            if (isDestroyBody)
            {
                if (mBody != null)
                {
                    Destroy(mBody);
                }

                mBody = null;
                mThemeMeshs = null;
            }

            if (mBody == null)
            {
                string path = characterState.strPath;
                mBody = AssetMgr.Instance.AddChlidTrans(this.transform, path, eAssetType.eAssetType_Character);

                // Collects every Animation under the body so PlayAnimation drives all parts
                // together.
                mAnimationRole = mBody.GetComponentsInChildren<Animation>();

                mThemeMeshs = mBody.GetComponent<CharacterThemeMeshs>();
                if (mThemeMeshs != null)
                {
                    mThemeMeshs.setCharacterTheme(characterState.characterId, themeId);
                }


                // UI models take this grid's layer; others go to the "minecart" layer.
                if (isUI)
                {
                    NGUITools.SetLayer(mBody, this.gameObject.layer);
                }
                else
                {
                    int minecart_layer = LayerMask.NameToLayer("minecart");
                    NGUITools.SetLayer(mBody, minecart_layer);
                }
            }
        }

        mThemeId = themeId;
        this.PlayAnimation(GamePlayer.AnimType.kMyIdle, false);
    }

    public void PlayAnimation(GamePlayer.AnimType animType, bool isQueue = false)
    {
        if (mAnimationRole == null)
        {
            return;
        }

        for (int i = 0; i < mAnimationRole.Length; ++i)
        {
            Animation anim = mAnimationRole[i];

            if (anim == null)
            {
                continue;
            }
            string animName = StringAnimation.sharedInstance.GetAnimationName(animType, GamePlayer.eWeaponType.eWeaponType_One);

            // A 0.03 s cross-fade switches almost at once, while queued mode waits for the other
            // clips to finish.
            if (!isQueue)
            {
                anim.CrossFade(animName, 0.03f);
            }
            else
            {
                anim.PlayQueued(animName, QueueMode.CompleteOthers);
            }
        }
    }

    public void CloseGrid()
    {
        NGUITools.SetActive(this.gameObject, false);
    }
}
