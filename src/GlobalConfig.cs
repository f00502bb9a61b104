/*
 * Holds game-wide constants and switches. Level ids and second-floor values are compile-time
 * constants. The shop, confirm-box, unlock, share and MM flags start from defaults and are filled
 * lazily, on first read, from a comma-separated key:value string fetched from SkyNet. IsShow01 is
 * decided once from the SIM card type, and IsMM checks the server standard data before falling
 * back to the parsed string. PlatformID and GetVersion are fixed values sent with server requests
 * such as gift uploads.
 */
using UnityEngine;

public class GlobalConfig
{
    public static string SERVER_URL = "http://game-web.example/";
    /// <summary>
    /// True for level pelrimex 300001 to 300005. 300002 is written as a literal.
    /// </summary>
    public static bool IsLevelGuidTip(int levelID)
    {
        if (levelID == g_FirstLevelId
            || levelID == 300002
            || levelID == g_EndlessModeOpenLevelId
            || levelID == g_DeblockingNvLevelID
            || levelID == g_ChallengeModeOpenLevelId)
        {
            return true;
        }
        return false;
    }

    public const bool skipGuide = false;
    /// <summary>
    /// GamePlayer adds this to path points on the second floor, uses it as the height that
    /// completes the jump up, and uses it as the drop offset when falling back.
    /// </summary>
    public const float		SECOND_FLOOR_Y           = 7.0f;       //选手上2楼的距离
    /// <summary>
    /// Launch velocity set by JumpToSecondFloor.
    /// </summary>
    public const float      JUMP_SECOND_FLOOR_VELOCITY = 21f;       //选手上2楼的速度
    public const int        g_FirstLevelId = 300001;            // 第一关Key
    public const int        g_EndlessModeOpenLevelId = 300003;   // 无尽模式开启
    public const int        g_DeblockingNvLevelID               = 300004;   // 解锁女角色
    public const int        g_ChallengeModeOpenLevelId = 300005; // 挑战模式开启
    public static bool      g_First_req_mail_num                = true;
    public static bool      g_First_Req_Rank_Info               = true;
    public static bool      g_First_Req_Rank_Range_Info         = true; 
    public const int        QTE_MAX_COUNT = 1;

    public static bool		bShouldGuideBoss = false;

    public static int PlatformID
    {
        get
        {
            // Fixed at 1; GiveGiftsManager sends it as plat_id.
            return 1;
        }
    }

    public static string GetVersion()
    {
        // GiveGiftsManager sends this as the version field in gift uploads.
        return "1.0.8";
    }

    //以下是支付点字段ENABLESHOW01的处理

    //不要在代码里面直接判断值，要通过IsShow01判断
    //不要在工具里来设置值，要通过IsShow01来设置
    //只在这个文件里生效，IsShow01为true时需要执行支付点的代码，不为true时不执行支付点的代码

    //---------IsShow01的初始化
    private static bool IsInitializeIsShow01 = false;
    //---------IsShow01的初始值，可以在这里修改，但最终还是要读取服务器的值
    private static bool mIsShow01 = true;
    //---------IsShow01的访问器
    public static bool IsShow01
    {
        get
        {
            // The SIM type is queried only on the first read. A value of 3 or -1 turns the flag
            // off, any other value keeps the initial true, and the result is cached for the rest
            // of the run.
            if (!IsInitializeIsShow01)
            {
                int simCardType = SkyNet.getSimCardType();
                if (simCardType == 3 || simCardType == -1)
                {
                    mIsShow01 = false;
                }
                IsInitializeIsShow01 = true;
            }
            return mIsShow01;
        }
    }
    //以下是分享开关

    public static bool closeShare
    {
        get
        {
            InitializeGameGlobalConfig();
            return mIsCloseShare;
        }
    }
    private static bool mIsCloseShare = true;


    //以下是新Android计费点字段对应MM和TelecomStandard的处理
    //------------------MM计费标准的获取和设置
    public static bool IsMM
    {
        get
        {
            // A server standard item with is_openMMStandard equal to 1 wins; otherwise the parsed
            // config value, default false, is used.
            StandardItem item = ISingleton<PushGiftManager>.Instance.GetStandardData();
            if (item != null && item.is_openMMStandard == 1)
            {
                return true;
            }
            InitializeGameGlobalConfig();
            return mIsMMStandard;
        }
    }
    private static bool mIsMMStandard = false;
    //------------------IsDirectlyShowShop的获取和设置
    public static bool IsDirectlyShowShop
    {
        get
        {
            InitializeGameGlobalConfig();
            return mIsDirectlyShowShop;
        }
    }
    private static bool mIsDirectlyShowShop = false;
    //------------------IsSecondConfirmBox的获取和设置
    public static bool IsDefaultSecondConfirmBox
    {
        get
        {
            InitializeGameGlobalConfig();
            return mIsDefaultSecondConfirmBox;
        }
    }
    private static bool mIsDefaultSecondConfirmBox = false;
    //------------------IsSecondConfirmBox的获取和设置
    public static bool IsSecondConfirmBox
    {
        get
        {
            InitializeGameGlobalConfig();
            return mIsSecondConfirmBox;
        }
    }
    private static bool mIsSecondConfirmBox = false;

    public static bool isUnlockAllLevel
    {
        get
        {
            InitializeGameGlobalConfig();
            return mIsUnlockAllLevel;
        }
    }
    private static bool mIsUnlockAllLevel = false;

    private static string stringGameGlobalConfig = string.Empty;
    private static bool IsInitializeComplete = false;

    private static void InitializeGameGlobalConfig()
    {
        // Entries look like "IsUnlockAllLevel:true" and are separated by commas. Blank entries are
        // skipped, and entries without exactly one colon, or with an empty side, are logged and
        // skipped.
        if (IsInitializeComplete)
        {
            return;
        }
        stringGameGlobalConfig = SkyNet.getGameGlobalConfig();
        string[] strArr = stringGameGlobalConfig.Split(',');
        for (int i = 0, length = strArr.Length; i < length; i++)
        {
            string str = strArr[i].Trim();
            if (str.Length > 0)
            {
                string[] strArr2 = str.Split(':');
                if (strArr2.Length != 2)
                {
                    Debug.LogError("error=================gameGlobalConfig表配这一行错了=" + str);
                    continue;
                }
                string leftStr = strArr2[0].Trim();
                string rightStr = strArr2[1].Trim();
                if (leftStr.Length > 0 && rightStr.Length > 0)
                {
                    // Keys and values match by substring, so a key such as "MyIsMMStandardX" still
                    // sets mIsMMStandard, and any value containing "true" reads as true; the first
                    // matching key in this chain wins.
                    if (leftStr.Contains("IsMMStandard"))
                    {
                        if (rightStr.Contains("true"))
                        {
                            mIsMMStandard = true;
                        }
                        else
                        {
                            mIsMMStandard = false;
                        }
                    }
                    else if (leftStr.Contains("IsDirectlyShowShop"))
                    {
                        if (rightStr.Contains("true"))
                        {
                            mIsDirectlyShowShop = true;
                        }
                        else
                        {
                            mIsDirectlyShowShop = false;
                        }
                    }
                    else if (leftStr.Contains("IsSecondConfirmBox"))
                    {
                        if (rightStr.Contains("true"))
                        {
                            mIsSecondConfirmBox = true;
                        }
                        else
                        {
                            mIsSecondConfirmBox = false;
                        }
                    }
                    else if (leftStr.Contains("IsDefaultSecondConfirmBox"))
                    {
                        if (rightStr.Contains("true"))
                        {
                            mIsDefaultSecondConfirmBox = true;
                        }
                        else
                        {
                            mIsDefaultSecondConfirmBox = false;
                        }
                    }
                    else if (leftStr.Contains("IsUnlockAllLevel"))
                    {
                        if (rightStr.Contains("true"))
                        {
                            mIsUnlockAllLevel = true;
                        }
                        else
                        {
                            mIsUnlockAllLevel = false;
                        }
                    }
                    else if (leftStr.Contains("IsCloseShare"))
                    {
                        if (rightStr.Contains("true"))
                        {
                            mIsCloseShare = true;//关闭分享
                        }
                        else
                        {
                            mIsCloseShare = true;
                        }
                    }
                }
                else
                {
                    Debug.LogError("error=================gameGlobalConfig表配这一行错了=" + str);
                }
            }
        }
        // Completion is recorded only for a non-empty string, so an empty config is fetched and
        // parsed again on every later read.
        if (stringGameGlobalConfig.Length > 0)
        {
            IsInitializeComplete = true;
        }
    }
}
