/// <summary>
/// The double gold event: while openRate is above 1, run coins are multiplied by it.
/// </summary>
public class DoubleGoldManager : ISingleton<DoubleGoldManager>
{
    public float openRate = 1f;

    public bool IsDoubleGoldState()
    {
        return openRate > 1f;
    }
}
