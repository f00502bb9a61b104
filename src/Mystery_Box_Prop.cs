/// <summary>
/// Mystery box config (Config/Mystery_Box_Prop, keyed by box type). The arrays run in parallel:
/// slot i gives items[i] of kind itemTypes[i], nums[i] of it, when a roll of 0..9999 falls in
/// props[i].startNum..endNum.
/// </summary>
public class Mystery_Box_Prop
{
    public enum MYSTERY_BOX_TYPE : int {
        cached_normal_box = 1,
        cached_fuben_box = 2,
        bought_box = 3,
    }

    /// <summary>
    /// Roll range of one slot, both ends included.
    /// </summary>
    public class Prop
    {
        public int startNum;

        public int endNum;
    }

    public int[] items;

    public int[] itemTypes;

    public int[] nums;

    public string[] models;

    public string[] infos;

    public Prop[] props;
}
