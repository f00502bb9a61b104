/// <summary>
/// Unlock text of a play mode (Config/ModelUnLockConditionData), keyed by the GameType value.
/// </summary>
public class ModelUnLockConditionData
{
    public string strModelLockCondition;
}
