/// <summary>
/// One goal of a level: its kind (eMainTaskType), the condition (for a letter task the
/// LetterNameConfigData key) and the goal sentence shown.
/// </summary>
public class LevelTaskConfigData
{
    public int taskType;
    public string completeCondition;
    public string lastWord;
}
