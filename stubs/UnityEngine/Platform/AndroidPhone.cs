// Part of the stand-in for the Unity engine: the phone that answers AndroidJavaClass calls.
// Each static Java method answers from stubs/Phone/phone.json: a plain value is the return value; an object
// gives "return", and a "reply" sent with UnitySendMessage to the GameObject and method named by the call's
// arguments at the positions in "to" ("$N" in a reply is the N-th argument). Replies arrive at the start of the next frame.
// A pay request is always answered with PayReply (unpaid); only a test sets it otherwise.
// A method missing from the file fails as Java does (NoSuchMethodError).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static partial class AndroidPhone
    {
        public const string Unpaid = "{\"code\":-1,\"msg\":\"unpaid\"}";

        public sealed class JavaCall
        {
            public string ClassName;
            public string Method;
            public object[] Args;

            public override string ToString()
            {
                return $"{ClassName}.{Method}({string.Join(", ", Args.Select(Text))})";
            }
        }

        public static string PayReply = Unpaid;

        static readonly List<JavaCall> calls = new List<JavaCall>();
        static JsonElement settings;
        static bool loaded;

        public static JavaCall[] Calls
        {
            get { lock (calls) return calls.ToArray(); }
        }

        public static void Reset()
        {
            lock (calls)
            {
                calls.Clear();
                PayReply = Unpaid;
                loaded = false;
            }
        }

        /// <summary>UnitySendMessage: delivered to the named GameObject at the start of the next frame.</summary>
        public static void UnitySendMessage(string obj, string func, string msg)
        {
            EngineLoop.Post(() =>
            {
                var go = GameObject.Find(obj);
                if (go == null)
                    Debug.LogWarning($"[phone] UnitySendMessage: no GameObject {obj} for {func}");
                else
                    go.SendMessage(func, msg);
            });
        }

        internal static object Call(string className, string method, object[] args, Type returnType)
        {
            var call = new JavaCall { ClassName = className, Method = method, Args = args };
            JsonElement answer;
            lock (calls)
            {
                calls.Add(call);
                if (!loaded)
                {
                    var file = Path.Combine(Application.dataPath, "..", "stubs", "Phone", "phone.json");
                    settings = JsonDocument.Parse(File.ReadAllText(file)).RootElement.Clone();
                    loaded = true;
                }
                if (!settings.TryGetProperty(className, out var cls))
                    throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
                if (!cls.TryGetProperty(method, out answer))
                    throw new AndroidJavaException($"java.lang.NoSuchMethodError: no static method \"{method}\" in {className}");
            }
            Debug.Log("[phone] " + call);

            JsonElement ret = answer;
            if (answer.ValueKind == JsonValueKind.Object)
            {
                answer.TryGetProperty("return", out ret);
                if (answer.TryGetProperty("to", out var to))
                {
                    string reply = method == "pay" ? PayReply
                        : answer.TryGetProperty("reply", out var r) ? r.GetString() : null;
                    if (reply != null)
                    {
                        for (int i = args.Length - 1; i >= 0; i--)
                            reply = reply.Replace("$" + i, Text(args[i]));
                        UnitySendMessage(Text(args[to[0].GetInt32()]), Text(args[to[1].GetInt32()]), reply);
                    }
                }
            }
            if (method == "quit")
                Application.Quit();
            return Convert(ret, returnType);
        }

        static object Convert(JsonElement value, Type type)
        {
            if (type == typeof(void)) return null;
            if (value.ValueKind == JsonValueKind.Undefined || value.ValueKind == JsonValueKind.Null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string) && value.ValueKind == JsonValueKind.String) return value.GetString();
            if (type == typeof(int) && value.ValueKind == JsonValueKind.Number) return value.GetInt32();
            if (type == typeof(bool) && (value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False))
                return value.GetBoolean();
            throw new AndroidJavaException($"java.lang.ClassCastException: {value.ValueKind} cannot be returned as {type.Name}");
        }

        static string Text(object arg)
        {
            switch (arg)
            {
                case null: return "null";
                case byte[] bytes: return $"byte[{bytes.Length}]";
                case bool b: return b ? "true" : "false";
                default: return arg.ToString();
            }
        }
    }
}
