using UnityEngine;

/// <summary>
/// Base of the game's lazily created singletons: the first use of Instance makes a new object
/// named after the type that holds the component.
/// </summary>
public class ISingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T mInstance;

    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                mInstance = go.AddComponent<T>();
            }
            return mInstance;
        }
    }
}
