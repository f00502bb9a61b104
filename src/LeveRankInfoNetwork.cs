/*
 * Both requests post through one RealNetwork for GlobalConfig.SERVER_URL, and both replies go to
 * rankRangeReturn. It parses the interval and replaces the stored rank ranges of the level the
 * request was sent for. The level id is captured when the request is made, so changing LevelToPlay
 * before the reply does not send the data elsewhere. Only ReqLevelRankRange passes a callback; an
 * error reply, or one without interval, leaves the stored data unchanged and calls nothing.
 */
using System.Collections;

/// <summary>
/// Sends a finished level's result to the rank server and asks for a level's rank ranges. Both
/// replies carry data.interval {"start-end": players}, kept as the level's LevelRankRangeData.
/// </summary>
public class LeveRankInfoNetwork : ISingleton<LeveRankInfoNetwork>
{
    public const string MSG_UPDATE_LEVEL_SCORE = "level/updateLevelScore";
    public const string MSG_LEVEL_SCORE_RANGE = "level/levelScoreInterval";

    public delegate void CBRANKRANGERETURN();

    private IMyNetwork net = new RealNetwork(GlobalConfig.SERVER_URL);

    public void UpdateLevelRankData(int nScore)
    {
        int nLevelId = GameLevelMgr.SharedInstance.LevelToPlay;
        Hashtable requestInfo = new Hashtable();
        requestInfo.Add("uid", PlayerInfoDataMgr.g_Udid);
        requestInfo.Add("name", PlayerInfoDataMgr.g_Player_name);
        requestInfo.Add("level_id", nLevelId);
        requestInfo.Add("score", nScore);
        net.PostMessage(MSG_UPDATE_LEVEL_SCORE, delegate(Hashtable ht) { rankRangeReturn(nLevelId, ht, null); }, requestInfo);
    }

    public void ReqLevelRankRange(int nLevelId, CBRANKRANGERETURN callback)
    {
        Hashtable requestInfo = new Hashtable();
        requestInfo.Add("level_id", nLevelId);
        net.PostMessage(MSG_LEVEL_SCORE_RANGE, delegate(Hashtable ht) { rankRangeReturn(nLevelId, ht, callback); }, requestInfo);
    }

    private void rankRangeReturn(int nLevelId, Hashtable ht, CBRANKRANGERETURN callback)
    {
        if (ht == null || JSONTools.ReadInt(ht["error_code"]) != 0)
        {
            return;
        }
        Hashtable data = ht["data"] as Hashtable;
        Hashtable interval = data == null ? null : data["interval"] as Hashtable;
        if (interval == null)
        {
            return;
        }
        LevelRankRangeData rankData = new LevelRankRangeData();
        // The three lists stay index-aligned, but their order follows the Hashtable's enumeration,
        // not score order.
        foreach (DictionaryEntry entry in interval)
        {
            // A key "100-200" gives start 100 and end 200; a key without '-' or with non-digits
            // throws here.
            string[] range = entry.Key.ToString().Split('-');
            rankData.StartScore.Add(int.Parse(range[0]));
            rankData.EndScore.Add(int.Parse(range[1]));
            rankData.PeopleCount.Add(JSONTools.ReadInt(entry.Value));
        }
        GameProfile.SharedInstance.Player.mGameLeveMgr.mDicLevelRankRangeData[nLevelId] = rankData;
        if (callback != null)
        {
            callback();
        }
    }
}
