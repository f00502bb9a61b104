/// <summary>
/// Spell config row (Config/CharacterSpellsData), keyed by CHARACTER_SPELLS_TYPE. "#" in
/// spellsDescribe stands for spellsFunctionValue.
/// </summary>
public class CharacterSpellsData
{
    public string spellsName;

    public string spellsDescribe;

    public int spellsFunctionValue;

    public string icon;
}
