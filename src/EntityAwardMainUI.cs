using UnityEngine;

/// <summary>
/// The physical prize lottery page; mCurrentLotteryBtn is the draw button pressed on it.
/// </summary>
public class EntityAwardMainUI : MonoBehaviour
{
    public LotteryBtn mCurrentLotteryBtn;

    public void OpenEntityLotteryUI()
    {
        throw new System.NotImplementedException();
    }

    public void CloseEntityLotteryUI()
    {
        gameObject.SetActive(false);
    }
}
