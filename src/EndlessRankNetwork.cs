/*
 * Wraps the endless-score leaderboard and the drop-collection leaderboard server calls. Each
 * public Req or Update method builds a Hashtable of request fields and posts it through the shared
 * net object, passing a private callback that parses the reply. The callbacks store results in
 * public fields such as rankDataList, dropRankDataList, MyRankData, MyDropRankData,
 * dropServerConfig and IsSpecialDay, push values into static TrackPiece and GameProfile settings,
 * and then invoke the delegate the caller registered. Only one caller delegate of each kind is
 * held, so a new request replaces the callback of one still pending. Every reply handler treats a
 * null reply table as a failed request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// The UI classes reach this class through ISingleton&lt;EndlessRankNetwork&gt;.Instance, so the
/// fields below are shared by every screen that reads them.
/// </summary>
public class EndlessRankNetwork : ISingleton<EndlessRankNetwork>
{
    public const string MSG_REQ_ENDLESS_RANK_DATA = "user/endlessRankByScore";//请求排行奖励排名的消息
    public const string MSG_REQ_DROP_RANK_DATA = "user/rankByDrop";//请求分数排名的消息
    public const string MSG_UPDATE_ENDLESS_RANK_DATA = "user/updateEndlessScore";//更新奖励排名的数据
    public const string MSG_UPDATE_DROP_RANK_DATA = "user/updateRankDrop";//更新分数排名的数据
    public const string MSG_GET_DROP_CONFIG = "user/dropConfig";//请求加好的配置信息
    public const string MSG_ENDLESS_RANK_RANGE = "score/endlessScoreInterval";//请求奖励排名段位的配置信息
    public const string MSG_TOP_ENDLESS_RANK = "score/topUserRank";//请求玩家自己的排名
    public const string MSG_DROP_RANK_AWARD_RANGE = "user/dropAwardConfig";//请求收集排行榜的配置数据

    public const string MSG_ZONGZI_CONFIG = "user/dropZongzi";//请求粽子排线的数据

    /// <summary>
    /// Receives the parsed ranking list, or null when ReqResult reports a failed request.
    /// </summary>
    public delegate void CBENDLESSDATARETURN(List<EndlessRankData> rankList);
    private CBENDLESSDATARETURN onReceiveEndlessRank;
    /// <summary>
    /// Called by myRankReturn only when the server rank lies in 1..50.
    /// </summary>
    public delegate void CBREQMYRANK(int myRank);
    private CBREQMYRANK onReceiveMyNetworkRank;

    /// <summary>
    /// Receives the final score from the level result UI so the caller can work out a rank locally
    /// when no usable server rank is available.
    /// </summary>
    public delegate void CACULATELOCALRANK(int finalScore);
    private CACULATELOCALRANK onLocalCacRank;

    private CBENDLESSDATARETURN onReceiveDropRank;//掉落收集的回掉

    /// <summary>
    /// Every request in this class goes through this one instance, and each callback receives the
    /// reply as a Hashtable, or null when the request failed.
    /// </summary>
    private IMyNetwork net = new RealNetwork(GlobalConfig.SERVER_URL);

    public EndlessRankData MyRankData;//玩家分数排名
    public EndlessRankData MyDropRankData;//玩家掉落排名
    public List<EndlessRankData> rankDataList = null;//分数排名列表
    public List<EndlessRankData> dropRankDataList = null;//掉落排名列表

    public DropRankServerConfigData dropServerConfig = null;//从服务器获取的掉落配置数据

    /// <summary>
    /// Set only by EndlessRankNetworkReturn, from data.flush and from server_time.
    /// </summary>
    public uint refreshTime;
    public uint serverTime;

    /// <summary>
    /// Holds the last rank from the topUserRank reply, even when it falls outside the 1..50 range
    /// that the network callback accepts.
    /// </summary>
    public int MyNetRank;

    /// <summary>
    /// When true, ReqResult shows a network error dialog on a null reply. A null reply or any
    /// successful ranking reply sets it back to false.
    /// </summary>
    public static bool bIsClickOpenRankUI = false;

    #region 粽子配置
    /// <summary>
    /// True only while server_time lies within the inclusive start_date..end_date window of the
    /// last ZongZi config reply. A reply with a non-zero error code keeps the previous value.
    /// EndlessRankUI and EndlessTipPanel read it to choose the "ZongZi" or "BlueCoin" sprite.
    /// </summary>
    public bool IsSpecialDay = false;//是否是特殊时期

    /// <summary>
    /// 请求粽子的配置
    /// </summary>
    public void ReqZongZiConfig()
    {
        Hashtable ht = new Hashtable();
        // The request has no body fields.
        net.PostMessage(MSG_ZONGZI_CONFIG, ZongZiConfigBack, ht);
    }

    /// <summary>
    /// 请求粽子的配置回调
    /// </summary>
    /// <param name="ht"></param>
    private void ZongZiConfigBack(Hashtable ht)
    {
        // With no reply at all, the special period is switched off.
        if (ht == null)
        {
            IsSpecialDay = false;
            return;
        }

        int errorCode = int.Parse(ht["error_code"].ToString());

        if (errorCode == 0)
        {
            uint serverTime = uint.Parse(ht["server_time"].ToString());
            Hashtable dataTable = (Hashtable)ht["data"];

            uint startTime = uint.Parse(dataTable["start_date"].ToString());
            uint endTime = uint.Parse(dataTable["end_date"].ToString());

            // For example, with start 100 and end 200, a server_time of 200 gives true and 201
            // gives false.
            if (startTime <= serverTime && serverTime <= endTime)
            {
                IsSpecialDay = true;
            }
            else
            {
                IsSpecialDay = false;
            }
        }
        else
        {
            // On a server error, IsSpecialDay keeps its earlier value.
            Debug.LogError("req zongzi config error, error code == " + errorCode);
        }
    }
    #endregion

    #region 请求收集排行榜的排名段位配置
    /// <summary>
    /// 请求收集排行榜的排名段位配置
    /// </summary>
    public void ReqDropRankAwardConfig()
    {
        Hashtable ht = new Hashtable();
        net.PostMessage(MSG_DROP_RANK_AWARD_RANGE, DropRankAwardConfigReturn, ht);
    }

    /// <summary>
    /// 收到获取收集奖励的回调
    /// </summary>
    /// <param name="ht"></param>
    private void DropRankAwardConfigReturn(Hashtable ht)
    {
        if (ht == null) return;

        int error_code = int.Parse(ht["error_code"].ToString());
        if (error_code == 0)
        {
            Hashtable dataTable = ht["data"] as Hashtable;
            ArrayList awardLst = (ArrayList)dataTable["prize"];
            string strtimestamp = dataTable["end_date"].ToString();

            uint serverTime = uint.Parse(ht["server_time"].ToString());
            uint nDelTime = uint.Parse(strtimestamp);
            // Once server_time reaches end_date, the cached award images are deleted and the
            // method returns before ClearRangeAwardData. Ranges loaded by an earlier reply
            // therefore stay in the manager.
            if (serverTime >= nDelTime)
            {
                Debug.LogError("delete ================= image");
                RankRangeAwardMgr.s_Instance.deleteLoaclImageCache();
                return;
            }

            int count = awardLst.Count;
            // The manager is cleared before ranges are added again, so entries from an earlier
            // reply do not pile up.
            RankRangeAwardMgr.s_Instance.ClearRangeAwardData();
            for (int idx = 0; idx < count; idx++)
            {
                Hashtable table = awardLst[idx] as Hashtable;
                // Entries without a range are skipped. An entry that has a range but no prize_info
                // is still added, without InitArray being called for it here.
                if (table.Contains("range") && null != table["range"])
                {
                    string item_range = table["range"].ToString();
                    ArrayList AwardArray = null;
                    RankRangeAwardData RangeAwardData = new RankRangeAwardData();
                    RangeAwardData.strRange = item_range;
                    if (table.Contains("prize_info") && null != table["prize_info"])
                    {
                        AwardArray = table["prize_info"] as ArrayList;
                        int awardCount = AwardArray.Count;
                        // InitArray sizes the arrays to awardCount before the loop writes them.
                        // The five arrays are filled in parallel, so index aw describes one prize
                        // in all of them.
                        RangeAwardData.InitArray(awardCount);

                        for (int aw = 0; aw < awardCount; aw++)
                        {
                            Hashtable table_item = AwardArray[aw] as Hashtable;

                            // A missing or null field falls back to an empty string or to 0.
                            string name = string.Empty;
                            if (table_item.ContainsKey("name") && null != table_item["name"])
                                name = table_item["name"].ToString();

                            int id = 0;
                            if (table_item.ContainsKey("id") && null != table_item["id"])
                                id = int.Parse(table_item["id"].ToString());

                            int num = 0;
                            if (table_item.ContainsKey("num") && null != table_item["num"])
                                num = int.Parse(table_item["num"].ToString());

                            string img_url = string.Empty;
                            if (table_item.ContainsKey("img") && null != table_item["img"])
                                img_url = table_item["img"].ToString();

                            int type = 0;
                            if (table_item.ContainsKey("type") && null != table_item["type"])
                                type = int.Parse(table_item["type"].ToString());

                            RangeAwardData.strNames[aw] = name;
                            RangeAwardData.nAwardPelrimex[aw] = id;
                            RangeAwardData.nNumber[aw] = num;
                            RangeAwardData.nTypes[aw] = type;
                            RangeAwardData.strImagURLs[aw] = img_url;
                        }
                    }
                    RankRangeAwardMgr.s_Instance.AddRangeAwardData(RangeAwardData);
                }
            }

            // timeStamp keeps the raw end_date text. Warmup runs only after every range has been
            // added.
            RankRangeAwardMgr.s_Instance.timeStamp = strtimestamp;
            RankRangeAwardMgr.s_Instance.Warmup();
        }
    }

    #endregion

    #region 请求玩家自己的排名

    /// <summary>
    /// 请求我的排名
    /// </summary>
    /// <param name="netcb"></param>
    /// <param name="localcb"></param>
    public void ReqMyEndlessRank(CBREQMYRANK netcb,CACULATELOCALRANK localcb)
    {
        Hashtable requestInfo = new Hashtable();

        // The callbacks are stored before posting because myRankReturn reads them when the reply
        // arrives.
        onReceiveMyNetworkRank = netcb;
        onLocalCacRank = localcb;
        net.PostMessage(MSG_TOP_ENDLESS_RANK, myRankReturn, requestInfo);
    }

    private void myRankReturn(Hashtable ht)
    {
        // The score is read before the null check so the local fallback can use it.
        // LevelResultUIMgr's result UI must therefore exist when any reply arrives.
        int score = LevelResultUIMgr.Instance.mLevelResultUI.toatalScore;
        if (ht == null)
        {
            if (onLocalCacRank != null)
            { 
                onLocalCacRank(score);
            }
            return;
        }
        int errorCode = int.Parse(ht["error_code"].ToString());
        // On a server error neither callback runs.
        if (errorCode != 0)
        {
            return;
        }
        Hashtable dataTable = (Hashtable)ht["data"];
        MyNetRank = int.Parse(dataTable["rank"].ToString());
        // For example, a rank of 12 calls netcb(12), while a rank of 0 or 51 calls localcb(score).
        // If netcb is null, the local callback is used.
        if (onReceiveMyNetworkRank != null && MyNetRank > 0 && MyNetRank <= 50)
        {
            onReceiveMyNetworkRank(MyNetRank);
        }
        else
        {
            if (onLocalCacRank != null)
            {
                onLocalCacRank(score);
            }
        }
    }

    #endregion

    #region 获取服务器返回的 分数排名 范围数据

    /// <summary>
    /// 请求分数排名奖励的区间信息
    /// </summary>
    public void ReqEndlessRankRangeConfig()
    {
        Hashtable ht = new Hashtable();
        net.PostMessage(MSG_ENDLESS_RANK_RANGE, endlessRankRangeReturn, ht);

    }

    /// <summary>
    ///   求分数排名奖励的区间信息
    /// </summary>
    /// <param name="ht"></param>
    private void endlessRankRangeReturn(Hashtable ht)
    {
        if (ht == null) { return; }
        int errorCode = int.Parse(ht["error_code"].ToString());
        if (errorCode != 0)
        {
            return;
        }

        // Only error_code is read from ht. The ranges themselves are parsed from the text in
        // DatacontrollerMgr.shareInstance().netJsonCache, and nothing is updated when that text is
        // empty.
        string cache = DatacontrollerMgr.shareInstance().netJsonCache;
        if (!string.IsNullOrEmpty(cache))
        {
            RankRangeData rank_range_Data = AnalyzeNetJsonData(cache);
            if (rank_range_Data == null)
                return;
            GameProfile.SharedInstance.Player.mGameLeveMgr.UpdateRankRangeData(rank_range_Data);
            // Once the rank ranges are stored, the first-request flag is cleared and the rank data
            // is serialized.
            GlobalConfig.g_First_Req_Rank_Range_Info = false;
            GameProfile.SharedInstance.SerializeGameLeveRank();
        }
    }
    /// <summary>
    /// 这是一个坑爹的部分，先获取 排行 到 分数 之间的排行区间 和 这些排行中的玩家人数
    /// </summary>
    /// <param name="origStr"></param>
    /// <returns></returns>
    public static RankRangeData AnalyzeNetJsonData(string origStr)
    {
        RankRangeData rankData = new RankRangeData();
        int lastStart = 0;
        int lastEnd = 0;
        string beStr = origStr;
        // Takes the text between the last '{' and the first '}', which requires that the first '}'
        // comes after the last '{'. For example, text ending in {"0-100":5,"101-200":3}} gives
        // "0-100":5,"101-200":3.
        lastStart = origStr.LastIndexOf('{');
        lastEnd = origStr.IndexOf('}');
        beStr = origStr.Substring(lastStart + 1, lastEnd - lastStart - 1);

        // Quotes become spaces and the text is split on commas. A piece such as " 0-100 :5" gives
        // start 0, end 100 and people count 5.
        string rep = beStr.Replace('"', ' ');
        string[] subStr = rep.Split(',');
        for (int i = 0; i < subStr.Length; i++)
        {
            // With its quotes replaced, an empty "interval":[] entry trims to exactly this text
            // and is skipped.
            if (subStr[i].Trim().Equals("interval :[]"))
                continue;
            string[] oneSort = subStr[i].Split(':');

            string[] rankRange = oneSort[0].Split('-');
            int nStart = int.Parse(rankRange[0].Trim());
            int nEnd = int.Parse(rankRange[1].Trim());
            int nPeopleCount = int.Parse(oneSort[1].Trim());
            // The three lists are appended in step, so index i in PeopleCount, StartScore and
            // EndScore describes one range.
            rankData.PeopleCount.Add(nPeopleCount);
            rankData.StartScore.Add(nStart);
            rankData.EndScore.Add(nEnd);
        }
        return rankData;
    }
    #endregion
    #region 拿到掉落配置数据

    /// <summary>
    /// 向服务器熬夜掉落的配置信息
    /// </summary>
    public void ReqDropServerConfig()
    {
        // Each drop-config request also refreshes the ZongZi config.
        ReqZongZiConfig();

        int plat_id = GlobalConfig.PlatformID;
        string channel_id = PlayerInfoDataMgr.g_ChannelId;

        Hashtable requestInfo = new Hashtable();
        requestInfo.Add("plat_id", plat_id);
        requestInfo.Add("channel_id", channel_id);
        net.PostMessage(MSG_GET_DROP_CONFIG, serverConfigReturn, requestInfo);
    }

    private void serverConfigReturn(Hashtable ht)
    {
        if (ht == null)
        {
            // With no reply, the drop settings are switched off and nothing is saved to the
            // profile.
            Debug.LogError("请联网获取掉落配置数据");
            ClearDropCache();
            return;
        }
        JSONReader reader = new JSONReader();
        // JSONReader maps the data table onto DropRankServerConfigData. A null result falls
        // through to the else branch, which uses the values saved earlier in GameProfile.
        dropServerConfig = reader.GetObjectFromHashtableWithType((Hashtable)ht["data"], typeof(DropRankServerConfigData)) as DropRankServerConfigData;

        uint server_time = uint.Parse(ht["server_time"].ToString());

        if (dropServerConfig != null)
        {
            // Each chained assignment sets both the static TrackPiece count and the profile copy
            // that is saved.
            GameProfile.SharedInstance.endless_max_drop = TrackPiece.ENDLESS_MAX_R_COUNT = dropServerConfig.endless_max_drop;
            GameProfile.SharedInstance.level_max_drop = TrackPiece.LEVEL_MAX_R_COUNT = dropServerConfig.level_max_drop;
            // A switch counts as on only when its value is exactly 1.
            TrackPiece.ENDLESS_SWITCH = dropServerConfig.endless_switch == 1;
            TrackPiece.LEVEL_SWITCH = dropServerConfig.level_switch == 1;
            GameProfile.SharedInstance.endless_switch = dropServerConfig.endless_switch;
            GameProfile.SharedInstance.level_switch = dropServerConfig.level_switch;

            // The rank button is enabled before the expiry check, and ClearDropCache disables it
            // again when the config has expired.
            WndCharacterSelectUIMgr.Instance.UpdateRankBtnState(true);

            // When the config has expired, the profile values are zeroed before Serialize. The
            // values the else branch later restores are then zero as well.
            if (server_time >= dropServerConfig.expire_date)
            {
                GameProfile.SharedInstance.endless_max_drop = 0;
                GameProfile.SharedInstance.level_max_drop = 0;
                GameProfile.SharedInstance.endless_switch = 0;
                GameProfile.SharedInstance.level_switch = 0;
                ClearDropCache();
            }

            GameProfile.SharedInstance.Serialize();
        }
        else
        {
            // Restores the TrackPiece settings from the values saved by an earlier successful
            // reply.
            TrackPiece.ENDLESS_MAX_R_COUNT = GameProfile.SharedInstance.endless_max_drop;
            TrackPiece.LEVEL_MAX_R_COUNT = GameProfile.SharedInstance.level_max_drop;
            TrackPiece.ENDLESS_SWITCH = GameProfile.SharedInstance.endless_switch == 1;
            TrackPiece.LEVEL_SWITCH = GameProfile.SharedInstance.level_switch == 1;
            WndCharacterSelectUIMgr.Instance.UpdateRankBtnState(false);
        }
    }

    /// <summary>
    /// 当配置信息过期的时候 清理掉本地过期的缓存信息
    /// </summary>
    private void ClearDropCache()
    {
        // Disables the rank button and zeroes every TrackPiece drop setting.
        WndCharacterSelectUIMgr.Instance.UpdateRankBtnState(false);
        TrackPiece.LEVEL_MAX_R_COUNT = 0;
        TrackPiece.ENDLESS_MAX_R_COUNT = 0;
        TrackPiece.ENDLESS_SWITCH = false;
        TrackPiece.LEVEL_SWITCH = false;
    }
    #endregion

    #region 请求排行榜的数据

    /// <summary>
    /// 获取分数排名
    /// </summary>
    /// <param name="cb"></param>
    public void ReqEndlessRank(CBENDLESSDATARETURN cb)
    {
        int plat_id = GlobalConfig.PlatformID;
        string uid = PlayerInfoDataMgr.g_Udid;
        string channel_id = PlayerInfoDataMgr.g_ChannelId;
        string player_name = PlayerInfoDataMgr.g_Player_name;
        Hashtable requestInfo = new Hashtable();
        requestInfo.Add("plat_id", plat_id);
        requestInfo.Add("channel_id", channel_id);
        requestInfo.Add("uid", uid);
        // A score of 0 is sent because this request only reads the board.
        requestInfo.Add("endlessScore", 0);
        requestInfo.Add("need_theme", 1);
        onReceiveEndlessRank = cb;
        // The wait dialog is shown only after the first rank request has succeeded, since
        // EndlessRankNetworkReturn clears that flag. ReqResult hides the dialog in every case.
        if (GlobalConfig.g_First_Req_Rank_Info == false)
            WaitForMessage();
        net.PostMessage(MSG_REQ_ENDLESS_RANK_DATA, EndlessRankNetworkReturn, requestInfo);
    }

    /// <summary>
    /// 更新分数排名数据
    /// </summary>
    /// <param name="highScore"></param>
    /// <param name="roleid"></param>
    /// <param name="details"></param>
    public void UpdateEndlessRankData(int highScore, string roleid, string details)
    {
        int plat_id = GlobalConfig.PlatformID;
        string channel_id = PlayerInfoDataMgr.g_ChannelId;
        string uid = PlayerInfoDataMgr.g_Udid;
        string player_name = PlayerInfoDataMgr.g_Player_name;
        Hashtable requestInfo = new Hashtable();
        requestInfo.Add("plat_id", plat_id);
        requestInfo.Add("channel_id", channel_id);
        requestInfo.Add("uid", uid);
        requestInfo.Add("endlessScore", highScore);
        requestInfo.Add("roleid", roleid);
        requestInfo.Add("name", player_name);
        requestInfo.Add("details", details);
        requestInfo.Add("theme_id", CharacterThemeData.Instance.currentThemeId);
        // updateDataReturn reports the reply under state 1.
        net.PostMessage(MSG_UPDATE_ENDLESS_RANK_DATA, updateEndlessDropReturn, requestInfo);
    }

    /// <summary>
    /// 获取掉落奖励排行
    /// </summary>
    public void ReqDropRank(CBENDLESSDATARETURN cb)
    {
        int plat_id = GlobalConfig.PlatformID;
        string uid = PlayerInfoDataMgr.g_Udid;
        string channel_id = PlayerInfoDataMgr.g_ChannelId;
        Hashtable requestInfo = new Hashtable();
        requestInfo.Add("plat_id", plat_id);
        requestInfo.Add("channel_id", channel_id);
        requestInfo.Add("uid", uid);
        requestInfo.Add("need_theme", 1);
        onReceiveDropRank = cb;
        // The drop board always shows the wait dialog, and ReqResult hides it again.
        WaitForMessage();
        net.PostMessage(MSG_REQ_DROP_RANK_DATA, DropRankNetworkReturn,requestInfo);
    }

    /// <summary>
    /// 更新掉落奖励排行数据
    /// </summary>
    public void UpdateDropRankData()
    {
        int plat_id = GlobalConfig.PlatformID;
        string channel_id = PlayerInfoDataMgr.g_ChannelId;
        string uid = PlayerInfoDataMgr.g_Udid;
        // Uses EndlessHighestCharId, which EndlessRankNetworkReturn updates from the server's
        // roleid.
        string roleid = GameProfile.SharedInstance.EndlessHighestCharId.ToString();
        string player_name = PlayerInfoDataMgr.g_Player_name;
        Hashtable requestInfo = new Hashtable();
        requestInfo.Add("plat_id", plat_id);
        requestInfo.Add("channel_id", channel_id);
        requestInfo.Add("uid", uid);
        requestInfo.Add("drops", GamePlayer.SharedInstance.RDropCount);
        requestInfo.Add("roleid", roleid);
        requestInfo.Add("name", player_name);
        requestInfo.Add("theme_id", CharacterThemeData.Instance.currentThemeId);
        requestInfo.Add("roundID", GameController.SharedInstance.CurrentRoundID);
        requestInfo.Add("dropRate ", 1);
        // The number of seconds from 1970-01-01 to DateTime.Now, the local clock, truncated to
        // int.
        int randNum = (int)(DateTime.Now.Subtract(new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        requestInfo.Add("randID", randNum);
        // totalRunTackPiece is sent only for non-PVP endless runs (EndlessRCount) or Fuben runs
        // (LevelRCount). Other modes omit the key.
        if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless
            && !GamePlayer.SharedInstance.mIsPVP)
        {
            requestInfo.Add("totalRunTackPiece", GamePlayer.SharedInstance.EndlessRCount);
        }
        else if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Fuben)
        {
            requestInfo.Add("totalRunTackPiece", GamePlayer.SharedInstance.LevelRCount);
        }
        net.PostMessage(MSG_UPDATE_DROP_RANK_DATA, updateDropRankReturn, requestInfo);
    }

    /// <summary>
    /// 得到分数排名以后的回调
    /// </summary>
    /// <param name="ht"></param>
    private void EndlessRankNetworkReturn(Hashtable ht)
    {
        // On failure, MyRankData is cleared only when a callback is registered, the callback
        // receives null, and rankDataList is left untouched.
        if (!ReqResult(ht))
        {
            if (onReceiveEndlessRank != null)
            {
                this.MyRankData = null;
                onReceiveEndlessRank(null);
            }
            return;
        }
        bIsClickOpenRankUI = false;

        JSONReader reader = new JSONReader();
        Hashtable dataTable = (Hashtable)ht["data"];
        ArrayList dataArray = null;
        // An empty "list" value means there are no entries.
        if (dataTable.ContainsKey("list") && dataTable["list"].ToString() != string.Empty)
        {
            dataArray = reader.GetArrayFromRawArrayWithType((ArrayList)dataTable["list"], typeof(EndlessRankData));
        }

        // The same list instance is cleared and refilled, so callers holding the earlier reference
        // see the new contents.
        if (rankDataList == null)
        {
            rankDataList = new List<EndlessRankData>();
        }
        else
        {
            rankDataList.Clear();
        }
        if (dataArray != null)
        {
            foreach (var each in dataArray)
            {
                // Items that do not map to EndlessRankData are dropped.
                EndlessRankData rankD = each as EndlessRankData;
                if (rankD != null)
                    rankDataList.Add(rankD);
            }
        }
        MyRankData = null;
        if (dataTable.ContainsKey("user") && dataTable["user"].ToString() != string.Empty)
        {
            MyRankData = reader.GetObjectFromHashtableWithType((Hashtable)dataTable["user"], typeof(EndlessRankData)) as EndlessRankData;
        }
        // Both flush and server_time must be present in a successful reply.
        refreshTime = uint.Parse(dataTable["flush"].ToString());
        serverTime = uint.Parse(ht["server_time"].ToString());
        // A rank of 0 does not overwrite the saved MyEndlessRank.
        if (MyRankData != null && MyRankData.rank != 0)
        {
            GameProfile.SharedInstance.MyEndlessRank = MyRankData.rank;
        }
        // A null or "0" roleid leaves the saved EndlessHighestCharId unchanged.
        if (MyRankData != null && MyRankData.roleid != null && MyRankData.roleid != "0")
        {
            GameProfile.SharedInstance.EndlessHighestCharId = int.Parse(MyRankData.roleid);
        }
        // Clearing this flag makes later ReqEndlessRank calls show the wait dialog.
        GlobalConfig.g_First_Req_Rank_Info = false;

        if (onReceiveEndlessRank != null)
        {
            onReceiveEndlessRank(rankDataList);
        }
        // The character select UI is refreshed after the caller's callback runs, and then the
        // profile is saved.
        WndCharacterSelectUIMgr.Instance.UpdateEndlessRankUI(null);
        GameProfile.SharedInstance.Serialize();
    }

    /// <summary>
    /// 得到掉落排行接受到的消息
    /// </summary>
    /// <param name="ht"></param>
    private void DropRankNetworkReturn(Hashtable ht)
    {
        if (!ReqResult(ht))
        {
            if (onReceiveDropRank != null)
            {
                this.MyDropRankData = null;
                onReceiveDropRank(null);
            }
            return;
        }
        bIsClickOpenRankUI = false;
        JSONReader reader = new JSONReader();
        Hashtable dataTable = (Hashtable)ht["data"];
        ArrayList dataArray = null;
        // Unlike the endless board, drop entries are parsed field by field below. Each entry must
        // have drops, name, rank, roleid and themeid.
        if (dataTable.ContainsKey("list") && dataTable["list"].ToString() != string.Empty)
        {
            dataArray = dataTable["list"] as ArrayList;

        }

        if (this.dropRankDataList == null)
        {
            this.dropRankDataList = new List<EndlessRankData>();
        }
        else
        {
            this.dropRankDataList.Clear();
        }
        if (dataArray != null)
        {
            foreach (var each in dataArray)
            {
                EndlessRankData es_data = new EndlessRankData();

                Hashtable ht_temp = each as Hashtable;
                if (ht_temp != null)
                {
                    es_data.drops = int.Parse(ht_temp["drops"].ToString());
                    es_data.name = ht_temp["name"].ToString();
                    es_data.rank = int.Parse(ht_temp["rank"].ToString());
                    es_data.roleid = ht_temp["roleid"].ToString();
                    es_data.themeid = int.Parse(ht_temp["themeid"].ToString());
                    dropRankDataList.Add(es_data);
                }
            }
        }
        this.MyDropRankData = null;
        if (dataTable.ContainsKey("user") && dataTable["user"].ToString() != string.Empty)
        {
            MyDropRankData = reader.GetObjectFromHashtableWithType((Hashtable)dataTable["user"], typeof(EndlessRankData)) as EndlessRankData;
        }
        if (onReceiveDropRank != null)
        {
            onReceiveDropRank(dropRankDataList);
        }
        GameProfile.SharedInstance.Serialize();
    }

    /// <summary>
    /// 更新分数奖励排名数据的回调
    /// </summary>
    /// <param name="ht"></param>
    private void updateEndlessDropReturn(Hashtable ht)
    {
        updateDataReturn(ht, 1);
    }

    /// <summary>
    /// 更新掉落排名数据的回调
    /// </summary>
    /// <param name="ht"></param>
    private void updateDropRankReturn(Hashtable ht)
    {
        // Reports the reply under state 2.
        updateDataReturn(ht, 2);
    }


    /// <summary>
    /// 更新奖励排名和收集排名的回调
    /// </summary>
    /// <param name="ht"></param>
    /// <param name="state"></param>
    private void updateDataReturn(Hashtable ht, int state)
    {
        // state only selects the label used in log text. Any other value leaves the label empty.
        string stateStr = string.Empty;
        switch (state)
        {
            case 1: stateStr = "无尽最高分排行";
                break;
            case 2: stateStr = "掉落排行";
                break;
            default:
                break;
        }

        if (ht == null)
        {
            Debug.LogError("上传" + stateStr + "失败，未连接网络！");
            return;
        }

        // Error 0 is silent, 20015 shows a dialog saying this round's score is invalid, and any
        // other code is only logged.
        int errorCode = int.Parse(ht["error_code"].ToString());
        if (errorCode == 0)
        {
        }
        else if (errorCode == 20015)
        {
            CommonDialogMgr.Instance.OkUI("您的数据异常，本局得分无效！",0);
        }
        else
        {
            Debug.LogError("上传" + stateStr + "数据失败，error code == " + errorCode);
        }
    }

    #endregion

    #region 和上述方法相关的过渡方法
    /// <summary>
    /// Paired with MessageDone, which ReqResult calls at the start of each ranking reply.
    /// </summary>
    private void WaitForMessage()
    {
        CommonDialogMgr.Instance.WaitUI(true);
    }

    private void MessageDone()
    {
        CommonDialogMgr.Instance.WaitUI(false);
    }
    /// <summary>
    /// Hides the wait dialog first, then returns true for error code 0 or 500. Any other code shows
    /// an error dialog whatever the value of bIsClickOpenRankUI.
    /// </summary>
    private bool ReqResult(Hashtable ht)
    {
        MessageDone();
        if (ht == null)
        {
            if (bIsClickOpenRankUI)
            {
                CommonDialogMgr.Instance.OkUI("网络异常，请稍后重试！",0);
            }
            bIsClickOpenRankUI = false;
            return false;
        }

        int errorCode = int.Parse(ht["error_code"].ToString());
        if (errorCode == 0)
        {
            return true;
        }
        else if (errorCode == 500)
        {
            return true;
        }
        CommonDialogMgr.Instance.OkUI("网络异常，请稍后重试！",0);
        Debug.LogError("erorr at rankSystem with error code is " + ht["error_code"]);
        return false;
    }
    #endregion
}
