/// <summary>
/// Character spells; CharacterSpellsData and the characters' spellsData are keyed by these.
/// </summary>
public enum CHARACTER_SPELLS_TYPE : int {
    SPELLS_DOUBLE_COIN = 1,
}
