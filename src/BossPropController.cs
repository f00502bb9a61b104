/// <summary>
/// Factory of the props that come with the boss (blood, shield, missile, mystery box).
/// </summary>
public class BossPropController : BossFactory
{
}
