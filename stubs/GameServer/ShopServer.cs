// Part of the game server stand-in (see Program.cs): the shop's first-buy gifts. Which gifts each
// uid has bought is kept in memory while the server runs.
using System.Collections.Generic;
using System.Globalization;
using LitJson;

public class ShopServer
{
    readonly Dictionary<string, List<int>> mFirstBuys = new Dictionary<string, List<int>>();

    List<int> FirstBuys(Dictionary<string, string> fields)
    {
        string uid;
        fields.TryGetValue("uid", out uid);
        uid = uid ?? string.Empty;
        List<int> bought;
        if (!mFirstBuys.TryGetValue(uid, out bought))
        {
            bought = new List<int>();
            mFirstBuys[uid] = bought;
        }
        return bought;
    }

    // data: the first-buy gifts of the data file [{prize_id, items}], each with is_bought (1 once the
    // uid has reported buying it, else 0).
    public JsonData FirstBuyGifts(JsonData gifts, Dictionary<string, string> fields)
    {
        List<int> bought = FirstBuys(fields);
        JsonData data = new JsonData();
        data.SetJsonType(JsonType.Array);
        for (int i = 0; i < gifts.Count; i++)
        {
            JsonData gift = new JsonData();
            gift["prize_id"] = gifts[i]["prize_id"];
            gift["items"] = gifts[i]["items"];
            gift["is_bought"] = bought.Contains((int)gifts[i]["prize_id"]) ? 1 : 0;
            data.Add(gift);
        }
        return data;
    }

    // Marks the first-buy gift prize_id as bought by the uid.
    public JsonData FirstBuyGiftBought(Dictionary<string, string> fields)
    {
        List<int> bought = FirstBuys(fields);
        string prize;
        int prizeId;
        fields.TryGetValue("prize_id", out prize);
        int.TryParse(prize, NumberStyles.Integer, CultureInfo.InvariantCulture, out prizeId);
        if (!bought.Contains(prizeId))
        {
            bought.Add(prizeId);
        }
        return null;
    }
}
