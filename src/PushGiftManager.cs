/*
 * Fetches push-gift rules, pay-point rules and a pay standard from the server, and keeps push
 * gifts, a key and a per-action date map in a JSON file under the persistent data path.
 * ExcutePushActionByActionId picks the first rule for a game event. FindGiftToPush then walks that
 * rule's semicolon-separated gift ids from currentIndex until canShowCurrentGiftId opens a panel.
 * Each panel gets OnCloseCurrentWindow as its close callback, which calls back in with the same
 * action to advance the index, so one event's gifts show in turn until the list runs out and the
 * caller's callback fires. showMaxAccountingByAction uses the pay-point rules to decide on a
 * second confirmation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.IO;
using MiniJSON;

#region Data struct
/// <summary>
/// PushGift action type.
/// </summary>
public enum Push_Action
{
    Jump_Off_Cliff = 1,//悬崖跳死
    Judge = 2,//判定致死
    Revive = 3,//付费复活
    ItemMax = 4,//超值礼包
    Push_Action_OpenCharacterSelect = 5,
    Push_Action_GameLevel_Win = 6,
    Push_Action_GameLevel_Lose = 7,
    Push_Action_Endless_End = 8,

    /// <summary>
    /// One past the last real action; currentChooseAction holds it when no push chain is in
    /// progress.
    /// </summary>
    Push_Action_Max,
}
public enum Accounting_Prop_Action
{
    /// <summary>
    /// A pay-point rule with prop_action 0 matches every action in showMaxAccountingByAction.
    /// </summary>
    All = 0,//全部
    Shop = 1,//商店
    Package = 2,//背包
    OneKeyMaxLevel = 3,//一键满级
    LevelUpCost = 4,
    Revive = 5, //付费字样出现的复活
    DirectShowRevive = 6, //直接出现复活界面
    Lottery = 7,
    StartGame = 8,
    BossBuyTime = 9,
}

public enum Accounting_Prop_Type
{
    /// <summary>
    /// A pay-point rule with prop_type 0 matches every purchase type in showMaxAccountingByAction.
    /// </summary>
    All = 0, //全部
    ShopDiamondCell = 1, //钻石（钻石也可以用于消费金币）
    ShopDiamondPackage = 2, //钻石礼包
    ShopCoinCell = 3, //一次购买金币
    ShopCoinPackage = 4, //金币礼包
    ShopCoinFree = 5, //免费金币
    Gold = 6,
    Diamond = 7,
    Energy = 8,
}

/// <summary>
///使用标准
/// </summary>
public class StandardItem : IBaseDataObject
{
    /// <summary>
    ///是否走明明标准，0否，1是
    /// </summary>
    public int is_openMMStandard { get;set;}

}
/// <summary>
/// 二次确认需要检测的计费点行为
/// </summary>
public class PayPointItem : IBaseDataObject
{
    /// <summary>
    /// 计费点行为
    /// </summary>
    public int prop_action { get; set; }

    /// <summary>
    /// 计费点消费类型
    /// </summary>
    public int prop_type { get; set; }
}

/// <summary>
/// 单人的金币暴击
/// </summary>
public class GoldDoubleItem : IBaseDataObject
{
    /// <summary>
    /// 哪些点支持金币暴击
    /// </summary>
    public string open_time_slot { get; set; }
    /// <summary>
    /// 暴击机会
    /// </summary>
    public float open_rate { get; set; }
}

/// <summary>
/// PushGift.
/// </summary>
public class PushGiftItem : IBaseDataObject
{
    public PushGiftItem()
    {
        // Starts with action and push_type at 0 and both strings empty.
        Reset();
    }

    /// <summary>
    /// Missing keys keep those reset values, and a null dictionary gives an all-default item. The
    /// keys match ToDict, so items written by Serialize read back with the same values.
    /// </summary>
    public PushGiftItem(Dictionary<string, object> m)
    {
        Reset();
        if (m == null)
            return;
        if (m.ContainsKey("action")) { this.action = JSONTools.ReadInt(m["action"]); };
        if (m.ContainsKey("push_type")) { this.push_type = JSONTools.ReadInt(m["push_type"]); };
        if (m.ContainsKey("gifts")) { this.gifts = JSONTools.ReadString(m["gifts"]); };
        if (m.ContainsKey("button_title")) { this.button_title = JSONTools.ReadString(m["button_title"]); };
    }

    /// <summary>
    /// Sets all four fields directly; getDefaultConfig uses it with the default button title.
    /// </summary>
    public PushGiftItem(int act, int type, string g, string bt = "立即购买")
    {
        this.action = act;
        this.push_type = type;
        this.gifts = g;
        this.button_title = bt;
    }

    /// <summary>
    /// Compared with the numeric value of a Push_Action in ExcutePushActionByActionId.
    /// </summary>
    public int action
    {
        get;
        set;
    }

    /// <summary>
    /// Gift ids separated by ';', such as "6001;6005", which FindGiftToPush tries in order.
    /// </summary>
    public string gifts
    {
        get;
        set;
    }

    /// <summary>
    /// A value of 1 shows the action every time; any other value lets the saved date in
    /// PushGiftFlags limit it.
    /// </summary>
    public int push_type
    {
        get;
        set;
    }

    public string button_title
    {
        get;
        set;
    }

    public Dictionary<string, object> ToDict()
    {
        Dictionary<string, object> d = new Dictionary<string, object>();
        d.Add("action", action);
        d.Add("gifts", gifts);
        d.Add("push_type", push_type);
        d.Add("button_title", button_title);
        return d;
    }

    private void Reset()
    {
        action = push_type = 0;
        gifts = string.Empty;
        button_title = string.Empty;
    }
}
#endregion
public class PushGiftManager : ISingleton<PushGiftManager>
{
    /// <summary>
    /// Set when a request is posted and cleared when its callback runs, whatever the response.
    /// </summary>
    private bool isDownloading;

    /// <summary>
    /// Null until Deserialize, a server response or clearData fills it; while null,
    /// ExcutePushActionByActionId returns false without running the close callback.
    /// </summary>
    private List<PushGiftItem> datas;
    private List<PayPointItem> payPointDatas;
    private StandardItem standardData;
    #region Local save file
    const string SaveFilePath = "PushGiftData.txt";
    /// <summary>
    /// Maps an action id to a saved date string that shouldShowCurrentAction compares with today;
    /// it is written to and read from the save file along with the rules.
    /// </summary>
    private Dictionary<int, string> PushGiftFlags = new Dictionary<int, string>();
    #endregion

    #region private properties show on HT
    /// <summary>
    /// Built once when the manager is constructed, from the server address in GlobalConfig.
    /// </summary>
    private string PushGift_Url = GlobalConfig.SERVER_URL + "activity/getPushGifts";
    /// <summary>
    /// Sent with each request, replaced by the key in a successful response, and stored in the save
    /// file.
    /// </summary>
    private string currentKey = string.Empty;
    /// <summary>
    /// Position in the current action's gift list; while a chain runs it points at the gift whose
    /// panel is open.
    /// </summary>
    private int currentIndex = 0;
    Push_Action currentChooseAction = Push_Action.Push_Action_Max;
    #endregion
    
    /// <summary>
    /// The caller's callback for the end of a chain; it is cleared right after it runs, so it fires
    /// at most once per chain.
    /// </summary>
    private Action OnCloseAction;
    
    #region Awake and Serialize

    private void Awake() { }

    /// <summary>
    /// Id 6001 always gets its own fixed title. Under MM each known id gets a fixed price title and
    /// any other id gets the default. Otherwise the first cached rule's button_title is used,
    /// whatever id is passed, falling back to the default when it is empty or no rules are cached.
    /// </summary>
    public string GetBuyButtonTitle(int id)
    {
        if (id == 6001)
        {
            return "立即领取";
        }
        if (GlobalConfig.IsMM)
        {
            switch (id)
            {
                case 6002:
                    return "18.00购买";
                case 6003:
                    return "25.00购买";
                case 6004:
                    return "29.00购买";
                case 6005:
                    return "8.00购买";
                case 6006:
                    return "0.10购买";
                case 6007:
                    return "1.00购买";
                case 6008:
                    return "5.00购买";
                case 6009:
                    return "19.00购买";
                case 6010:
                    return "29.00购买";
                case 6011:
                    return "29.00购买";
                case 6012:
                    return "28.00购买";
                case 6013:
                    return "29.00购买";
                default:
                    return "立即购买";
            }
        }
        string ret = string.Empty;
        if (datas != null && datas.Count > 0)
        {
            ret = datas[0].button_title;
            if (ret.Length > 0)
            {
                return ret;
            }
        }
        return "立即购买";
    }
    #endregion
    #region HttpHandler
    public void DownloadNow()
    {
        Hashtable para = new Hashtable();
        // The request carries the device id, version, current key, channel and platform, and the
        // reply goes to DelegatePushGiftData.
        para.Add("uid", SystemInfo.deviceUniqueIdentifier);
        para.Add("version", GlobalConfig.GetVersion());

        para.Add("key", currentKey);

        para.Add("channel_id", SkyNet.getChannelId());
        para.Add("plat_id", GlobalConfig.PlatformID);

        LoadingNetDataMgr.shareInstance().PostMessage(
                                                     PushGift_Url,
                                                     DelegatePushGiftData,
                                                     para);

        isDownloading = true;
    }
    void DelegatePushGiftData(Hashtable ht)
    {
        // A null response is only logged; the cached rules and key stay as they were.
        if (ht == null)
        {
            Debug.LogError("got not response from server for push gifts.");
        }
        else if (int.Parse(ht["error_code"].ToString()) == 0)
        {
            JSONReader reader = new JSONReader();
            if (ht["data"] != null)
            {
                Hashtable hash = (Hashtable)ht["data"];
                // The key is replaced only when the response has one, so a data block without it
                // keeps the old key.
                if (hash["key"] != null)
                {
                    currentKey = hash["key"].ToString();
                }
                ArrayList a = (ArrayList)hash["push_gifts"];
                if (a != null)
                {
                    ArrayList t = reader.GetArrayFromRawArrayWithType(a, typeof(PushGiftItem));
                    // Rules are replaced and saved only for a non-empty list; an empty push_gifts
                    // array keeps the previous rules.
                    if (t != null && t.Count > 0)
                    {
                        HandleData(t);
                    }
                }

                ArrayList b = (ArrayList)hash["pay_point"];
                if (b != null)
                {
                    ArrayList tlist = reader.GetArrayFromRawArrayWithType(b, typeof(PayPointItem));
                    // Pay-point rules are replaced even by an empty list. They are kept only in
                    // memory, so after a restart showMaxAccountingByAction uses the default until
                    // the next download.
                    HandlePayPointData(tlist);
                }
                Hashtable ruleDataList = (Hashtable)hash["pay_rule"];
                if (ruleDataList != null)
                {
                    StandardItem b1 = reader.GetObjectFromHashtableWithType(ruleDataList, typeof(StandardItem)) as StandardItem;
                    // The pay standard changes only when the hashtable converts to a StandardItem;
                    // like the pay points, it is not written to the save file.
                    if (b1 != null)
                    {
                        standardData = b1;
                    }
                }
            }
        }
        else
        {
            Debug.LogError("got response from server for push gifts with error_code : " + ht["error_code"].ToString());
        }
        // Reached on every path, so a failed request also clears the flag.
        isDownloading = false;
    }

    /// <summary>
    /// Handles the data.
    /// </summary>
    void HandleData(ArrayList t)
    {
        if (datas == null)
            datas = new List<PushGiftItem>();
        // Elements that are not a PushGiftItem become null entries, since the cast uses as.
        datas.Clear();
        foreach (object obj in t)
            datas.Add(obj as PushGiftItem);

        // Each accepted rule list is written to disk at once, together with the current key and
        // flags.
        Serialize();
    }

    void HandlePayPointData(ArrayList t)
    {
        if (payPointDatas == null)
            payPointDatas = new List<PayPointItem>();
        // Each response fully replaces the previous pay-point rules.
        payPointDatas.Clear();
        foreach (object obj in t)
        {
            payPointDatas.Add(obj as PayPointItem);
        }
    }

    #endregion
    #region Serialize To Local
    string GetFullSaveFilePath(string strPath = SaveFilePath)
    {
        // With the default name this gives persistentDataPath, then the platform's directory
        // separator, then PushGiftData.txt.
        string path = Application.persistentDataPath + Path.DirectorySeparatorChar + strPath;
        return path;
    }

    /// <summary>
    /// Writes nothing when no rules are loaded. Otherwise the rule dicts, the key and the flags are
    /// wrapped by SaveLoad.Save, and CreateText replaces the file. Deserialize reads the same three
    /// entries back from the "data" entry of that wrapper.
    /// </summary>
    public void Serialize()
    {
        Dictionary<string, object> save = new Dictionary<string, object>();

        //save PushGiftItem
        if (datas == null)
            return;

        List<object> listPushGiftItem = new List<object>();
        foreach (PushGiftItem item in datas)
        {
            listPushGiftItem.Add(item.ToDict());
        }
        save.Add("PushGiftItems", listPushGiftItem);

        //save PushGiftKey
        save.Add("PushGiftKey", this.currentKey);

        //PushGiftFlags
        SerializeUtil.SaveDictionaryData<int, string>(ref save, PushGiftFlags, "PushGiftFlags");

        //开始转为json格式串然后保存到本地
        Dictionary<string, object> dict = SaveLoad.Save(save);

        string jsonString = Json.Serialize(dict);

        string filePath = GetFullSaveFilePath(SaveFilePath);

        try
        {
            // Write errors are caught, and the method returns normally either way.
            using (StreamWriter stream = System.IO.File.CreateText(filePath))
            {
                stream.WriteLine(jsonString);
                stream.Close();
            }
        }
        catch (Exception e)
        {
            Dictionary<string, string> dictEx = new Dictionary<string, string>();//被杀时不记录
            dictEx.Add("Exception", e.ToString());
        }
        // Forces a full garbage collection after every save.
        GC.Collect();
    }

    public void Deserialize()
    {
        // A missing file, or one that fails SaveLoad.Load, gives the default rules; in those cases
        // the flags and key keep their in-memory values.
        string filePath = GetFullSaveFilePath(SaveFilePath);
        //说明档案不存在则用初始值
        if (!File.Exists(filePath))
        {
            datas = getDefaultConfig();
            return;
        }

        using (StreamReader stream = File.OpenText(filePath))
        {
            string jsonString = stream.ReadToEnd();

            Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;
            //判断档案是否正确
            if (!SaveLoad.Load(dict))
            {
                datas = getDefaultConfig();
                return;
            }

            //开始解析设定
            Dictionary<string, object> tempDict = dict["data"] as Dictionary<string, object>;

            // Each section is optional: a file without rules leaves the current list, and a file
            // without flags or a key leaves those as they were.
            if (tempDict.ContainsKey("PushGiftItems"))
            {
                List<object> listPushGiftItem = tempDict["PushGiftItems"] as List<object>;
                if (listPushGiftItem != null)
                {
                    if (datas != null)
                    {
                        datas.Clear();
                    }
                    else
                    {
                        datas = new List<PushGiftItem>();
                    }
                    foreach (object item in listPushGiftItem)
                    {
                        Dictionary<string, object> dictSet = item as Dictionary<string, object>;
                        // Each stored dict is rebuilt through the dictionary constructor, so
                        // missing fields come back as 0 or empty.
                        datas.Add(new PushGiftItem(dictSet));
                    }
                }
            }
            if (tempDict.ContainsKey("PushGiftFlags"))
            {
                PushGiftFlags.Clear();
                // The flags are stored as one string and read back with SerializeUtil into a new
                // dictionary object.
                PushGiftFlags = SerializeUtil.ReadDictionaryData<int, string>((string)tempDict["PushGiftFlags"]);
            }
            if (tempDict.ContainsKey("PushGiftKey"))
            {
                currentKey = tempDict["PushGiftKey"].ToString();
            }
        }
    }
    #endregion
    /// <summary>
    /// Five rules, all with push_type 2 and so limited by the saved dates. Action 1 tries gift 6001
    /// and then 6005, and action 6 tries 6003 and then 6004.
    /// </summary>
    List<PushGiftItem> getDefaultConfig()
    {
        List<PushGiftItem> temp = new List<PushGiftItem>();
        temp.Add(new PushGiftItem(1, 2, "6001;6005"));
        temp.Add(new PushGiftItem(3, 2, "6002"));
        temp.Add(new PushGiftItem(4, 2, "6004"));
        temp.Add(new PushGiftItem(5, 2, "6003"));
        temp.Add(new PushGiftItem(6, 2, "6003;6004"));
        return temp;
    }

    #region Logic Handler
    /// <summary>
    /// Excutes the push action by type id.
    /// </summary>
    /// <returns><c>true</c>, if push action by type id was excuted, <c>false</c> otherwise.</returns>
    /// <param name="act">Action identifier.</param>
    public bool ExcutePushActionByActionId(Push_Action act, Action onCloseWindow)
    {
        // Only the first rule whose action matches is used. A new action resets the gift index and
        // checks push_type and the saved date. Repeating the current action, as
        // OnCloseCurrentWindow does when a panel closes, moves to the next gift and skips that
        // check. When no rule matches, the close callback runs at once and false is returned.
        if (datas == null)
        {
            return false;
        }
        // Stored before the search so that FindGiftToPush, or a later close of the opened panel,
        // can run it when the chain ends.
        OnCloseAction = onCloseWindow;
        foreach (PushGiftItem item in datas)
        {
            if (item.action == (int)act)
            {
                if (currentChooseAction != act)
                {
                    currentChooseAction = act;
                    //初始化这个id为0，给后面用于选取礼包prop
                    currentIndex = 0;
                    //重新选取动作，这里要检查礼包是不是可以用
                    return FindGiftToPush(item);
                }
                else
                {
                    currentIndex++;
                    //接着显示这个动作，不用检查动作值
                    return FindGiftToPush(item, false);
                }
            }
        }
        if (OnCloseAction != null)
        {
            OnCloseAction();
            OnCloseAction = null;
        }
        //如果没有找到action，false的情况下，继续调用代码
        return false;
    }

    /// <summary>
    /// Finds the gift to push.
    /// </summary>
    /// <returns><c>true</c>, if gift to push was found, <c>false</c> otherwise.</returns>
    /// <param name="item">Item.</param>
    bool FindGiftToPush(PushGiftItem item, bool shouldCheckAction = true)
    {
        //先将prop_list转为列表 
        int[] ary = SerializeUtil.GetListBySplit<int>(item.gifts, new char[] { ';' });
        // The push_type and date check runs only when an action starts, not for later gifts in the
        // same chain.
        if (!shouldCheckAction || shouldShowCurrentAction(item))
        {
            // For gifts "6001;6005" with 6001 already bought, the loop moves to index 1 and opens
            // 6005. When that panel closes, the next call sets the index to 2, the loop does not
            // run, and the chain closes.
            while (currentIndex < ary.Length)
            {
                // canShowCurrentGiftId opens the panel itself when it returns true, so returning
                // here leaves a window open with OnCloseCurrentWindow as its close callback.
                if (canShowCurrentGiftId(ary[currentIndex]))
                {
                    return true;
                }
                else
                {
                    currentIndex++;
                }
            }
        }
        if (OnCloseAction != null)
        {
            OnCloseAction();
            OnCloseAction = null;
        }
        // Resetting the action makes the next call for any action, this one included, start a
        // fresh chain.
        currentChooseAction = Push_Action.Push_Action_Max;
        return false;
    }

    /// <summary>
    /// Determines whether this instance should show current action the specified item.
    /// </summary>
    /// <returns><c>true</c> if this instance should show current action the specified item; otherwise, <c>false</c>.</returns>
    /// <param name="item">Item.</param>
    bool shouldShowCurrentAction(PushGiftItem item)
    {
        //如果每次都显示有PushType等于1来控制
        {
            // Rules with push_type 1 skip the date check entirely.
            if (item.push_type == 1)
            {
                return true;
            }
        }
        //每天特定时间只显示一次的情况下，去读取本地保存的数据
        if (PushGiftFlags.ContainsKey(item.action))
        {
            //本地保存的时间
            string key = PushGiftFlags[item.action];
            // DateTime.Parse throws FormatException if the saved text is not a date the current
            // culture accepts.
            DateTime dt1 = DateTime.Parse(key);
            //今天的时间 只有天数
            DateTime dt2 = DateTime.Parse(System.DateTime.Now.ToShortDateString());

            // True only when the saved date is before the start of today; a date of today or later
            // suppresses the action, and an action with no saved date always shows.
            if (DateTime.Compare(dt1, dt2) < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    #region about MarketActionPelrimex
    /// <summary>
    /// 处理弹窗礼包的action，如果有条件则直接打开这个界面
    /// </summary>
    /// <returns><c>true</c>, if can show current gift id was shown, <c>false</c> otherwise.</returns>
    /// <param name="id">Identifier.</param>
	public bool canShowCurrentGiftId(int id, bool bJudgeBoughtTimeOverZero = true)
    {
        //coin is 01, some channels may ask to hide it
        if (id == 6006 && !GlobalConfig.IsShow01)
        {
            return false;
        }

        // Checks use the first super-gift config whose award id equals the gift id, keyed by that
        // config's key; an id with no config returns false without opening anything.
        foreach(KeyValuePair<int, SuperGiftConfigData> item in LoadConfigMgr.Instance.mDicSuperGiftData)
        {
            if(item.Value.nAwardID != id)
            {
                continue;
            }
            //判断是否达到购买上限，达到则不现实武器赠送界面
            if (GameProfile.SharedInstance.BoughtEnoughSuperGiftTimes(item.Key))
            {
                // A gift that has reached its purchase limit is never opened.
                return false;
            }
            // With the default argument, any gift bought at least once is also skipped; passing
            // false checks only the limit.
            if (bJudgeBoughtTimeOverZero
                //判断是否购买过，大于0则不显示
                && GameProfile.SharedInstance.GetBoughtedSuperGiftTime(item.Key) > 0)
            {
                return false;
            }

            switch (id)
            {
                case 6001:
                    {
                        // Opens panel variant 1 and hands it OnCloseCurrentWindow, so the chain
                        // continues after the panel closes.
                        SuperWelfarePanelController.Instance.Open(1, OnCloseCurrentWindow);
                        return true;
                    }
                case 6006:
                case 6007:
                case 6008:
                    {
                        // PelriMex 6006–6008 open panel variants 3–5.
                        SuperWelfarePanelController.Instance.Open(id - 6003, OnCloseCurrentWindow);
                        return true;
                    }
                case 6005:
                    {
                        // Gift 6005 uses the other welfare panel, also with variant 1.
                        NewSuperWelfarePanel.Instance.Open(1, OnCloseCurrentWindow);
                        return true;
                    }
                case 6002:
                case 6003:
                case 6004:
                case 6009:
                case 6010:
                case 6011:
                case 6012:
                case 6013:
                    // While the limited-character panel is showing no package panel opens, and the
                    // gift counts as not shown.
                    if (!LimitCharacterOutOfDataInfoPanelController.Instance.showing)
                        CharacterPackageInfoPanelController.Instance.showByAwardId(id,
                                                                                   OnCloseCurrentWindow,
                                                                                   null,
                                                                                   OnCloseCurrentWindow);
                    return !LimitCharacterOutOfDataInfoPanelController.Instance.showing;
                default:
                    {
                        // A configured id with no case here returns false, so FindGiftToPush moves
                        // past it.
                        return false;
                    }
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Raises the close current window event.
    /// </summary>
    void OnCloseCurrentWindow()
    {
        // Passes the stored callback back in with the same action, so ExcutePushActionByActionId
        // advances to the next gift of the running chain.
        ExcutePushActionByActionId(currentChooseAction, OnCloseAction);
    }

#endregion

	/// <summary>
	/// Leaves an empty, non-null rule list and saves it. A later Deserialize then reads back no
	/// rules instead of falling back to the defaults, and push actions only run their close
	/// callback.
	/// </summary>
	public void clearData()
	{
		if (datas != null)
		{
			datas.Clear();
		}
		else
        	datas = new List<PushGiftItem>();

        if (PushGiftFlags != null)
            PushGiftFlags.Clear();

        currentKey = string.Empty;
        Serialize();
	}

    public bool showMaxAccountingByAction(Accounting_Prop_Action act, Accounting_Prop_Type type)
    {
        if (payPointDatas == null || payPointDatas.Count <= 0)
        {
            // With no pay-point rules the answer is the global default setting.
            return GlobalConfig.IsDefaultSecondConfirmBox;
        }
        foreach (PayPointItem item in payPointDatas)
        {
            // For these five actions a rule matches on its action alone, 0 or equal, whatever the
            // purchase type.
            if (act == Accounting_Prop_Action.Shop || act == Accounting_Prop_Action.Package || act == Accounting_Prop_Action.OneKeyMaxLevel
                || act == Accounting_Prop_Action.Revive || act == Accounting_Prop_Action.DirectShowRevive)
            {
                if (item.prop_action == 0 || item.prop_action == (int)act)
                {
                    return true;
                }
            }
            
            // 如果指定该action支持所有
            if (item.prop_action == 0)
            {
                // Other actions also need the type to match, 0 or equal. For Lottery with type
                // Gold, a rule with prop_action 7 and prop_type 0 matches, while one with
                // prop_action 7 and prop_type 8 does not.
                if (item.prop_type == 0 || item.prop_type == (int)type)
                {
                    return true;
                }
            }
            if (item.prop_action == (int)act)
            {
                if (item.prop_type == 0 || item.prop_type == (int)type)
                {
                    return true;
                }
            }
        }
        
        // False only when no rule matches.
        return false;
    }

    public StandardItem GetStandardData()
    {
        // Null until a response with pay_rule arrives, since the pay standard is neither saved nor
        // given a default.
        return standardData;
    }
}
