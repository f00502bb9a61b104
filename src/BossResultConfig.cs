/// <summary>
/// Boss result grade record: a score range, lottery and award counts, a lottery array, a coin
/// amount, a box quality array and a common min/max range.
/// </summary>
public class BossResultConfig
{
    public int grade;

    public int minScoreRange;

    public int maxSoreRange;

    public int lotteryNum;

    public int awardNum;

    public int[] lotteryNumArr;

    public int coinNum;

    public int[] boxQualityArr;

    public int commonMinRange;

    public int commonMaxRange;
}
