/// <summary>
/// Three NPC kinds numbered 0 to 2.
/// </summary>
public enum eNpcType : int {
    eNpcType_Npc01 = 0,
    eNpcType_Npc02 = 1,
    eNpcType_Npc03 = 2,
}
