using System.Collections;

/// <summary>
/// Boss props: seconds between props, the chance (0..99) of one prop rather than two, and the
/// weighted prop list.
/// </summary>
public class NetBossPropInfo
{
    public int prop_cd;

    public int one_prop_range;

    [JSONReader.ElementType(typeof(NetPropListInfo))]
    public ArrayList prop_list;
}
