/*
 * Keeps each character's level backed up on the server. UpLoadCharacterInfo posts one character's
 * id and level. DownloadCharacterBackup fetches the saved list, and its callback raises local
 * characters to the server levels, unlocks them and saves the profile. IsMessageSuccess checks
 * every reply and treats a null reply or a non-zero error_code as failure. OnFirstLogin uploads
 * each unlocked local character once per instance, and Instance hands out one lazily created
 * shared object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 用于存储角色当前等级，需要网络请求
/// </summary>
public class CharacterInfoBackup
{
    /// <summary>
    /// 角色的等级信息上传
    /// </summary>
    private const string MSG_UPLOAD_CHARACTER_INFO = "common/roleChange";
    /// <summary>
    /// 获取角色的备份信息
    /// </summary>
    private const string MSG_GET_CHARACTER_BACKUP = "common/roleInfo";

    /// <summary>
    /// Every request from this class goes through this one network object, built from the server
    /// URL.
    /// </summary>
    private IMyNetwork net = new RealNetwork(GlobalConfig.SERVER_URL);


    /// <summary>
    /// Cleared by the first OnFirstLogin call, so later calls do nothing.
    /// </summary>
    private bool bFirstLogin = true;

    private static CharacterInfoBackup _Instance = null;
    public static CharacterInfoBackup Instance
    {
        get
        {
            // Created on first read and reused on every later read.
            if (_Instance == null)
            {
                _Instance = new CharacterInfoBackup();
            }
            return _Instance;
        }
    }


    /// <summary>
    /// 等级发生变化的时候调用，用于将数据上传到云端
    /// </summary>
    /// <param name="nCharacterID"></param>
    /// <param name="nCharacterLevel"></param>
    public void UpLoadCharacterInfo(int nCharacterID, int nCharacterLevel)
    {
        Hashtable para = new Hashtable();
        para.Add("role_id", nCharacterID);
        para.Add("role_level", nCharacterLevel);
        // The reply goes to UpLoadMsgBack, which only logs a failure; nothing is retried.
        net.PostMessage(MSG_UPLOAD_CHARACTER_INFO, new DelegatePesponse(UpLoadMsgBack), para);
    }

    private void UpLoadMsgBack(Hashtable ht)
    {
        // The returned result is discarded, so a failed upload only produces a log line.
        IsMessageSuccess(ht, "UpLoad Character Info");
    }


    /// <summary>
    /// 下载角色备份的数据
    /// 返回是一个List
    /// </summary>
    public void DownloadCharacterBackup()
    {
        Hashtable para = new Hashtable();

        // Sends an empty parameter table; the reply is handled by getCharacterBackupMsgBack.
        net.PostMessage(MSG_GET_CHARACTER_BACKUP, new DelegatePesponse(getCharacterBackupMsgBack), para);
    }

    /// <summary>
    /// 云网络请求的回调
    /// 用云数据更新本地数据
    /// </summary>
    /// <param name="ht"></param>
    private void getCharacterBackupMsgBack(Hashtable ht)
    {
        if (IsMessageSuccess(ht, "Download Character Backup"))
        {
            JSONReader jsonReader = new JSONReader();
            Hashtable data = ht["data"] as Hashtable;
            ArrayList characterList = null;

            //讲json数据转换成ArrayList 再存储到List<CharacterBackupData>
            if (data.ContainsKey("user_role_log") && data["user_role_log"] != null)
            {
                // Converts the raw entries to CharacterBackupData; the cast check below drops any
                // entry that did not convert.
                characterList = jsonReader.GetArrayFromRawArrayWithType(data["user_role_log"] as ArrayList, typeof(CharacterBackupData));
                if (characterList != null)
                {
                    List<CharacterBackupData> serverList = new List<CharacterBackupData>();
                    foreach (var s in characterList)
                    {
                        if (s as CharacterBackupData != null)
                        {
                            serverList.Add(s as CharacterBackupData);
                        }
                    }
                    // 从将服务器数据同步到本地
                    if (serverList.Count > 0)
                    {
                        // An empty list skips CompareWithLocal, so no success dialog is shown and
                        // nothing is saved.
                        CompareWithLocal(serverList);
                    }
                }
            }
            else
            {
                // Reached only when the key is absent or null, not when conversion returns null.
                Debug.LogError("data from network is null !");
            }
        }
    }

    //判断请求是否成功
    private bool IsMessageSuccess(Hashtable ht, string logTips)
    {
        if (ht == null)
        {
            Debug.LogError(logTips + " Failed !");
            return false;
        }
        // Requires error_code to be present and parse as an int; otherwise this line throws.
        int nCode = int.Parse(ht["error_code"].ToString());
        if (nCode == 0)
        {
            return true;
        }
        else
        {
            Debug.LogError(logTips + " error ,error code : " + nCode);
            return false;
        }
    }



    private void CompareWithLocal(List<CharacterBackupData> serverData)
    {

        List<CharacterStats> listLocal = GameProfile.SharedInstance.Characters;
        int nCount = serverData.Count;
        for (int i = 0; i < nCount; i++)
        {
            CharacterStats character = GameProfile.SharedInstance.GetActiveCharacterForID(serverData[i].role_id);
            if (character != null)
            {
                // The server only ever raises levels. A local level of 5 with a server level of 7
                // becomes 7 and is unlocked, while 8 against 7 stays unchanged. Equal levels still
                // pass, so the unlock, gift update and data refresh run.
                if (character.leve <= serverData[i].role_level)
                {
                    character.leve = serverData[i].role_level;
                    character.unlocked = true;

                    GameProfile.SharedInstance.AddSuperGiftBoughtTimeByCharacterId(character.characterId);
                    character.UpdateCharacterData();
                }
            }
            else
            {
                Debug.LogError("not find character stats ,character id : " + serverData[i].role_id);
            }
        }
        // Shown and saved once after the loop, even if some server ids had no local character.
        CommonDialogMgr.Instance.OkUI("恢复成功！", 0);
        GameProfile.SharedInstance.Serialize();
    }


    /// <summary>
    /// 用于处理服务器重置之后出现的等级数据不一致的bug
    /// </summary>
    public void OnFirstLogin()
    {
        // 只有第一次登录影像，那么在网络重置之后，将数据立即上传到网络
        if (bFirstLogin)
        {
            bFirstLogin = false;

            List<CharacterStats> listLocal = GameProfile.SharedInstance.Characters;
            if (listLocal != null && listLocal.Count > 0)
            {
                int nCount = listLocal.Count;
                for (int i = 0; i < nCount; ++i)
                {
                    if (listLocal[i].unlocked)
                    {
                        // Each unlocked character sends its own request, and locked characters are
                        // skipped.
                        UpLoadCharacterInfo(listLocal[i].characterId, listLocal[i].leve);
                    }
                }
            }
        }
    }

}
