// Stand-in for the game server's boss mode (see Program.cs): each uid has the day's tries of the data
// file ("boss": daily_tries), takes one on each entry while any is left, buys one more at the data
// file's cost, and moves on to the next boss level of the data file after each win.
using System;
using System.Collections.Generic;
using LitJson;

public class BossPlays
{
    class Player
    {
        public string day;
        public int residue;
        public int level;
        public int wins;
    }

    readonly JsonData mBoss;
    readonly Dictionary<string, Player> mPlayers = new Dictionary<string, Player>();

    public BossPlays(JsonData boss)
    {
        mBoss = boss;
    }

    Player Get(Dictionary<string, string> fields)
    {
        string uid;
        fields.TryGetValue("uid", out uid);
        uid = uid ?? string.Empty;
        Player player;
        if (!mPlayers.TryGetValue(uid, out player))
        {
            player = new Player();
            mPlayers[uid] = player;
        }
        string today = DateTime.UtcNow.ToString("yyyy-MM-dd");
        if (player.day != today)
        {
            player.day = today;
            player.residue = (int)mBoss["daily_tries"];
        }
        return player;
    }

    JsonData Residue(Player player)
    {
        JsonData data = new JsonData();
        data["residue_num"] = player.residue;
        return data;
    }

    public JsonData Answer(string path, Dictionary<string, string> fields)
    {
        Player player = Get(fields);
        JsonData data;
        switch (path)
        {
            case "boss/bossConfig":
                JsonData level = mBoss["levels"][player.level];
                data = Residue(player);
                data["level_id"] = level["level_id"];
                data["level_info"] = level["level_info"];
                return data;
            case "boss/playTimeCost":
                data = new JsonData();
                data["cost_type"] = mBoss["cost_type"];
                data["cost_count"] = mBoss["cost_count"];
                return data;
            case "boss/buyPlayTime":
                player.residue++;
                return Residue(player);
            case "boss/enterBoss":
                // Answers the tries held when asking; one of them is taken for this entry.
                data = Residue(player);
                player.residue = Math.Max(0, player.residue - 1);
                return data;
            default:
                // "boss/bossEnd": a win moves the player to the next level, the last one stays.
                string result;
                fields.TryGetValue("result", out result);
                if (result == "1")
                {
                    player.wins++;
                    player.level = Math.Min(player.level + 1, mBoss["levels"].Count - 1);
                }
                data = Residue(player);
                data["wins"] = player.wins;
                return data;
        }
    }
}
