using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lottery's server requests. LotteryVersion is the version of the lottery data cached in
/// PlayerPrefs.
/// </summary>
public class LotteryNet : ISingleton<LotteryNet>
{
    private const string Lottery_Version_key = "Lottery_Version";

    public string LotteryVersion
    {
        get { return PlayerPrefs.GetString(Lottery_Version_key); }
        set { PlayerPrefs.SetString(Lottery_Version_key, value); }
    }

    private void Post(string path, Hashtable para, System.Action<object> onData)
    {
        para.Add("uid", ISingleton<PVPLocalData>.Instance.UUID);
        DatacontrollerMgr.shareInstance().PostMessage(GlobalConfig.SERVER_URL + path, (Hashtable ht) =>
        {
            if (ht == null || JSONTools.ReadInt(ht["error_code"]) != 0)
            {
                Debug.LogError("lottery request failed: " + path);
                onData(null);
                return;
            }
            onData(ht["data"]);
        }, para);
    }

    /// <summary>
    /// The callback gets the server's lottery data (json holds it as text for the cache), null on
    /// failure.
    /// </summary>
    public void LoadBaseLotteryData(System.Action<LotteryVo> callBack)
    {
        Post("lottery/baseData", new Hashtable(), (object data) =>
        {
            Hashtable table = data as Hashtable;
            LotteryVo vo = null;
            if (table != null)
            {
                vo = (LotteryVo)Hashtable2Bean.toBean(table, typeof(LotteryVo));
                vo.json = MiniJSON2.jsonEncode(table);
            }
            callBack(vo);
        });
    }

    /// <summary>
    /// The latest wins of all players; no callback while there are none.
    /// </summary>
    public void Marquee(System.Action<List<Marquee>> callBack)
    {
        Post("lottery/marquee", new Hashtable(), (object data) =>
        {
            ArrayList list = data as ArrayList;
            if (list == null || list.Count == 0)
            {
                return;
            }
            List<Marquee> infos = new List<Marquee>();
            foreach (object item in list)
            {
                infos.Add((Marquee)Hashtable2Bean.toBean((Hashtable)item, typeof(Marquee)));
            }
            callBack(infos);
        });
    }

    /// <summary>
    /// Draws times prizes paid by cost_by for the given characters (ids joined by ","); the callback
    /// gets the drawn lottery item ids. A failed draw gives no callback.
    /// </summary>
    public void Lottery(string characterIds, int times, int cost_by, System.Action<List<int>> callBack)
    {
        Hashtable para = new Hashtable();
        para.Add("nickname", GameProfile.SharedInstance.Player.nickName);
        para.Add("role_ids", characterIds);
        para.Add("times", times);
        para.Add("cost_by", cost_by);
        Post("lottery/draw", para, (object data) =>
        {
            ArrayList list = data as ArrayList;
            if (list == null)
            {
                return;
            }
            List<int> ids = new List<int>();
            foreach (object id in list)
            {
                ids.Add(JSONTools.ReadInt(id));
            }
            callBack(ids);
        });
    }

    /// <summary>
    /// The physical prizes the player has won: [{award_id, award_name, time}], empty on failure.
    /// </summary>
    public void GetEntityAwardByPlayerID(System.Action<ArrayList> callBack)
    {
        Post("lottery/entityAward", new Hashtable(), (object data) =>
        {
            ArrayList list = data as ArrayList;
            callBack(list != null ? list : new ArrayList());
        });
    }
}
