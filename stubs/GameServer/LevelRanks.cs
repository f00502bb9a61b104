// Stand-in for the game server's level ranks (see Program.cs): each level keeps every uid's best
// score as posted; the reply tells how many players' best scores fall in each score range of the
// data file ("level/levelScoreInterval").
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LitJson;

public class LevelRanks
{
    readonly JsonData mRanges;
    readonly Dictionary<string, Dictionary<string, int>> mScores = new Dictionary<string, Dictionary<string, int>>();

    public LevelRanks(JsonData ranges)
    {
        mRanges = ranges;
    }

    Dictionary<string, int> Level(Dictionary<string, string> fields)
    {
        string levelId;
        fields.TryGetValue("level_id", out levelId);
        Dictionary<string, int> scores;
        if (!mScores.TryGetValue(levelId ?? string.Empty, out scores))
        {
            scores = new Dictionary<string, int>();
            mScores[levelId ?? string.Empty] = scores;
        }
        return scores;
    }

    // "level/updateLevelScore": keeps the uid's best score of the level; answers the ranges.
    public JsonData UpdateScore(Dictionary<string, string> fields)
    {
        Dictionary<string, int> scores = Level(fields);
        string uid;
        string text;
        fields.TryGetValue("uid", out uid);
        fields.TryGetValue("score", out text);
        int score;
        int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out score);
        int best;
        if (!scores.TryGetValue(uid ?? string.Empty, out best) || score > best)
        {
            scores[uid ?? string.Empty] = score;
        }
        return Interval(scores);
    }

    // "level/levelScoreInterval": data.interval {"start-end": players whose best score is in [start, end)}.
    public JsonData ScoreInterval(Dictionary<string, string> fields)
    {
        return Interval(Level(fields));
    }

    JsonData Interval(Dictionary<string, int> scores)
    {
        JsonData interval = new JsonData();
        interval.SetJsonType(JsonType.Object);
        for (int i = 0; i < mRanges.Count; i++)
        {
            string range = (string)mRanges[i];
            string[] bounds = range.Split('-');
            int start = int.Parse(bounds[0], CultureInfo.InvariantCulture);
            int end = int.Parse(bounds[1], CultureInfo.InvariantCulture);
            interval[range] = scores.Values.Count(s => s >= start && s < end);
        }
        JsonData data = new JsonData();
        data["interval"] = interval;
        return data;
    }
}
