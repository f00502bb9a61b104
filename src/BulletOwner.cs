/// <summary>
/// Who fired a bullet: player bullets hit targets and enemies, enemy bullets hit the player.
/// </summary>
public enum BulletOwner : int {
    Player = 0,
    Enemy = 1,
}
