/// <summary>
/// The lottery data: its version, the raw JSON kept for the local cache, the prizes and the
/// buttons of the four tabs (button1 integral, button2 diamond, button3 coin, button4 award).
/// </summary>
public class LotteryVo
{
    public string version;

    public string json;

    public LotteryItem[] lottery;

    public LotteryButton[] button1;

    public LotteryButton[] button2;

    public LotteryButton[] button3;

    public LotteryButton[] button4;
}
