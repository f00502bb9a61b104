using UnityEngine;

/// <summary>
/// One level-up prop slot of the upgrade cost row.
/// </summary>
public class CharacterLevelUpPropItemController : MonoBehaviour
{
    public void setData(int nItemId, int nNum)
    {
        throw new System.NotImplementedException();
    }
}
