/// <summary>
/// Maps the player's animation types to the clip names on the character models: the clip is the
/// type's name without its leading "k" (kMyRun plays "MyRun"), the same for every weapon type.
/// </summary>
public class StringAnimation
{
    private static StringAnimation mInstance = null;

    public static StringAnimation sharedInstance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new StringAnimation();
            }
            return mInstance;
        }
    }

    public string GetAnimationName(GamePlayer.AnimType animType, GamePlayer.eWeaponType weaponType)
    {
        return animType.ToString().Substring(1);
    }
}
