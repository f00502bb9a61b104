using UnityEngine;

/// <summary>
/// The award panel under the drop ranking: the awards of the player's tier.
/// </summary>
public class DropAwardRoot : MonoBehaviour
{
    public UILabel mRangeLabel = null;
    public UILabel mAwardLabel = null;

    /// <summary>
    /// With no tier the panel opens with empty labels.
    /// </summary>
    public void OpenDropAwardPanel(RankRangeAwardData data)
    {
        this.gameObject.SetActive(true);
        string range = string.Empty;
        string award = string.Empty;
        if (data != null)
        {
            range = data.strRange;
            if (data.strNames != null)
            {
                for (int i = 0; i < data.strNames.Length; i++)
                {
                    award += data.strNames[i] + "x" + data.nNumber[i] + " ";
                }
            }
        }
        mRangeLabel.text = range;
        mAwardLabel.text = award.Trim();
    }

    public void CloseThisPanel()
    {
        this.gameObject.SetActive(false);
    }
}
