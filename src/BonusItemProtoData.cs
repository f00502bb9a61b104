/// <summary>
/// Shared settings of the track pickups.
/// </summary>
public class BonusItemProtoData
{
    private static BonusItemProtoData mSharedInstance;

    public static BonusItemProtoData SharedInstance
    {
        get
        {
            if (mSharedInstance == null)
            {
                mSharedInstance = new BonusItemProtoData();
            }
            return mSharedInstance;
        }
    }

    /// <summary>
    /// Squared distance within which the Vacuum effect pulls a coin in (a radius of 6).
    /// </summary>
    public float VacuumRangeRadius2 = 36f;
}
