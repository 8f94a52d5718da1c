using System;

namespace ETModel
{
    /// <summary>
    /// Marks a field of a UIBaseRefer that MonoInject leaves alone.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NotInjectFieldAttribute : Attribute
    {
    }
}
