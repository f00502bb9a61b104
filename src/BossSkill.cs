/// <summary>
/// Boss weapon ids as in the skill config; BossBehaviour throws 1 (lance) and 2 (rattler) in arcs.
/// </summary>
public enum BossSkill : int {
    Lance = 1,
    Rattler = 2,
    PoisonGas = 3,
    Clamp = 4,
}
