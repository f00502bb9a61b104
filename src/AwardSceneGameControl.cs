/// <summary>
/// State of the award scene within a run: CreateProp asks the next packaged piece for a glide
/// prop, Wait means the prop is on the track.
/// </summary>
public class AwardSceneGameControl
{
    public enum eASGameState
    {
        eASGameState_Nor,
        eASGameState_CreateProp,
        eASGameState_Wait
    }

    private static AwardSceneGameControl instance;

    public static AwardSceneGameControl Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AwardSceneGameControl();
            }
            return instance;
        }
    }

    public eASGameState mASGameState = eASGameState.eASGameState_Nor;

    /// <summary>
    /// The award scene is over (its glide prop was missed or flown): the state goes back to
    /// none and the glide panel closes, which hands the run back (GameController.TriggerEndPlayAs).
    /// </summary>
    public void EndAwardScene()
    {
        mASGameState = eASGameState.eASGameState_Nor;
        IDSASCullPanelMgr.Instance.Open(false);
    }
}
