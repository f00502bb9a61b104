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

    public void CheckIsCanCatchBox()
    {
        throw new System.NotImplementedException();
    }
}
