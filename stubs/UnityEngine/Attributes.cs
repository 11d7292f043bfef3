// Stand-in for the Unity engine's inspector attributes (UnityEngine.SerializeField, HeaderAttribute, SpaceAttribute,
// ExecuteInEditMode): SerializeField counts for Instantiate's copy; the others only have to exist.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute { }

    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    public class SpaceAttribute : PropertyAttribute
    {
        public readonly float height;
        public SpaceAttribute(float height) { this.height = height; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    // MusicButtonPrefab puts it on a field, so it is allowed anywhere.
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ExecuteInEditMode : Attribute { }
}
