/// <summary>
/// Life of the boss: the intro run, the fight, and dead (also the state after Reset).
/// </summary>
public enum BossState : int {
    Start_Run = 0,
    Running = 1,
    Dead = 2,
}
