// Stands in for Unity's engine API: small engine enums (values as in Unity).
namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public enum WrapMode { Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public enum AnimationPlayMode { Stop = 0, Queue = 1, Mix = 2 }

    public enum TouchPhase { Began = 0, Moved = 1, Ended = 3 }

    public enum RuntimePlatform { Android = 11 }

    public enum KeyCode
    {
        Escape = 27,
        Mouse0 = 323
    }
}
