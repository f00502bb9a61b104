/// <summary>
/// A word to collect letter by letter.
/// </summary>
public class LetterNameConfigData
{
    public string strLetterName;
}
