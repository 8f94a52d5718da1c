// Stand-in for ToLua's references to Lua values (LuaFunction, LuaTable), Lua-backed delegates
// (LuaDelegate) and the event operand of "obj.Event = obj.Event + f" (EventObject).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        const int REG = (int)KeraLua.LuaRegistry.Index;
        protected LuaState state;
        protected int reference = -1;

        protected LuaBaseRef(IntPtr L, int pos)
        {
            state = LuaState.Get(L);
            KLua l = LuaDLL.K(L);
            l.PushCopy(pos);
            reference = l.Ref(KeraLua.LuaRegistry.Index);
        }

        internal void Push() => state.lua.RawGetInteger(REG, reference);

        ~LuaBaseRef() { if (reference > 0) state?.Unref(reference); }

        public void Dispose()
        {
            if (reference > 0 && state.lua != null) state.lua.Unref(KeraLua.LuaRegistry.Index, reference);
            reference = -1;
            GC.SuppressFinalize(this);
        }

        /// <summary>Two references are equal when they point at the same Lua value.</summary>
        public override bool Equals(object o)
        {
            if (!(o is LuaBaseRef r) || r.state != state) return false;
            if (ReferenceEquals(r, this)) return true;
            Push();
            r.Push();
            bool eq = state.lua.RawEqual(-1, -2);
            state.lua.Pop(2);
            return eq;
        }

        public override int GetHashCode()
        {
            Push();
            int h = state.lua.ToPointer(-1).GetHashCode();
            state.lua.Pop(1);
            return h;
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        public LuaFunction(IntPtr L, int pos) : base(L, pos) { }

        /// <summary>Calls the function with the arguments; a Lua error becomes a LuaException.</summary>
        public object[] Call(params object[] args)
        {
            KLua l = state.lua;
            int top = l.GetTop();
            Push();
            if (args != null)
                foreach (object a in args) ToLua.PushVarObject(state.L, a);
            return state.PCall(args == null ? 0 : args.Length, top);
        }

        public R Invoke<R>(params object[] args)
        {
            object[] ret = Call(args);
            return (R)ToLua.ChangeType(ret.Length > 0 ? ret[0] : null, typeof(R));
        }
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(IntPtr L, int pos) : base(L, pos) { }

        /// <summary>
        /// The indexer only reads in this stub, with no setter, unlike ToLua's LuaTable, whose
        /// string indexer can also assign a field.
        /// </summary>
        public object this[string key]
        {
            get
            {
                KLua l = state.lua;
                Push();
                l.GetField(-1, key);
                object o = ToLua.ToVarObject(state.L, -1);
                l.Pop(2);
                return o;
            }
        }
    }

    /// <summary>Target of a delegate that calls a Lua function (with self first when bound to a table).</summary>
    public class LuaDelegate
    {
        public LuaFunction func;
        public LuaTable self;
        public MethodInfo method;

        public LuaDelegate(LuaFunction func) { this.func = func; }

        public LuaDelegate(LuaFunction func, LuaTable self) { this.func = func; this.self = self; }

        public object[] Call(params object[] args)
        {
            return self == null ? func.Call(args) : func.Call(new object[] { self }.Concat(args).ToArray());
        }

        public object Invoke(Type ret, object[] args)
        {
            object[] r = Call(args);
            return ToLua.ChangeType(r.Length > 0 ? r[0] : null, ret);
        }

        public override bool Equals(object o)
        {
            return o is LuaDelegate d && Equals(func, d.func) && Equals(self, d.self);
        }

        public override int GetHashCode() => func == null ? 0 : func.GetHashCode();

        static readonly Dictionary<Type, Func<LuaDelegate, Delegate>> builders = new Dictionary<Type, Func<LuaDelegate, Delegate>>();
        internal static readonly Dictionary<Type, Func<LuaFunction, LuaTable, bool, Delegate>> creators = new Dictionary<Type, Func<LuaFunction, LuaTable, bool, Delegate>>();

        /// <summary>A delegate of type t calling func: through the factory registered for t, else built from t's signature.</summary>
        public static Delegate Create(Type t, LuaFunction func, LuaTable self)
        {
            if (creators.TryGetValue(t, out var create)) return create(func, self, self != null);
            // With no creator registered for t, this stub builds the delegate from t's signature,
            // whereas ToLua's DelegateFactory raises an error for a delegate type that was not
            // registered.
            return Build(t, new LuaDelegate(func, self));
        }

        /// <summary>Builds a delegate of type t whose body packs its arguments and calls target.Invoke.</summary>
        public static Delegate Build(Type t, LuaDelegate target)
        {
            if (!builders.TryGetValue(t, out var build))
            {
                MethodInfo inv = t.GetMethod("Invoke");
                ParameterExpression[] ps = inv.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
                ParameterExpression tp = Expression.Parameter(typeof(LuaDelegate), "target");
                Expression call = Expression.Call(tp, typeof(LuaDelegate).GetMethod("Invoke"), Expression.Constant(inv.ReturnType),
                    Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
                Expression body = inv.ReturnType == typeof(void) ? call : Expression.Convert(call, inv.ReturnType);
                build = Expression.Lambda<Func<LuaDelegate, Delegate>>(Expression.Lambda(t, body, ps), tp).Compile();
                builders[t] = build;
            }
            Delegate d = build(target);
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>Value of an event read from Lua; "+ f" and "- f" give the operation the event's setter applies.</summary>
    public class EventObject
    {
        public EventOp op = EventOp.None;
        public Delegate func;
        public Type type;

        public EventObject(Type t) { type = t; }

        // One delegate per (event type, Lua function), so that "- f" removes what "+ f" added.
        static readonly Dictionary<(Type, LuaFunction), Delegate> made = new Dictionary<(Type, LuaFunction), Delegate>();

        internal static void Register(LuaState state)
        {
            state.BeginModule(null);
            state.BeginClass(typeof(EventObject), typeof(object));
            state.RegFunction("__add", Add);
            state.RegFunction("__sub", Sub);
            state.EndClass();
            state.EndModule();
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Add(IntPtr L) => Apply(L, EventOp.Add);

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Sub(IntPtr L) => Apply(L, EventOp.Sub);

        static int Apply(IntPtr L, EventOp op)
        {
            try
            {
                EventObject ev = (EventObject)ToLua.CheckObject(L, 1, typeof(EventObject));
                Delegate d = ToLua.ToObject(L, 2) as Delegate;
                if (d == null)
                {
                    LuaFunction f = ToLua.CheckLuaFunction(L, 2);
                    if (!made.TryGetValue((ev.type, f), out d)) made[(ev.type, f)] = d = LuaDelegate.Create(ev.type, f, null);
                }
                ToLua.Push(L, new EventObject(ev.type) { op = op, func = d });
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }
    }
}
