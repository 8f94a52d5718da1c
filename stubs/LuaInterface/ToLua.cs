// Stand-in for ToLua's ToLua class and ObjectTranslator: moving values between C# and the Lua stack.
// C# objects live in Lua as full userdata holding an id into the translator, with the metatable of
// their class; enums travel as integers.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;

namespace LuaInterface
{
    public class ObjectTranslator
    {
        readonly List<object> objects = new List<object>();
        readonly Stack<int> free = new Stack<int>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        internal int Add(object o)
        {
            int id;
            if (free.Count > 0) { id = free.Pop(); objects[id] = o; }
            else { id = objects.Count; objects.Add(o); }
            if (!o.GetType().IsValueType) ids[o] = id;
            return id;
        }

        internal bool TryGetId(object o, out int id) => ids.TryGetValue(o, out id);

        internal object Get(int id) => id >= 0 && id < objects.Count ? objects[id] : null;

        internal void Set(int id, object o) => objects[id] = o;

        internal void Free(IntPtr ud)
        {
            if (ud == IntPtr.Zero) return;
            int id = Marshal.ReadInt32(ud);
            object o = Get(id);
            if (o == null) return;
            objects[id] = null;
            free.Push(id);
            if (ids.TryGetValue(o, out int cur) && cur == id) ids.Remove(o);
        }
    }

    public static partial class ToLua
    {
        const int REG = (int)KeraLua.LuaRegistry.Index;

        static KLua K(IntPtr L) => LuaDLL.K(L);

        // ---- C# to Lua ----

        public static void PushObject(IntPtr L, object o)
        {
            if (o == null) { K(L).PushNil(); return; }
            bool done = false;
            PushUnity(L, o, ref done);
            if (done) return;
            LuaState state = LuaState.Get(L);
            KLua l = K(L);
            ObjectTranslator tr = state.translator;
            bool byRef = !o.GetType().IsValueType;
            if (byRef && tr.TryGetId(o, out int old))
            {
                l.RawGetInteger(REG, state.uboxRef);
                if (l.RawGetInteger(-1, old) == KType.UserData) { l.Remove(-2); return; }
                l.Pop(2);
            }
            int id = tr.Add(o);
            int meta = state.GetMetaRef(o.GetType());
            Marshal.WriteInt32(l.NewUserData(4), id);
            l.RawGetInteger(REG, meta);
            l.SetMetaTable(-2);
            if (byRef)
            {
                l.RawGetInteger(REG, state.uboxRef);
                l.PushCopy(-2);
                l.RawSetInteger(-2, id);
                l.Pop(1);
            }
        }

        public static void PushSealed<T>(IntPtr L, T o) => PushObject(L, o);

        public static void PushValue<T>(IntPtr L, T o) where T : struct => PushObject(L, o);

        public static void Push(IntPtr L, object o) => PushVarObject(L, o);

        /// <summary>Pushes any value by its run-time type.</summary>
        public static void PushVarObject(IntPtr L, object o)
        {
            KLua l = K(L);
            switch (o)
            {
                case null: l.PushNil(); break;
                case string s: l.PushString(s); break;
                case bool b: l.PushBoolean(b); break;
                // Enums reach Lua as plain integers here, unlike ToLua, which pushes an enum as
                // userdata of its type.
                case Enum e: l.PushInteger(Convert.ToInt64(e)); break;
                case double d: LuaDLL.lua_pushnumber(L, d); break;
                case float f: LuaDLL.lua_pushnumber(L, f); break;
                case decimal m: l.PushNumber((double)m); break;
                // A ulong becomes a Lua integer, so values above long.MaxValue turn negative;
                // ToLua pushes it as uint64 userdata instead.
                case ulong u: l.PushInteger(unchecked((long)u)); break;
                case char c: l.PushInteger(c); break;
                // Other integer primitives, long included, become Lua integers here, while ToLua
                // pushes a long as int64 userdata.
                case IConvertible c when o.GetType().IsPrimitive: l.PushInteger(c.ToInt64(null)); break;
                case LuaBaseRef r: r.Push(); break;
                default: PushObject(L, o); break;
            }
        }

        /// <summary>Engine values that are not plain userdata (ToLua.Unity.cs).</summary>
        static partial void PushUnity(IntPtr L, object o, ref bool done);

        public static void SetBack(IntPtr L, int pos, object o)
        {
            IntPtr ud = K(L).ToUserData(pos);
            if (ud != IntPtr.Zero) LuaState.Get(L).translator.Set(Marshal.ReadInt32(ud), o);
        }

        // ---- Lua to C# ----

        public static object ToObject(IntPtr L, int pos)
        {
            KLua l = K(L);
            if (l.Type(pos) != KType.UserData) return null;
            IntPtr ud = l.ToUserData(pos);
            return ud == IntPtr.Zero ? null : LuaState.Get(L).translator.Get(Marshal.ReadInt32(ud));
        }

        public static string ToString(IntPtr L, int pos)
        {
            KLua l = K(L);
            KType t = l.Type(pos);
            return t == KType.String || t == KType.Number ? l.ToString(pos, false) : null;
        }

        /// <summary>Any Lua value as an object: numbers as long or double, tables and functions as references.</summary>
        public static object ToVarObject(IntPtr L, int pos)
        {
            KLua l = K(L);
            switch (l.Type(pos))
            {
                case KType.Boolean: return l.ToBoolean(pos);
                // Integer values come back as long here, while ToLua returns each Lua number as a
                // double.
                case KType.Number: return l.IsInteger(pos) ? (object)l.ToInteger(pos) : l.ToNumber(pos);
                case KType.String: return l.ToString(pos, false);
                case KType.UserData: return ToObject(L, pos);
                case KType.Table: return new LuaTable(L, pos);
                case KType.Function: return new LuaFunction(L, pos);
                default: return null;
            }
        }

        public static object[] ToParamsObject(IntPtr L, int pos, int count)
        {
            object[] list = new object[Math.Max(count, 0)];
            for (int i = 0; i < list.Length; i++) list[i] = ToVarObject(L, pos + i);
            return list;
        }

        /// <summary>A Lua value converted to type t (numbers, enums, strings, objects); throws when it does not fit.</summary>
        public static object ChangeType(object o, Type t)
        {
            if (t == typeof(void)) return null;
            if (o == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(o)) return o;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsEnum) return Enum.ToObject(u, Convert.ToInt64(o));
            if (u == typeof(string) && (o is long || o is double)) return Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture);
            if (u.IsPrimitive && o is IConvertible) return Convert.ChangeType(o, u, System.Globalization.CultureInfo.InvariantCulture);
            if (o is LuaFunction f && typeof(Delegate).IsAssignableFrom(t)) return LuaDelegate.Create(t, f, null);
            throw new InvalidCastException("cannot convert " + o.GetType().Name + " to " + t.Name);
        }

        static LuaException ArgError(IntPtr L, int pos, Type t)
        {
            return LuaDLL.ArgError(L, pos, t.Name);
        }

        public static object CheckObject(IntPtr L, int pos, Type t)
        {
            KLua l = K(L);
            KType lt = l.Type(pos);
            if (lt == KType.Nil || lt == KType.None) return t.IsValueType ? throw ArgError(L, pos, t) : (object)null;
            if (t.IsEnum && lt == KType.Number) return Enum.ToObject(t, (long)l.ToNumber(pos));
            object o = ToObject(L, pos);
            if (o != null && t.IsInstanceOfType(o)) return o;
            throw ArgError(L, pos, t);
        }

        public static object CheckObject<T>(IntPtr L, int pos) where T : class => CheckObject(L, pos, typeof(T));

        public static string CheckString(IntPtr L, int pos)
        {
            KLua l = K(L);
            KType t = l.Type(pos);
            if (t == KType.String || t == KType.Number) return l.ToString(pos, false);
            if (t == KType.Nil || t == KType.None) return null;
            throw LuaDLL.ArgError(L, pos, "string");
        }

        public static byte[] CheckByteBuffer(IntPtr L, int pos)
        {
            KLua l = K(L);
            KType t = l.Type(pos);
            if (t == KType.String) return l.ToBuffer(pos, false);
            if (t == KType.Nil || t == KType.None) return null;
            throw LuaDLL.ArgError(L, pos, "string");
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = K(L).GetTop();
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int pos)
        {
            if (K(L).Type(pos) != KType.Function) throw LuaDLL.ArgError(L, pos, "function");
            return new LuaFunction(L, pos);
        }

        public static LuaTable CheckLuaTable(IntPtr L, int pos)
        {
            if (K(L).Type(pos) != KType.Table) throw LuaDLL.ArgError(L, pos, "table");
            return new LuaTable(L, pos);
        }

        public static Delegate CheckDelegate<T>(IntPtr L, int pos) where T : Delegate
        {
            switch (K(L).Type(pos))
            {
                case KType.Nil:
                case KType.None:
                    return null;
                case KType.Function:
                    return DelegateTraits<T>.Create(new LuaFunction(L, pos));
                default:
                    if (ToObject(L, pos) is T d) return d;
                    throw ArgError(L, pos, typeof(T));
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            try
            {
                object o = ToObject(L, 1);
                LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }
    }
}
