// Stand-in for the game server's lucky draw (see Program.cs), not the real server. The lottery table
// is the "lottery/baseData" entry of the data file: each row has a weight; a draw picks rows of the
// paid tab by weight with the server's own random numbers. Wins are kept in memory while the server
// runs: the marquee shows the latest, physical prizes (type 6) are listed per uid, limited
// characters (type 4) are handed back by activity/getLimitRole. The pictures of physical prizes are
// served at ImageUrl + award id + ".png": a blank placeholder image.
using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;

public class LotteryServer
{
    class Win
    {
        public string uid;
        public string nickname;
        public JsonData row;
        public long time;
    }

    public static string ImageUrl = string.Empty;

    // A 1x1 transparent PNG.
    public static readonly byte[] BlankPng = Convert.FromBase64String(
        "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

    readonly JsonData mTable;
    readonly Random mRandom = new Random();
    readonly List<Win> mWins = new List<Win>();

    public LotteryServer(JsonData table)
    {
        mTable = table;
    }

    // The data file's rows with the picture address of each physical prize.
    public JsonData BaseData()
    {
        JsonData lottery = mTable["lottery"];
        for (int i = 0; i < lottery.Count; i++)
        {
            if (Int(lottery[i], "type") == 6)
            {
                lottery[i]["img"] = ImageUrl + Int(lottery[i], "award_id") + ".png";
            }
        }
        return mTable;
    }

    static int Int(JsonData row, string key)
    {
        return row.ContainsKey(key) ? (int)row[key] : 0;
    }

    // fields: uid, nickname, role_ids (owned characters, joined by ","), times, cost_by. A row is
    // drawn in the tabs its cost_by lists; a limited character the player already owns is not.
    // data: the drawn row ids.
    public JsonData Draw(Dictionary<string, string> fields, long now)
    {
        string costBy = fields.ContainsKey("cost_by") ? fields["cost_by"] : string.Empty;
        List<string> owned = new List<string>((fields.ContainsKey("role_ids") ? fields["role_ids"] : string.Empty).Split(','));
        List<JsonData> rows = new List<JsonData>();
        int total = 0;
        JsonData lottery = mTable["lottery"];
        for (int i = 0; i < lottery.Count; i++)
        {
            JsonData row = lottery[i];
            bool ownedRole = Int(row, "type") == 4 && owned.Contains(Int(row, "role_id").ToString(CultureInfo.InvariantCulture));
            if (costBy.Length == 1 && ((string)row["cost_by"]).Contains(costBy) && Int(row, "weight") > 0 && !ownedRole)
            {
                rows.Add(row);
                total += Int(row, "weight");
            }
        }
        int times;
        int.TryParse(fields.ContainsKey("times") ? fields["times"] : "0", out times);
        if (rows.Count == 0 || times <= 0)
        {
            return null;
        }
        JsonData ids = new JsonData();
        ids.SetJsonType(JsonType.Array);
        for (int n = 0; n < times; n++)
        {
            int pick = mRandom.Next(total);
            JsonData row = rows[rows.Count - 1];
            foreach (JsonData candidate in rows)
            {
                pick -= Int(candidate, "weight");
                if (pick < 0)
                {
                    row = candidate;
                    break;
                }
            }
            ids.Add(Int(row, "id"));
            mWins.Add(new Win { uid = fields.ContainsKey("uid") ? fields["uid"] : string.Empty,
                nickname = fields.ContainsKey("nickname") ? fields["nickname"] : string.Empty, row = row, time = now });
        }
        return ids;
    }

    // data: the latest wins, newest first, [{award_id (the drawn row id), nickname}].
    public JsonData Marquee()
    {
        JsonData list = new JsonData();
        list.SetJsonType(JsonType.Array);
        for (int i = mWins.Count - 1; i >= 0 && list.Count < 10; i--)
        {
            JsonData item = new JsonData();
            item["award_id"] = Int(mWins[i].row, "id");
            item["nickname"] = mWins[i].nickname.Length > 0 ? mWins[i].nickname : "玩家";
            list.Add(item);
        }
        return list;
    }

    // data: the uid's physical prizes [{award_id, award_name, time}].
    public JsonData EntityAwards(string uid)
    {
        JsonData list = new JsonData();
        list.SetJsonType(JsonType.Array);
        foreach (Win win in mWins)
        {
            if (win.uid == uid && Int(win.row, "type") == 6)
            {
                JsonData item = new JsonData();
                item["award_id"] = Int(win.row, "award_id");
                item["award_name"] = (string)win.row["lotter_name"];
                item["time"] = win.time;
                list.Add(item);
            }
        }
        return list;
    }

    // The uid's limited characters won in the draw, as activity/getLimitRole lists them:
    // {id (the limited character prop), limit_time, got_time}.
    public void AddLimitRoles(string uid, JsonData list)
    {
        foreach (Win win in mWins)
        {
            if (win.uid == uid && Int(win.row, "type") == 4)
            {
                JsonData item = new JsonData();
                item["id"] = Int(win.row, "award_id");
                item["limit_time"] = Int(win.row, "limit_time");
                item["got_time"] = win.time;
                list.Add(item);
            }
        }
    }
}
