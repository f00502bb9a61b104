/*
 * Fetches a server-ordered list of character ids and builds the displayed character list from it
 * and the local profile. DownloadNow posts while no request is in flight, and the response handler
 * parses the ids, rebuilds Characters and refreshes name-tag data. With no server list, the list
 * comes only from the profile's unlocked, limited or shown characters.
 * UpdateCharacterListWithNameTag reorders Characters so exchangeable tagged characters sit after
 * the active one, and ContainCharById searches it. Both need Characters to have been built first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterListNetWork : ISingleton<CharacterListNetWork> {

    /// <summary>
    /// Blocks overlapping requests. It is set after posting and cleared each time the response
    /// handler runs, failures included.
    /// </summary>
    private bool isDownloading;
    public int[] mCharacterIdList = null;

    string CharacterList_Url = GlobalConfig.SERVER_URL + "common/characterConfig";

    public void DownloadNow() {
        if(!isDownloading) {
            Hashtable ht = new Hashtable();
            ht.Add("channel_id",SkyNet.getChannelId());
            ht.Add("plat_id",GlobalConfig.PlatformID);
            ht.Add("uid",PlayerInfoDataMgr.g_Udid.ToString());
            ht.Add("version",GlobalConfig.GetVersion());
            LoadingNetDataMgr.shareInstance().PostMessage(CharacterList_Url, DelegateCharacterListData, ht);
            isDownloading = true;
        }
    }

    /// <summary>
    /// A null table means there was no response. A non-zero error_code only logs, so
    /// mCharacterIdList keeps its previous value.
    /// </summary>
    void DelegateCharacterListData(Hashtable ht) {

        if(ht == null) {
            Debug.LogError("got not response from server for character list.");
        }
        else {
            if(int.Parse(ht["error_code"].ToString()) == 0) {
                JSONReader jr = new JSONReader();
                if(ht["data"] != null) {
                    string dataStr = ht["data"].ToString();

                    // The server sends pelrimex joined by '|'; they become the display order.
                    mCharacterIdList = SerializeUtil.GetListBySplit<int>(dataStr,'|');
                    UpdateCharacterList();
                    CharacterNameTagMgr.UpdateData();
                }
            }
            else {
                Debug.LogError("got response from server for announcement with error_code : " + ht["error_code"].ToString());
            }
        }

        isDownloading = false;
    }

    public bool ContainCharById(int charid) {
        // Characters must already have been built by UpdateCharacterList.
        foreach(var c in Characters) {
            if(c.characterId == charid) {
                return true;
            }
        }

        return false;
    }

    public List<CharacterStats> Characters;

    public void UpdateCharacterList() {
        Characters = getCharStatsList();
    }

    public void UpdateCharacterListWithNameTag() {
        if(CharacterNameTagMgr.CurrentCanExchangeNum <= 0) { return; }

        // Each exchangeable id is swapped into the first untagged slot after the active character.
        // With [A(active), B, T, C] and only T tagged: charIndex 2, currentCharIndex 0,
        // NextIndex(0) is 1, B is untagged, so the swap gives [A, T, B, C].
        foreach(var charId in CharacterNameTagMgr.CanExchangeCharacterIdList) {
            // Both indexes stay 0 when their id is not in the list.
            int charIndex = 0,currentCharIndex = 0;
            for(int i = 0;i < Characters.Count;i++) {
                if(Characters[i].characterId == charId)
                    charIndex = i;
                else if(Characters[i].characterId == GameProfile.SharedInstance.Player.activePlayerCharacter)
                    currentCharIndex = i;
            }

            // A tagged character that already sits right after the active one stays there.
            if(NextIndex(currentCharIndex) == charIndex) { continue; }


            switchList(charIndex,FindNextNoneTagItem(currentCharIndex));
        }
    }

    /// <summary>
    /// Walks forward with wraparound. If every other entry is tagged, it returns currentIndex after
    /// a full loop.
    /// </summary>
    int FindNextNoneTagItem(int currentIndex) {
        var tempIndex = NextIndex(currentIndex);
        while(tempIndex != currentIndex) {
            if(!CharacterNameTagMgr.CanCurrentCharIdExchange(Characters[tempIndex].characterId))
                return tempIndex;

            tempIndex = NextIndex(tempIndex);
        }
        return tempIndex;
    }

    /// <summary>
    /// Wraps past the end to 0, so with 5 entries, index 4 gives 0.
    /// </summary>
    int NextIndex(int index) {
        index++;
        if(index >= Characters.Count) index = 0;
        return index;
    }

    void switchList(int index1,int index2) {
        // Out-of-range indexes are ignored instead of throwing.
        if(Characters.Count <= index1 || Characters.Count <= index2) return;

        var tmp = Characters[index1];
        Characters[index1] = Characters[index2];
        Characters[index2] = tmp;
    }

    List<CharacterStats> getDefaultCharacters() {
        List<CharacterStats> resList = new List<CharacterStats>();
        foreach(var character in GameProfile.SharedInstance.Characters) {
            // A character is kept if it is unlocked, limited or flagged mIsShow.
            if(!character.unlocked && !character.limited && !character.mIsShow)
                continue;
            resList.Add(character);
        }

        return resList;
    }

    List<CharacterStats> getCharStatsList() {

        // A null or empty server list falls back to the profile-only selection.
        if(mCharacterIdList == null || mCharacterIdList.Length == 0) {
            return getDefaultCharacters();
        }

        List<CharacterStats> charStatsList = new List<CharacterStats>();

        // Server pelrimex come first in server order. Pelrimex missing from the profile are skipped, and a
        // repeated id adds the same character twice.
        foreach(var charId in mCharacterIdList) {
            foreach(var character in GameProfile.SharedInstance.Characters) {
                if(character.characterId == charId) {
                    charStatsList.Add(character);
                    break;
                }
            }
        }

        // Then appends the remaining unlocked or limited profile characters in profile order.
        // Unlike the fallback, mIsShow alone does not include a character here.
        foreach(var character in GameProfile.SharedInstance.Characters) {
            if(charStatsList.Contains(character))
                continue;

            if(character.unlocked || character.limited) {
                charStatsList.Add(character);
            }
        }

        return charStatsList;
    }


}
