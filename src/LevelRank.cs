using UnityEngine;

/// <summary>
/// The rank list of the chosen level (ChooseLevelUI.LevelRankUI).
/// </summary>
public class LevelRank : MonoBehaviour
{
    public void RealUpdateUI()
    {
        throw new System.NotImplementedException();
    }

    public void TryUpdateRankUI()
    {
        throw new System.NotImplementedException();
    }
}
