using System;

namespace Brivolio
{
    /// <summary>
    /// Marks a type that the Lua side calls (the binding generator exports it).
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LuaCallCSAttribute : Attribute
    {
    }
}
