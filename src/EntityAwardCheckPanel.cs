using System.Collections;
using UnityEngine;

/// <summary>
/// Lists the physical prizes the player has won (from LotteryNet.GetEntityAwardByPlayerID).
/// </summary>
public class EntityAwardCheckPanel : MonoBehaviour
{
    public void OpenEntityAwardCheckPanel(ArrayList awardList)
    {
        throw new System.NotImplementedException();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
