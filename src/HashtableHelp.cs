using System.Collections;

/// <summary>
/// Parameter table for analytics flows (DsTrack.mutableFlowNew): a Hashtable filled with Add.
/// </summary>
public class HashtableHelp : Hashtable
{
}
