using System.Collections;

/// <summary>
/// Receives the decoded reply of a server message, or null when the post failed.
/// </summary>
public delegate void DelegatePesponse(Hashtable ht);
