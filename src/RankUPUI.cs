/*
 * Shows the player's standing on a stage after a pass. With a rank gain, iTween counts the shown
 * rank from the old rank down to the new one over one second while the gained-places label counts
 * up, and a scale tween on upRoot plays at the end. Without a gain, only the current rank and the
 * share of players passed are shown.
 */
using UnityEngine;


public class RankUPUI : MonoBehaviour {

    const float totalAnimTime = 1.0f;
    
    public UISprite AmazingSpr;
    public UISprite Wspr;
    public UISprite RankAtrWord;
    public UILabel RankAndPercentLab;
    public UILabel CurRankLab;
    public UILabel UPRankLab;

    public GameObject upRoot;

    float thisPercent;
    int StartCurRank;   //begin of tweenSet
    int curRank;
    int curUPrank;

    /// <summary>
    /// curRank is the rank before the pass and upRank the places gained; the animation runs from
    /// curRank to curRank - upRank. Example: 120 and 20 count down to 100.
    /// </summary>
    public void UpdateRankUPPanel(int curRank, int upRank, float percent)
    {
        gameObject.SetActive(true);

        thisPercent = percent;
        StartCurRank = curRank;

        if (upRank > 0)
        {
            this.curRank = curRank;
            updateWidgetState(true);
            RankAndPercentLab.text = rankUPDescString;
            UPRankLab.text = "0";
            tweenNumber(curRank, curRank-upRank);

            
        }
        else
        {
            updateWidgetState(false);
            CurRankLab.text = "当前排名 [FEEF00]" + curRank + "[-] 名";
            RankAndPercentLab.text = normalDescString;
        }
       
    }


    string normalDescString
    {
        get
        {
            // Turns the stored fraction into a percentage rounded to three decimals, so 0.123456
            // shows as 12.346.
            double percent = System.Math.Round(thisPercent*100,3);
            return "超过全国 [FEEF00]" + percent + "[-]%的玩家";
        }
    }

   

    string rankUPDescString
    {
        get
        {

            double percent = System.Math.Round(thisPercent * 100, 3);
            return "当前排名 [FEEF00]" + curRank + "[-] 名, 超过全国 [FEEF00]"+percent+"%[-]的玩家";
        }
    }


    void tweenNumber(int cur,int des)
    {
        // iTween calls onUpdate and onAnimComplete by name on this GameObject, so renaming those
        // methods stops the label updates and the closing shake.
        iTween.ValueTo(
            gameObject,
            iTween.Hash
                (
                    "from",cur,
                    "to",des,
                    "onupdate","onUpdate",
                    "oncomplete","onAnimComplete",
                    "time",totalAnimTime
                )
            );
    }

   
    void onUpdate(float step)
    {
        curRank = (int)step;
        // Places gained so far. Example: a start of 120 and a current value of 110 show 10.
        curUPrank = StartCurRank - curRank;
        upDataRankLabel();
    }

    void onAnimComplete()
    {
        doShakeAnim();
    }

    void upDataRankLabel()
    {
        RankAndPercentLab.text = rankUPDescString;
        UPRankLab.text = curUPrank.ToString();
    }

    //真正的关闭
    void resetAnimSet()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The W sprite stays hidden unless isShowW is passed as true.
    /// </summary>
    void updateWidgetState(bool isRankUP, bool isShowW = false)
    {
        CurRankLab.gameObject.SetActive(!isRankUP);
        AmazingSpr.gameObject.SetActive(isRankUP);
        RankAtrWord.gameObject.SetActive(isRankUP);
        UPRankLab.gameObject.SetActive(isRankUP);
        Wspr.gameObject.SetActive(isShowW);
    }

    void doShakeAnim()
    {
        TweenScale tween0 = upRoot.GetComponent<TweenScale>();
        if (tween0 != null)
        {
            tween0.ResetToBeginning();
            tween0.PlayForward();
        }
    }
    
}
