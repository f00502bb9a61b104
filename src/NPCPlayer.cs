using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A computer-run runner; QueuedNPCPlayers holds those waiting in the run, the first being the
/// current one.
/// </summary>
public class NPCPlayer : MonoBehaviour
{
    public static List<NPCPlayer> QueuedNPCPlayers = new List<NPCPlayer>();

    private CharacterStats mCurCharacterStats;

    public CharacterStats getCurCharacterStats
    {
        get { return mCurCharacterStats; }
    }
}
