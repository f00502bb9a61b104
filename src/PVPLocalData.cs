using UnityEngine;

/// <summary>
/// The player's PVP account kept on the device: the account id and the integral (PK credits)
/// won in PK matches and spent in the lottery. The integral is kept in PlayerPrefs.
/// </summary>
public class PVPLocalData : ISingleton<PVPLocalData>
{
    const string IntegralKey = "PVPLocalData_integral";

    public class PVPAccountData
    {
        public int integral;
    }

    public string UUID;

    public PVPAccountData AccountData = new PVPAccountData();

    void Awake()
    {
        int.TryParse(PlayerPrefs.GetString(IntegralKey, "0"), out AccountData.integral);
    }

    public void addIntegral(int num)
    {
        AccountData.integral += num;
        PlayerPrefs.SetString(IntegralKey, AccountData.integral.ToString());
        PlayerPrefs.Save();
    }
}
