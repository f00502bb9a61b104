using UnityEngine;

/// <summary>
/// The super gift tab of the shop ("UI/SuperGiftMainUI").
/// </summary>
public class SuperGiftMainUI : MonoBehaviour
{
    public void Open()
    {
        throw new System.NotImplementedException();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
