using UnityEngine;

/// <summary>
/// The mystery box of the prewar screen; PlayOpenBox opens it on the reward stored for the bought
/// box.
/// </summary>
public class PELRIMEXPrewarBoxHandle : MonoBehaviour
{
    public void PlayOpenBox()
    {
        throw new System.NotImplementedException();
    }
}
