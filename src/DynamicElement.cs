using UnityEngine;

/// <summary>
/// Base of the objects placed along the run, such as track pieces.
/// </summary>
public class DynamicElement : MonoBehaviour
{
}
