using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An enemy on the track. QueuedEnemies holds the enemies in the order they are fought; player
/// bullets aim at the first one.
/// </summary>
public class NewEnemy : MonoBehaviour
{
	public static List<NewEnemy> QueuedEnemies = new List<NewEnemy>();
}
