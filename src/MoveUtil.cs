using UnityEngine;

/// <summary>
/// Scrolls a line of the lottery's marquee.
/// </summary>
public class MoveUtil : MonoBehaviour
{
}
