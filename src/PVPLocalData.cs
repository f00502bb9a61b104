/// <summary>
/// The player's PVP account kept on the device: the account id and the integral (PK credits)
/// spent in the lottery.
/// </summary>
public class PVPLocalData : ISingleton<PVPLocalData>
{
    public class PVPAccountData
    {
        public int integral;
    }

    public string UUID;

    public PVPAccountData AccountData = new PVPAccountData();

    public void addIntegral(int num)
    {
        AccountData.integral += num;
    }
}
