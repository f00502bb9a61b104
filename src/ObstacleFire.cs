using UnityEngine;

/// <summary>
/// An NPC on a track piece that throws an object towards mEndPosition.
/// </summary>
public class ObstacleFire : MonoBehaviour
{
    public Vector3 mEndPosition;
    public eNpcType meNpcType;
    public eThrowObj meThrowObj;

    public void Init()
    {
        throw new System.NotImplementedException();
    }

    public void Reset()
    {
        throw new System.NotImplementedException();
    }
}
