/// <summary>
/// The mystery boxes that move along the track in a run; CatchCount is the number caught in the
/// current run.
/// </summary>
public class MovingBoxMgr
{
    static MovingBoxMgr instance;

    public static MovingBoxMgr ShareInstance
    {
        get
        {
            if (instance == null)
            {
                instance = new MovingBoxMgr();
            }
            return instance;
        }
    }

    public int CatchCount
    {
        get;
        set;
    }

    public void Reset()
    {
        CatchCount = 0;
    }

    /// <summary>
    /// When a run ends, a box still in reach would be caught. No moving box is placed on the
    /// track here, so there is none to catch.
    /// </summary>
    public void CheckIsCanCatchBox()
    {
    }
}
