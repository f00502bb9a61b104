/// <summary>
/// Pairs a sign-in ID with an award ID.
/// </summary>
public class SignInBasicRewardData
{
    public int nSignInID;

    public int nAwardID;
}
