/*
 * Configures a result banner for one of seven outcomes. setup picks the base panel, state label
 * and head sprites by iType, using the active character's head id, or the current theme's icon id
 * when the theme is not 0. Only iType 2 also fills the name-tag card tip from the first queued
 * NPC; every other call leaves that tip hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoveInItem : MonoBehaviour {

    [SerializeField]
    private UISprite moveInItemBasePanel;
    [SerializeField]
    private UISprite mTearStateLabelSpt;
    [SerializeField]
    private UISprite mEnemyHeadIcon;
    [SerializeField]
    private UISprite CardSpr;
    [SerializeField]
    private UILabel tipWord;
    [SerializeField]
    private GameObject rootGo;

    private void showGetCardTip(bool bIsShow)
    {
        if (rootGo != null)
        {
            rootGo.SetActive(bIsShow);
        }
    }

    public void setup(int iType)
    {
        showGetCardTip(false);
        // The characterId is also the key into mDicCharaterInitData below, and the dictionary
        // indexer throws if there is no entry.
        int nCharacterID = GameProfile.SharedInstance.GetActiveCharacter().characterId;

        int nTempHeadIconId;

        if (CharacterThemeData.Instance.currentThemeId == 0)
            nTempHeadIconId = LoadConfigMgr.Instance.mDicCharaterInitData[nCharacterID].nRankingHeadID;
        else
        {
            // Theme icons are stored as strings and parsed to an int head id, so a non-numeric
            // strIcon makes int.Parse throw.
            nTempHeadIconId = int.Parse(LoadConfigMgr.Instance.mCharacterThemeConfigData[CharacterThemeData.Instance.currentThemeId].strIcon);
        }
            

        // Sprite names are a prefix plus the head id, so head id 3 gives "successHead3" or
        // "FailHead3". An iType outside 1 to 7 changes no sprites and only leaves the card tip
        // hidden.
        switch (iType)
        {
            case 1://get
                moveInItemBasePanel.spriteName = "basePanelTear";
                mTearStateLabelSpt.spriteName = "tear_band_label";
                //处理图片用
                mTearStateLabelSpt.MakePixelPerfect();
                mEnemyHeadIcon.spriteName = "successHead" + nTempHeadIconId;
                mEnemyHeadIcon.MakePixelPerfect();
                mEnemyHeadIcon.transform.localScale = new Vector3(1.44f, 1.44f, 1.44f);
                break;
            case 2:
                // This may turn the card tip back on; it stays hidden when any card widget is
                // unassigned or no eligible NPC is queued.
                setupGetCardUI();

                moveInItemBasePanel.spriteName = "basePanelTear";
                mTearStateLabelSpt.spriteName = "challengeSuccessLabel";
                mTearStateLabelSpt.MakePixelPerfect();
                mEnemyHeadIcon.spriteName = "successHead" + nTempHeadIconId;
                mEnemyHeadIcon.MakePixelPerfect();
                mEnemyHeadIcon.transform.localScale = new Vector3(1.44f, 1.44f, 1.44f);
                break;
            case 3:
                moveInItemBasePanel.spriteName = "basePanelTear";
                mTearStateLabelSpt.spriteName = "challengeFailLabel";
                mTearStateLabelSpt.MakePixelPerfect();
                mEnemyHeadIcon.spriteName = "FailHead" + nTempHeadIconId;
                mEnemyHeadIcon.MakePixelPerfect();
                mEnemyHeadIcon.transform.localScale = new Vector3(1.44f, 1.44f, 1.44f);
                break;

            // Mystery box cases 4 and 5 never set the head icon's localScale, so a 1.44 scale left
            // by an earlier setup on the same object remains.
            case 4 ://mysterybox
                moveInItemBasePanel.spriteName = "basePanelMysteryBox";
                mTearStateLabelSpt.spriteName = "successLabel";
                mTearStateLabelSpt.MakePixelPerfect();
                mEnemyHeadIcon.spriteName = "mysteryboxIcon";
                mEnemyHeadIcon.MakePixelPerfect();
                break;
            case 5:
                moveInItemBasePanel.spriteName = "basePanelMysteryBox";
                mTearStateLabelSpt.spriteName = "successFail";
                mTearStateLabelSpt.MakePixelPerfect();
                mEnemyHeadIcon.spriteName = "MysteryBoxFailIcon";
                mEnemyHeadIcon.MakePixelPerfect();
                break;

            //暗箱传送门墙的撕衣服
            case 6:
                moveInItemBasePanel.spriteName = "basePanelTear";
                mTearStateLabelSpt.spriteName = "HideTearSuccess";
                mTearStateLabelSpt.MakePixelPerfect();
                mEnemyHeadIcon.spriteName = "successHead" + nTempHeadIconId;
                mEnemyHeadIcon.MakePixelPerfect();
                mEnemyHeadIcon.transform.localScale = new Vector3(1.44f, 1.44f, 1.44f);
                break;
            // Case 7 pairs the HideSuccessFail label with the success head sprite, unlike case 3,
            // which uses the fail head.
            case 7:
                moveInItemBasePanel.spriteName = "basePanelTear";
                mTearStateLabelSpt.spriteName = "HideSuccessFail";
                mTearStateLabelSpt.MakePixelPerfect();
                mEnemyHeadIcon.spriteName = "successHead" + nTempHeadIconId;
                mEnemyHeadIcon.MakePixelPerfect();
                mEnemyHeadIcon.transform.localScale = new Vector3(1.44f, 1.44f, 1.44f);
                break;
        }
    }

    private void setupGetCardUI()
    {
        // All three card widgets must be assigned; otherwise the tip stays hidden as setup left
        // it.
        if (rootGo == null || CardSpr == null || tipWord == null)
        {
            return;
        }
        
        int characterId = 0;
        //set npc character id
        if (NPCPlayer.QueuedNPCPlayers != null &&
            NPCPlayer.QueuedNPCPlayers.Count > 0 &&
            NPCPlayer.QueuedNPCPlayers[0].getCurCharacterStats != null)
        {
            // Only the first queued NPC is considered; characterId stays 0 when the queue is null,
            // empty or its first entry has no stats.
            characterId = NPCPlayer.QueuedNPCPlayers[0].getCurCharacterStats.characterId;
        }

        // Id 0 means no NPC was found. The pelrimex 1001 and 1002 are excluded as player characters.
        if (characterId != 0 && characterId != 1001 && characterId != 1002) //受击的不是玩家主角
        {
            // The tip is shown before the config lookups, so if the character entry is missing it
            // still appears with the label text and card sprite from an earlier call.
            showGetCardTip(true);

            // get character data with character id.
            CharacterInitData characterInit = null;
            LoadConfigMgr.Instance.mDicCharaterInitData.TryGetValue(characterId, out characterInit);

            if (characterInit != null)
            {
                string strName = characterInit.characterName + "名牌";
                tipWord.text = strName;

                // return name-tag key id
                foreach (KeyValuePair<int, CharacterNameTagConfigData> pkt in LoadConfigMgr.Instance.mCharacterNameTagConfigData)
                {
                    // The first name-tag config whose nCharacterId matches wins, and its
                    // dictionary key, not the character id, is the id passed to
                    // SetGoodsItemSprite.
                    if (pkt.Value.nCharacterId == characterId)
                    {
                        UIDialogMgr.Instance.SetGoodsItemSprite(PrizeGoodsType.PrizeGoods_NameTag, CardSpr, pkt.Key, false, false);
                        break;
                    }
                }
            }
        }
    }
}
