// Stand-in for ToLua's type checks (TypeChecker) and per-type traits (TypeTraits, StackTraits,
// DelegateTraits) used to choose overloads and to move typed values on the Lua stack.
using System;
using KType = KeraLua.LuaType;

namespace LuaInterface
{
    public static class TypeChecker
    {
        /// <summary>Whether the Lua value at pos can be passed as t: nil for reference types, numbers for numeric types and enums, and so on.</summary>
        public static bool CheckType(Type t, IntPtr L, int pos)
        {
            if (t == typeof(object)) return true;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (LuaDLL.K(L).Type(pos))
            {
                case KType.Nil:
                case KType.None: return !t.IsValueType || u != t;
                case KType.Number: return (u.IsPrimitive && u != typeof(bool)) || u.IsEnum;
                case KType.String: return u == typeof(string);
                case KType.Boolean: return u == typeof(bool);
                case KType.Function: return typeof(Delegate).IsAssignableFrom(t) || t == typeof(LuaFunction);
                // Only LuaTable accepts a table here, so a Color pushed as a table fails this
                // check; ToLua also matches tables that stand for value types such as Vector3 and
                // Color.
                case KType.Table: return t == typeof(LuaTable);
                case KType.UserData: return t.IsInstanceOfType(ToLua.ToObject(L, pos));
                default: return false;
            }
        }

        public static bool CheckTypes<T1>(IntPtr L, int pos) => TypeTraits<T1>.Check(L, pos);
        public static bool CheckTypes<T1, T2>(IntPtr L, int pos) => TypeTraits<T1>.Check(L, pos) && TypeTraits<T2>.Check(L, pos + 1);
        public static bool CheckTypes<T1, T2, T3>(IntPtr L, int pos) => CheckTypes<T1, T2>(L, pos) && TypeTraits<T3>.Check(L, pos + 2);
        public static bool CheckTypes<T1, T2, T3, T4>(IntPtr L, int pos) => CheckTypes<T1, T2, T3>(L, pos) && TypeTraits<T4>.Check(L, pos + 3);

        public static bool CheckParamsType<T>(IntPtr L, int begin, int count)
        {
            for (int i = 0; i < count; i++)
                if (!TypeTraits<T>.Check(L, begin + i)) return false;
            return true;
        }

        public static bool CheckDelegateType(Type t, IntPtr L, int pos)
        {
            KType lt = LuaDLL.K(L).Type(pos);
            return lt == KType.Nil || lt == KType.Function || t.IsInstanceOfType(ToLua.ToObject(L, pos));
        }

        public static bool CheckEnumType(Type t, IntPtr L, int pos)
        {
            return LuaDLL.K(L).Type(pos) == KType.Number || t.IsInstanceOfType(ToLua.ToObject(L, pos));
        }
    }

    public static class TypeTraits<T>
    {
        public static Func<IntPtr, int, bool> Check = (L, pos) => TypeChecker.CheckType(typeof(T), L, pos);

        public static void Init(Func<IntPtr, int, bool> check) { if (check != null) Check = check; }
    }

    public static class StackTraits<T>
    {
        public static Action<IntPtr, T> Push = (L, o) => ToLua.PushVarObject(L, o);

        public static T Check(IntPtr L, int pos)
        {
            object o = TypeChecker.CheckType(typeof(T), L, pos) ? ToLua.ToVarObject(L, pos) : throw LuaDLL.ArgError(L, pos, typeof(T).Name);
            return (T)ToLua.ChangeType(o, typeof(T));
        }
    }

    public delegate T DelegateCreate<T>(LuaFunction func, LuaTable self, bool flag);

    public static class DelegateTraits<T> where T : Delegate
    {
        static DelegateCreate<T> create = (func, self, flag) => (T)LuaDelegate.Build(typeof(T), new LuaDelegate(func, flag ? self : null));

        public static void Init(DelegateCreate<T> c)
        {
            create = c;
            LuaDelegate.creators[typeof(T)] = (f, s, flag) => c(f, s, flag);
        }

        public static T Create(LuaFunction func) => create(func, null, false);

        public static T Create(LuaFunction func, LuaTable self) => create(func, self, true);
    }
}
