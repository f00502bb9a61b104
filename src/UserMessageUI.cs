using UnityEngine;

/// <summary>
/// Form in which the player sends a message or updates the contact details.
/// </summary>
public class UserMessageUI : MonoBehaviour
{
    public void OpenUserMessageUI()
    {
        throw new System.NotImplementedException();
    }
}
