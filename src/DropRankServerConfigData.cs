/// <summary>
/// The server's R card drop config: per-run caps, switches (1 = on) and the expiry time in
/// seconds.
/// </summary>
public class DropRankServerConfigData
{
    public int endless_max_drop;
    public int level_max_drop;
    public int endless_switch;
    public int level_switch;
    public uint expire_date;
}
