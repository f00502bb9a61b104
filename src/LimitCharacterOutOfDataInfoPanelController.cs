/*
 * Shows a dialog about a limited-time character that has run out: it is opened by id, fills name
 * and text from the character table, and shows that character's model playing its idle animation.
 * The panel then closes either through OnPurchase, which hands the character to RolePurchaseUtil,
 * or through OnClose, which can move the player back to the first character. Both paths end in
 * JustClosePanel and run the onClose callback stored by Show. That callback is held in one field,
 * so a second Show replaces the first caller's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LimitCharacterOutOfDataInfoPanelController : MonoBehaviour
{
    private static LimitCharacterOutOfDataInfoPanelController _instance = null;
    public static LimitCharacterOutOfDataInfoPanelController Instance
    {
        get
        {
            // The dialog is loaded through UIDialogMgr on first access and the component is
            // cached, so later calls reuse the same panel.
            if (_instance == null)
            {
                _instance = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_LimitCharacterOutOfDataInfoPanel).GetComponent<LimitCharacterOutOfDataInfoPanelController>();
            }
            return _instance;
        }
    }

    [SerializeField]
    private GameObject mLimitObj = null;
    [SerializeField]
    private UILabel mCharacterName = null;
    [SerializeField]
    private UILabel mBtnText;
    [SerializeField]
    private UILabel mLimitEndContent;
    [SerializeField]
    private GameObject characterRoot;
    private CharacterInitData config;
    private CharacterStats currentCharacter;
    private GameObject CharacterModel;
    private bool boughted;
    private System.Action OnCloseCallBack;
    public bool showing = false;

    public void Show(int id, System.Action onClose, bool bCloseCharacterPackage)
    {
        if (bCloseCharacterPackage)
        {
            NGUITools.SetActive(CharacterPackageInfoPanelController.Instance.gameObject, false);
        }

        this.OnCloseCallBack = onClose;
        NGUITools.SetActive(mLimitObj, true);
        showing = true;
        this.boughted = false;
        // A model left over from an earlier Show is destroyed before the new one is loaded, so at
        // most one model sits under characterRoot.
        if (this.CharacterModel != null)
        {
            GameObject.Destroy(this.CharacterModel.gameObject);
            this.CharacterModel = null;
        }
        // If no profile character has this id, currentCharacter keeps whatever value it held
        // before, and OnPurchase and OnClose act on that.
        foreach (var item in GameProfile.SharedInstance.Characters)
        {
            if (item.characterId == id)
            {
                currentCharacter = item;
                break;
            }
        }
        StartCoroutine(StartToInitData(id));
    }

    IEnumerator StartToInitData(int id)
    {
        // Waiting until the end of the frame puts the table lookup and model loading after the
        // panel has been activated in Show.
        yield return new WaitForEndOfFrame();
        if (LoadConfigMgr.Instance.mDicCharaterInitData.TryGetValue(id, out config))
        {
            mCharacterName.text = config.characterName;
            // The config text list needs at least two entries: index 1 fills the button label and
            // index 0 fills the end-of-limit text.
            mBtnText.text = config.mLimitedEndContent[1];
            mLimitEndContent.text = config.mLimitedEndContent[0];
            CharacterModel = AssetMgr.Instance.AddChlidTrans(characterRoot.transform, config.strLoadPath, eAssetType.eAssetType_Character);
            NGUITools.SetLayer(this.CharacterModel, this.characterRoot.layer);//set the layers, so can import to the right render.
            //play the action.
            Animation[] ani = this.CharacterModel.GetComponentsInChildren<Animation>();
            if (ani != null)
            {
                string idleAniName = GamePlayer.SharedInstance.GetAnimNameByType(GamePlayer.AnimType.kMyIdle);
                // Every Animation component in the loaded model plays the idle clip name that
                // GamePlayer gives for kMyIdle.
                foreach (Animation aniItem in ani)
                {
                    aniItem.Play(idleAniName);
                }
            }
        }
        else
        {
            Debug.LogError("当前的id在角色表中找不到数据.......id = " + id);
        }
    }

    public void OnPurchase()
    {
        // The first callback marks the character as bought; the other two both reset the active
        // character to the first in Characters, set the theme to 0, refresh the character pages
        // and then call the stored callback.
        RolePurchaseUtil.Instance.unlockCharacter(currentCharacter, () =>
        {
            this.boughted = true;
            if (OnCloseCallBack != null)
            {
                OnCloseCallBack();
            }
        },
            () =>
            {
                GameProfile.SharedInstance.Player.activePlayerCharacter = GameProfile.SharedInstance.Characters[0].characterId;
                CharacterThemeData.Instance.currentThemeId = 0;
                PELRIMEXCharacterInfoMgr.Instance.UpdateCurrentPageData();
                WndCharacterSelectUIMgr.Instance.UpdateCharacterSelectUI();
                if (OnCloseCallBack != null)
                {
                    OnCloseCallBack();
                }
            }, () =>
            {
                GameProfile.SharedInstance.Player.activePlayerCharacter = GameProfile.SharedInstance.Characters[0].characterId;
                CharacterThemeData.Instance.currentThemeId = 0;
                PELRIMEXCharacterInfoMgr.Instance.UpdateCurrentPageData();
                WndCharacterSelectUIMgr.Instance.UpdateCharacterSelectUI();
                if (OnCloseCallBack != null)
                {
                    OnCloseCallBack();
                }
            });
        // The panel closes straight after the unlock request, without waiting for any of the three
        // callbacks.
        this.JustClosePanel();
    }
    //------------------Event callback---------------------
    public void OnClose()
    {
        // The player is moved back to the first character, with theme 0, only when the limited
        // character is the active one; the pages are refreshed either way.
        if (GameProfile.SharedInstance.Player.activePlayerCharacter == currentCharacter.characterId)
        {
            GameProfile.SharedInstance.Player.activePlayerCharacter = GameProfile.SharedInstance.Characters[0].characterId;
            CharacterThemeData.Instance.currentThemeId = 0;
        }
        PELRIMEXCharacterInfoMgr.Instance.UpdateCurrentPageData();
        WndCharacterSelectUIMgr.Instance.UpdateCharacterSelectUI();
        // The model is destroyed and the panel hidden before the stored callback runs, so the
        // callback sees the panel already closed.
        this.JustClosePanel();

        if (OnCloseCallBack != null)
        {
            OnCloseCallBack();
        }
    }

    /// <summary>
    /// This only tears down the model and hides the panel; it does not run the stored callback.
    /// </summary>
    private void JustClosePanel()
    {
        if (this.CharacterModel != null)
        {
            GameObject.Destroy(this.CharacterModel.gameObject);
            this.CharacterModel = null;
        }
        NGUITools.SetActive(mLimitObj, false);
        showing = false;
    }


}
