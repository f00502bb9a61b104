// Stand-in for the game's server (see Program.cs): computes the answer of one request. The replies
// are {"error_code", "server_time", "data"} (error_code 0 = success, server_time in Unix seconds).
// Config paths answer their entry of the data file; the rank, backup and gift paths answer from what
// clients posted, kept in memory while the server runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LitJson;

public class GameServer
{
    class RankEntry
    {
        public string uid;
        public int score;
        public int drops;
        public string name;
        public string roleid;
        public int themeid;
        public long order;
    }

    readonly JsonData mData;
    readonly SettingsServer mSettings = new SettingsServer();
    readonly ShopServer mShop = new ShopServer();
    readonly Dictionary<string, RankEntry> mEndlessScores = new Dictionary<string, RankEntry>();
    readonly Dictionary<string, RankEntry> mDrops = new Dictionary<string, RankEntry>();
    readonly Dictionary<string, Dictionary<int, int>> mRoleLevels = new Dictionary<string, Dictionary<int, int>>();
    readonly Dictionary<string, List<int>> mGifts = new Dictionary<string, List<int>>();
    readonly LevelRanks mLevelRanks;
    readonly BossPlays mBossPlays;
    string mLastEndlessUid;
    long mPostCount;
    readonly LotteryServer mLottery;

    public GameServer(JsonData data)
    {
        mData = data;
        mLottery = new LotteryServer(data["lottery/baseData"]);
        mLevelRanks = new LevelRanks(data["level/levelScoreInterval"]);
        mBossPlays = new BossPlays(data["boss"]);
    }

    public string Answer(string path, Dictionary<string, string> fields)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        mPostCount++;
        JsonData data;
        switch (path)
        {
            case "user/getUid": data = SettingsServer.Uid(fields); break;
            case "common/cdkey":
                int errorCode;
                data = mSettings.RedeemKey(mData["common/cdkey"], fields, out errorCode);
                return Reply(errorCode, now, data);
            case "common/userMessage": data = mSettings.UserMessage(fields); break;
            case "user/updateEndlessScore": data = UpdateEndlessScore(fields); break;
            case "user/endlessRankByScore": data = EndlessRank(fields); break;
            case "score/topUserRank": data = TopUserRank(fields); break;
            case "score/endlessScoreInterval": data = ScoreInterval(); break;
            case "user/updateRankDrop": data = UpdateDrop(fields); break;
            case "user/rankByDrop": data = DropRank(fields); break;
            case "common/roleChange": data = RoleChange(fields); break;
            case "common/roleInfo": data = RoleInfo(fields); break;
            case "activity/giveGifts": data = GiveGift(fields); break;
            case "activity/firstBuyGifts": data = mShop.FirstBuyGifts(mData["activity/firstBuyGifts"], fields); break;
            case "activity/firstBuyGiftBought": data = mShop.FirstBuyGiftBought(fields); break;
            case "activity/getLimitRole": data = LimitRoles(fields); break;
            case "lottery/baseData": data = mLottery.BaseData(); break;
            case "lottery/draw":
                data = mLottery.Draw(fields, now);
                if (data == null)
                {
                    return Reply(1, now, null);
                }
                break;
            case "lottery/marquee": data = mLottery.Marquee(); break;
            case "lottery/entityAward": data = mLottery.EntityAwards(Field(fields, "uid")); break;
            case "level/updateLevelScore": data = mLevelRanks.UpdateScore(fields); break;
            case "level/levelScoreInterval": data = mLevelRanks.ScoreInterval(fields); break;
            case "boss/bossConfig":
            case "boss/playTimeCost":
            case "boss/buyPlayTime":
            case "boss/enterBoss":
            case "boss/bossEnd": data = mBossPlays.Answer(path, fields); break;
            default:
                if (!mData.ContainsKey(path))
                {
                    return Reply(404, now, null);
                }
                data = mData[path];
                break;
        }
        if (path == "activity/getLimitRole")
        {
            data = Running(data, now);
        }
        return Reply(0, now, data);
    }

    // The limited characters [{id, limit_time, got_time}] still running: got_time + limit_time
    // seconds after now.
    static JsonData Running(JsonData roles, long now)
    {
        JsonData running = new JsonData();
        running.SetJsonType(JsonType.Array);
        foreach (JsonData role in roles)
        {
            if (long.Parse(role["got_time"].ToString()) + long.Parse(role["limit_time"].ToString()) > now)
            {
                running.Add(role);
            }
        }
        return running;
    }

    // error_code and server_time come before data: score/endlessScoreInterval is read from the raw
    // text between the last '{' and the first '}', which must be the innermost object of data.
    static string Reply(int errorCode, long now, JsonData data)
    {
        JsonData reply = new JsonData();
        reply["error_code"] = errorCode;
        reply["server_time"] = now;
        reply["data"] = data;
        return reply.ToJson();
    }

    static string Field(Dictionary<string, string> fields, string key)
    {
        string value;
        return fields.TryGetValue(key, out value) ? value : string.Empty;
    }

    static int IntField(Dictionary<string, string> fields, string key)
    {
        int value;
        int.TryParse(Field(fields, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        return value;
    }

    RankEntry Entry(Dictionary<string, RankEntry> table, string uid)
    {
        RankEntry entry;
        if (!table.TryGetValue(uid, out entry))
        {
            entry = new RankEntry { uid = uid, name = string.Empty, roleid = "0" };
            table[uid] = entry;
        }
        return entry;
    }

    // Each uid keeps its best endless score, with the name, character and theme it was made with.
    JsonData UpdateEndlessScore(Dictionary<string, string> fields)
    {
        string uid = Field(fields, "uid");
        int score = IntField(fields, "endlessScore");
        bool known = mEndlessScores.ContainsKey(uid);
        RankEntry entry = Entry(mEndlessScores, uid);
        if (!known || score > entry.score)
        {
            entry.score = score;
            entry.name = Field(fields, "name");
            entry.roleid = Field(fields, "roleid");
            entry.themeid = IntField(fields, "theme_id");
            entry.order = mPostCount;
        }
        mLastEndlessUid = uid;
        JsonData data = new JsonData();
        data["rank"] = RankOf(SortedByScore(), uid);
        return data;
    }

    List<RankEntry> SortedByScore()
    {
        return mEndlessScores.Values.OrderByDescending(e => e.score).ThenBy(e => e.order).ToList();
    }

    List<RankEntry> SortedByDrops()
    {
        return mDrops.Values.OrderByDescending(e => e.drops).ThenBy(e => e.order).ToList();
    }

    static int RankOf(List<RankEntry> sorted, string uid)
    {
        int index = sorted.FindIndex(e => e.uid == uid);
        return index + 1;
    }

    static JsonData Row(RankEntry entry, int rank)
    {
        JsonData row = new JsonData();
        row["rank"] = rank;
        row["score"] = entry.score;
        row["drops"] = entry.drops;
        row["name"] = entry.name;
        row["roleid"] = entry.roleid;
        row["themeid"] = entry.themeid;
        return row;
    }

    // data.list: the top rows (listSize of the data file); data.user: the poster's row, left out when
    // the uid has posted nothing; data.flush: when the list was made (it is made on every request).
    JsonData RankList(List<RankEntry> sorted, string uid, string path)
    {
        int size = (int)mData[path]["listSize"];
        JsonData list = new JsonData();
        list.SetJsonType(JsonType.Array);
        for (int i = 0; i < sorted.Count && i < size; i++)
        {
            list.Add(Row(sorted[i], i + 1));
        }
        JsonData data = new JsonData();
        data["list"] = list;
        int rank = RankOf(sorted, uid);
        if (rank > 0)
        {
            data["user"] = Row(sorted[rank - 1], rank);
        }
        data["flush"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        return data;
    }

    JsonData EndlessRank(Dictionary<string, string> fields)
    {
        return RankList(SortedByScore(), Field(fields, "uid"), "user/endlessRankByScore");
    }

    // The request carries no uid: the game asks right after uploading its score, so the rank is
    // that of the latest score upload (0 when nobody has posted one).
    JsonData TopUserRank(Dictionary<string, string> fields)
    {
        string uid = fields.ContainsKey("uid") ? fields["uid"] : mLastEndlessUid;
        JsonData data = new JsonData();
        data["rank"] = uid == null ? 0 : RankOf(SortedByScore(), uid);
        return data;
    }

    // data.interval: {"start-end": players whose best score is in [start, end)} for the score ranges
    // of the data file; [] when the data file has no range.
    JsonData ScoreInterval()
    {
        JsonData ranges = mData["score/endlessScoreInterval"];
        JsonData interval = new JsonData();
        if (ranges.Count == 0)
        {
            interval.SetJsonType(JsonType.Array);
        }
        for (int i = 0; i < ranges.Count; i++)
        {
            string range = (string)ranges[i];
            string[] bounds = range.Split('-');
            int start = int.Parse(bounds[0], CultureInfo.InvariantCulture);
            int end = int.Parse(bounds[1], CultureInfo.InvariantCulture);
            interval[range] = mEndlessScores.Values.Count(e => e.score >= start && e.score < end);
        }
        JsonData data = new JsonData();
        data["interval"] = interval;
        return data;
    }

    // Drops add up per uid over the rounds posted.
    JsonData UpdateDrop(Dictionary<string, string> fields)
    {
        string uid = Field(fields, "uid");
        RankEntry entry = Entry(mDrops, uid);
        entry.drops += IntField(fields, "drops");
        entry.name = Field(fields, "name");
        entry.roleid = Field(fields, "roleid");
        entry.themeid = IntField(fields, "theme_id");
        entry.order = mPostCount;
        JsonData data = new JsonData();
        data["rank"] = RankOf(SortedByDrops(), uid);
        return data;
    }

    JsonData DropRank(Dictionary<string, string> fields)
    {
        return RankList(SortedByDrops(), Field(fields, "uid"), "user/rankByDrop");
    }

    // The backup requests carry no uid; a posted uid keeps its own backup, the others share one.
    Dictionary<int, int> RoleLevels(Dictionary<string, string> fields)
    {
        string uid = Field(fields, "uid");
        Dictionary<int, int> levels;
        if (!mRoleLevels.TryGetValue(uid, out levels))
        {
            levels = new Dictionary<int, int>();
            mRoleLevels[uid] = levels;
        }
        return levels;
    }

    // A character's backup level only rises: a start on a new device posts its level 1 characters.
    JsonData RoleChange(Dictionary<string, string> fields)
    {
        Dictionary<int, int> levels = RoleLevels(fields);
        int roleId = IntField(fields, "role_id");
        int level;
        levels.TryGetValue(roleId, out level);
        levels[roleId] = Math.Max(level, IntField(fields, "role_level"));
        return null;
    }

    // data.user_role_log: [{role_id, role_level}], the highest level posted for each character.
    JsonData RoleInfo(Dictionary<string, string> fields)
    {
        JsonData log = new JsonData();
        log.SetJsonType(JsonType.Array);
        foreach (KeyValuePair<int, int> pair in RoleLevels(fields))
        {
            JsonData row = new JsonData();
            row["role_id"] = pair.Key;
            row["role_level"] = pair.Value;
            log.Add(row);
        }
        JsonData data = new JsonData();
        data["user_role_log"] = log;
        return data;
    }

    // Records the prize given to the uid; data is the uid's prizes so far.
    JsonData GiveGift(Dictionary<string, string> fields)
    {
        string uid = Field(fields, "uid");
        List<int> gifts;
        if (!mGifts.TryGetValue(uid, out gifts))
        {
            gifts = new List<int>();
            mGifts[uid] = gifts;
        }
        gifts.Add(IntField(fields, "prize_id"));
        JsonData data = new JsonData();
        data.SetJsonType(JsonType.Array);
        foreach (int id in gifts)
        {
            data.Add(id);
        }
        return data;
    }

    // data: the uid's limited characters [{id, limit_time, got_time}] from the data file and from
    // the lucky draw; [] for a uid that has none.
    JsonData LimitRoles(Dictionary<string, string> fields)
    {
        JsonData byUid = mData["activity/getLimitRole"];
        string uid = Field(fields, "uid");
        JsonData roles = new JsonData();
        roles.SetJsonType(JsonType.Array);
        for (int i = 0; byUid.ContainsKey(uid) && i < byUid[uid].Count; i++)
        {
            roles.Add(byUid[uid][i]);
        }
        mLottery.AddLimitRoles(uid, roles);
        return roles;
    }
}
