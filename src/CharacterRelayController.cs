using UnityEngine;

/// <summary>
/// On a model made of several bodies: the body to show for each relay index.
/// </summary>
public class CharacterRelayController : MonoBehaviour
{
    public GameObject[] mSpecialGameObjs;

    public GameObject getSpecialGameObjByIndex(int index)
    {
        return mSpecialGameObjs[index];
    }
}
