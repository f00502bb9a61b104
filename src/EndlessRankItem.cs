using UnityEngine;

/// <summary>
/// One row of the rank window.
/// </summary>
public class EndlessRankItem : MonoBehaviour, UIUpdateItemUtility.IUpdateItem<EndlessRankData>
{
    public UILabel mRankLab = null;
    public UILabel mNameLab = null;
    public UILabel mScoreLab = null;

    /// <summary>
    /// Drop rows carry drops and score rows carry score, so the row shows whichever is set.
    /// </summary>
    public void UpdateItem(EndlessRankData data)
    {
        mRankLab.text = data.rank + string.Empty;
        mNameLab.text = data.name;
        mScoreLab.text = string.Empty + (data.drops != 0 ? data.drops : data.score);
    }
}
