using UnityEngine;

/// <summary>
/// The player's PVP account kept on the device: the account id and the integral (PK credits)
/// spent in the lottery, kept in PlayerPrefs.
/// </summary>
public class PVPLocalData : ISingleton<PVPLocalData>
{
    private const string Integral_key = "PVP_Integral";

    public class PVPAccountData
    {
        public int integral;
    }

    public string UUID = PlayerInfoDataMgr.g_Udid;

    public PVPAccountData AccountData = new PVPAccountData();

    void Awake()
    {
        int.TryParse(PlayerPrefs.GetString(Integral_key), out AccountData.integral);
    }

    public void addIntegral(int num)
    {
        AccountData.integral += num;
        PlayerPrefs.SetString(Integral_key, AccountData.integral.ToString());
    }
}
