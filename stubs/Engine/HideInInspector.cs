// Stand-in for Unity's HideInInspector (the engine is not here): an editor-only mark with no effect.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
