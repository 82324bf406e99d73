using System;

namespace Utilities.Helpers
{
    public enum CloneType
    {
        Shallow,
        Deep
    }

    /// <summary>
    /// Marks how a member is to be copied when its owner is cloned.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class CloneTypeAttribute : Attribute
    {
        public CloneTypeAttribute(CloneType type)
        {
            Type = type;
        }

        public CloneType Type { get; private set; }
    }
}
