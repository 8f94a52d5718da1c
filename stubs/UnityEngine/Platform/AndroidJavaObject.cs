// Part of the stand-in for the Unity engine: Java objects and classes, answered by the phone (AndroidPhone).
using System;

namespace UnityEngine
{
    public partial class AndroidJavaObject
    {
        protected readonly string className;

        /// <summary>
        /// Unity's constructor also takes arguments and creates a Java instance; here only the
        /// class name is kept, and every call goes to AndroidPhone as a static call.
        /// </summary>
        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            AndroidPhone.Call(className, methodName, args ?? Array.Empty<object>(), typeof(void));
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return (ReturnType)AndroidPhone.Call(className, methodName, args ?? Array.Empty<object>(), typeof(ReturnType));
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)AndroidPhone.Call(className, fieldName, Array.Empty<object>(), typeof(FieldType));
        }
    }

    public partial class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    public partial class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message)
        {
        }
    }
}
