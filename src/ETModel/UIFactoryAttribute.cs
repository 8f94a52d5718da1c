/*
 * Class-only attribute that tags a UI factory with the type string passed to its constructor.
 */
using System;

namespace ETModel
{
    [AttributeUsage(AttributeTargets.Class)]
    public class UIFactoryAttribute : BaseAttribute
    {
        public string Type { get; }

        public UIFactoryAttribute(string type)
        {
            Type = type;
        }
    }
}
