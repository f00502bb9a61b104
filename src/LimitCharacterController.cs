/*
 * Keeps time-limited characters in step with the server: AskServerData posts the player's uid, and
 * the reply replaces the list of limited-character records and triggers checkLimitData. That check
 * marks a locked, purchasable character as limited until an expiry derived from the records. When
 * a limited character has no record left, it unmarks it and shows an expiry panel. The ServerTime
 * singleton holds the count of limited characters and a flag that blocks further checks while a
 * panel is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class LimitCharacterController : ISingleton<LimitCharacterController> {
    /// <summary>
    /// Number of Update calls before another request; the counter restarts each time a request is
    /// sent.
    /// </summary>
    private const int Check_Frame_Count = 36000;

    private string URL = GlobalConfig.SERVER_URL + "activity/getLimitRole";

    List<LimitCharacterStruct> data = null;
    /// <summary>
    /// Blocks new requests until the reply handler runs, so at most one request is in flight.
    /// </summary>
    bool isDownloading = false;

    int currentCheckFrame = 0;

    void Update() {
        currentCheckFrame++;
        if (currentCheckFrame >= Check_Frame_Count) {
            AskServerData();
        }
    }

    public void AskServerData() {
        if (!isDownloading) {
            Hashtable request = new Hashtable();
            request.Add("uid", ISingleton<PVPLocalData>.Instance.UUID);
            DatacontrollerMgr.shareInstance().PostMessage(URL, DelegateLimitCharacterData, request, true);
            isDownloading = true;

            currentCheckFrame = 0;
        }
    }

    private void DelegateLimitCharacterData(Hashtable ht) {
        uint serverTime = 0;
        // The fallback is local UTC seconds since the Unix epoch, used when the reply is missing,
        // unsuccessful or has no data.
        System.TimeSpan ts = DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        serverTime = (uint)ts.TotalSeconds;

        if (ht == null) {
            Debug.LogError("got not response from server for limit character data.");
        }
        else if (int.Parse(ht["error_code"].ToString()) == 0) {
            JSONReader jsonReader = new JSONReader();
            if (ht["data"] != null) {
                System.Collections.ArrayList info = (System.Collections.ArrayList)ht["data"];
                System.Collections.ArrayList tmp = jsonReader.GetArrayFromRawArrayWithType(info, typeof(LimitCharacterStruct));
                if (tmp != null) {
                    HandleData(tmp);
                }

                string t = ht["server_time"].ToString();
                serverTime = uint.Parse(t);
                checkLimitData();
            }
        }
        // Runs on every reply, and isDownloading is cleared after it.
        ISingleton<ServerTime>.Instance.checkServerTime(serverTime);
        isDownloading = false;
    }

    private void HandleData(System.Collections.ArrayList tmp) {
        if (data == null) {
            data = new List<LimitCharacterStruct>();
        }
        data.Clear();
        foreach (LimitCharacterStruct tabc in tmp) {
            data.Add(tabc);
        }
    }

    public void checkLimitData() {
        if (ISingleton<ServerTime>.Instance.bShowBoughtLimitCharactering) {
            return;
        }

        // Limits are not changed while a game is running.
        if (GameController.SharedInstance != null && GameController.SharedInstance.IsRunning) {
            return;
        }

        foreach (CharacterStats cs in GameProfile.SharedInstance.Characters) {
            int curCharId = cs.characterId;

            uint idLastTime = UInt32.MaxValue;
            int limitTimeLast = 0;
            if (data != null) {
                for (int i = 0; i < data.Count; ++i) {
                    int curlimitId = data[i].id;
                    LimitCharacterPropConfigData curPropCfgData = null;
                    if (LoadConfigMgr.Instance.mLimitCharacterPropConfigData.TryGetValue(curlimitId, out curPropCfgData)) {
                        // Keeps the earliest got_time for this character, but limitTimeLast adds
                        // limit_Time each time the minimum drops. Records with got_time 100 (limit
                        // 50) then 80 (limit 30) give 80 and 80, so the expiry is 160; in the
                        // reverse order only the first record counts, giving 110.
                        if (curPropCfgData.nCharacterId == curCharId && data[i].got_time < idLastTime) {
                            idLastTime = data[i].got_time;
                            limitTimeLast += curPropCfgData.limit_Time;
                        }
                    }
                }
            }

            if (idLastTime != UInt32.MaxValue) {
                if (cs.limited == false && cs.unlocked == false && cs.unlockCost > 0) {
                    ISingleton<ServerTime>.Instance.numToCheckLimitCharacter++;
                    cs.MarkedAsLimited((int)(idLastTime + limitTimeLast), false);
                }
            }
            else {
                // Returns after showing one panel; OnCloseLimitPanel clears the flag and runs the
                // check again, so each expired character gets its panel in turn.
                if (cs.limited == true && cs.unlocked == false) {
                    ISingleton<ServerTime>.Instance.numToCheckLimitCharacter--;
                    LimitCharacterOutOfDataInfoPanelController.Instance.Show(cs.characterId, OnCloseLimitPanel, true);
                    ISingleton<ServerTime>.Instance.bShowBoughtLimitCharactering = true;
                    cs.MarkedAsNotLimited();
                    return;
                }

            }
        }
    }

    private void OnCloseLimitPanel() {
        ISingleton<ServerTime>.Instance.bShowBoughtLimitCharactering = false;
        checkLimitData();
    }
}

/// <summary>
/// One server record, filled by JSONReader; id keys the limited-character config table.
/// </summary>
class LimitCharacterStruct : IBaseDataObject {
    public int id { get; set; }
    public uint limit_time { get; set; }
    public uint got_time { get; set; }
}
