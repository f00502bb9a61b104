// Stands in for Unity's engine API: the attributes scripts put on fields. [SerializeField] marks a
// private field that Instantiate copies and views may set; HideInInspector has no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
