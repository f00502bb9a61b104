/// <summary>
/// A win of another player shown in the lottery's scrolling line.
/// </summary>
public class Marquee
{
    public int award_id;

    public string nickname;
}
