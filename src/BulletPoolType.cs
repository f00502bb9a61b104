/// <summary>
/// Kinds of objects in the "Bullet" pool. The value is the index of the pool's per-prefab options,
/// so the order must match that list.
/// </summary>
public enum BulletPoolType : int {
    Bullet = 0,
    BulletSpark = 1,
    BulletCatchEnemy = 2,
    BulletCatchEnemySpark = 3,
}
