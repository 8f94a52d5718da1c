// Stand-in for ToLua's LuaState (state, registration API, script loading) over KeraLua's Lua 5.4.
using System;
using System.Collections.Generic;
using System.Text;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;
using KStatus = KeraLua.LuaStatus;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        const int REG = (int)KeraLua.LuaRegistry.Index;

        // Lua half of the runtime: the error check around C# functions and the class lookups.
        // Class table = metatable of its instances; ".get"/".set" hold property accessors,
        // ".base" the base class table.
        const string Boot = @"
local MARK = ...
local rawget, getmetatable, error, tostring = rawget, getmetatable, error, tostring
local function chk(a, ...)
  if a == MARK then error((...), 2) end
  return a, ...
end
local function wrap(f) return function(...) return chk(f(...)) end end
-- as in Lua 5.1, __eq runs only for two objects that share it; other pairs are unequal
local function eq(f)
  return function(a, b)
    local ma, mb = getmetatable(a), getmetatable(b)
    if rawget(ma, '__eq') ~= rawget(mb, '__eq') then return false end
    return f(a, b)
  end
end
local function lookup(m, o, k)
  while m do
    local v = rawget(m, k)
    if v ~= nil then return v end
    local g = rawget(m, '.get')
    g = g and g[k]
    if g then return g(o) end
    m = rawget(m, '.base')
  end
end
local function assign(m, o, k, v)
  while m do
    local s = rawget(m, '.set')
    s = s and s[k]
    if s then return s(o, v) end
    local g = rawget(m, '.get')
    if g and g[k] then error('property ' .. tostring(k) .. ' is read-only', 2) end
    m = rawget(m, '.base')
  end
  error('field or property ' .. tostring(k) .. ' does not exist', 2)
end
return wrap, eq,
  function(o, k) return lookup(getmetatable(o), o, k) end,
  function(o, k, v) return assign(getmetatable(o), o, k, v) end,
  { __index = function(t, k) return lookup(t, t, k) end, __newindex = function(t, k, v) return assign(t, t, k, v) end }
";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static LuaState main;

        internal KLua lua;
        public IntPtr L;
        internal int errorMarkRef, wrapRef, eqRef, indexRef, newindexRef, staticRef, tracebackRef, uboxRef;
        internal readonly ObjectTranslator translator = new ObjectTranslator();
        readonly Dictionary<Type, int> metas = new Dictionary<Type, int>();
        readonly List<Delegate> alive = new List<Delegate>();
        readonly Queue<int> unrefs = new Queue<int>();
        readonly KeraLua.LuaFunction gcFunc, searcher;

        /// <summary>Reads a script by module name ("a.b" or "a/b"); null when not found.</summary>
        public Func<string, byte[]> ReadFile;

        public LuaState()
        {
            lua = new KLua(true) { Encoding = Encoding.UTF8 };
            L = lua.Handle;
            LuaDLL.Forget(L);
            states[L] = this;
            main = this;
            lua.NewTable();
            errorMarkRef = lua.Ref(KeraLua.LuaRegistry.Index);
            lua.NewTable();
            lua.NewTable();
            lua.PushString("v");
            lua.SetField(-2, "__mode");
            lua.SetMetaTable(-2);
            uboxRef = lua.Ref(KeraLua.LuaRegistry.Index);
            lua.GetGlobal("debug");
            lua.GetField(-1, "traceback");
            tracebackRef = lua.Ref(KeraLua.LuaRegistry.Index);
            lua.Pop(1);
            if (lua.LoadString(Boot, "tolua") != KStatus.OK) throw new LuaException(lua.ToString(-1, false));
            lua.RawGetInteger(REG, errorMarkRef);
            lua.Call(1, 5);
            staticRef = lua.Ref(KeraLua.LuaRegistry.Index);
            newindexRef = lua.Ref(KeraLua.LuaRegistry.Index);
            indexRef = lua.Ref(KeraLua.LuaRegistry.Index);
            eqRef = lua.Ref(KeraLua.LuaRegistry.Index);
            wrapRef = lua.Ref(KeraLua.LuaRegistry.Index);
            gcFunc = Collect;
            searcher = Search;
            lua.GetGlobal("table");
            lua.GetField(-1, "insert");
            lua.GetGlobal("package");
            lua.GetField(-1, "searchers");
            lua.Remove(-2);
            lua.PushInteger(2);
            PushWrapped(searcher);
            lua.Call(3, 0);
            lua.Pop(1);
            EventObject.Register(this);
        }

        public static LuaState Get(IntPtr L)
        {
            if (states.TryGetValue(L, out LuaState s)) return s;
            return main;
        }

        /// <summary>
        /// Empty in this stub, because the constructor already does all setup, whereas ToLua's
        /// LuaState needs Start to finish its initialisation before scripts run.
        /// </summary>
        public void Start() { }

        // ---- registration: the tables being filled stay on the Lua stack until their End call ----

        public void BeginModule(string name)
        {
            if (name == null) { lua.PushGlobalTable(); return; }
            if (RawGetField(-1, name) != KType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.PushCopy(-1);
                RawSetField(-3, name);
            }
        }

        public void EndModule() { lua.Pop(1); }

        public int BeginClass(Type t, Type baseType, string name = null)
        {
            int meta = GetMetaRef(t);
            lua.RawGetInteger(REG, meta);
            if (baseType != null)
            {
                lua.RawGetInteger(REG, GetMetaRef(baseType));
                RawSetField(-2, ".base");
            }
            lua.PushCopy(-1);
            RawSetField(-3, name ?? t.Name);
            return meta;
        }

        public void EndClass() { lua.Pop(1); }

        public void BeginStaticLibs(string name)
        {
            if (RawGetField(-1, name) != KType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.RawGetInteger(REG, staticRef);
                lua.SetMetaTable(-2);
                lua.PushCopy(-1);
                RawSetField(-3, name);
            }
        }

        public void EndStaticLibs() { lua.Pop(1); }

        /// <summary>Enum values travel to Lua as integers; the enum table holds the named values.</summary>
        public int BeginEnum(Type t)
        {
            // Returns 0 for every type, unlike ToLua's BeginEnum, which returns the enum's
            // metatable reference; no metatable is made for t here.
            BeginStaticLibs(t.Name);
            return 0;
        }

        public void EndEnum() { lua.Pop(1); }

        public void RegFunction(string name, LuaCSFunction func)
        {
            PushWrapped(func);
            if (name == "__eq")
            {
                lua.RawGetInteger(REG, eqRef);
                lua.Insert(-2);
                lua.Call(1, 1);
            }
            RawSetField(-2, name);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null) RegAccessor(".get", name, get);
            if (set != null) RegAccessor(".set", name, set);
        }

        void RegAccessor(string table, string name, LuaCSFunction f)
        {
            if (RawGetField(-1, table) != KType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.PushCopy(-1);
                RawSetField(-3, table);
            }
            PushWrapped(f);
            lua.SetField(-2, name);
            lua.Pop(1);
        }

        internal void PushWrapped(LuaCSFunction f)
        {
            KeraLua.LuaFunction kf = f.Invoke;
            PushWrapped(kf);
        }

        void PushWrapped(KeraLua.LuaFunction kf)
        {
            alive.Add(kf);
            lua.RawGetInteger(REG, wrapRef);
            lua.PushCFunction(kf);
            lua.Call(1, 1);
        }

        /// <summary>Metatable of a type, made on first use; an unregistered type chains to its base type's.</summary>
        internal int GetMetaRef(Type t)
        {
            if (metas.TryGetValue(t, out int r)) return r;
            lua.NewTable();
            lua.RawGetInteger(REG, indexRef);
            lua.SetField(-2, "__index");
            lua.RawGetInteger(REG, newindexRef);
            lua.SetField(-2, "__newindex");
            KeraLua.LuaFunction gc = gcFunc;
            lua.PushCFunction(gc);
            lua.SetField(-2, "__gc");
            PushWrapped(new LuaCSFunction(ToLua.op_ToString));
            lua.SetField(-2, "__tostring");
            lua.PushString(t.FullName);
            lua.SetField(-2, ".name");
            lua.RawGetInteger(REG, staticRef);
            lua.SetMetaTable(-2);
            r = lua.Ref(KeraLua.LuaRegistry.Index);
            metas[t] = r;
            Type b = t.IsInterface ? typeof(object) : t.BaseType;
            if (b != null)
            {
                lua.RawGetInteger(REG, r);
                lua.RawGetInteger(REG, GetMetaRef(b));
                RawSetField(-2, ".base");
                lua.Pop(1);
            }
            return r;
        }

        int Collect(IntPtr l)
        {
            try { translator.Free(K(l).ToUserData(1)); } catch (Exception) { }
            return 0;
        }

        static KLua K(IntPtr l) => LuaDLL.K(l);

        /// <summary>t[k] = top of stack, without metamethods; pops the value.</summary>
        void RawSetField(int idx, string k)
        {
            idx = lua.AbsIndex(idx);
            lua.PushString(k);
            lua.Insert(-2);
            lua.RawSet(idx);
        }

        KType RawGetField(int idx, string k)
        {
            idx = lua.AbsIndex(idx);
            lua.PushString(k);
            return lua.RawGet(idx);
        }

        // package.searchers entry: loads a module through ReadFile
        int Search(IntPtr l)
        {
            try
            {
                string name = K(l).ToString(1, false);
                byte[] code = ReadFile?.Invoke(name);
                if (code == null)
                {
                    LuaDLL.lua_pushstring(l, "\n\tno file '" + name + "' in the script loader");
                    return 1;
                }
                if (K(l).LoadBuffer(code, "@" + name) != KStatus.OK) return LuaDLL.luaL_throw(l, K(l).ToString(-1, false));
                LuaDLL.lua_pushstring(l, name);
                return 2;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(l, e);
            }
        }

        // ---- running code ----

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            return DoBuffer(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        public object[] Require(string fileName)
        {
            lua.GetGlobal("require");
            lua.PushString(fileName);
            return PCall(1, lua.GetTop() - 2);
        }

        object[] DoBuffer(byte[] code, string chunkName)
        {
            int top = lua.GetTop();
            if (lua.LoadBuffer(code, chunkName) != KStatus.OK)
            {
                string msg = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            return PCall(0, top);
        }

        /// <summary>Calls the function below nargs arguments with a traceback handler; returns its results.</summary>
        internal object[] PCall(int nargs, int top)
        {
            lua.RawGetInteger(REG, tracebackRef);
            lua.Insert(top + 1);
            KStatus st = lua.PCall(nargs, -1, top + 1);
            if (st != KStatus.OK)
            {
                string msg = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            int n = lua.GetTop() - top - 1;
            object[] ret = new object[n];
            for (int i = 0; i < n; i++) ret[i] = ToLua.ToVarObject(L, top + 2 + i);
            lua.SetTop(top);
            return ret;
        }

        public LuaFunction GetFunction(string name)
        {
            // A missing name, or one that holds something other than a function, gives null
            // without any log, unlike ToLua, whose GetFunction logs a missing function by default.
            object o = GetGlobalPath(name);
            return o as LuaFunction;
        }

        object GetGlobalPath(string name)
        {
            int top = lua.GetTop();
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                if (lua.Type(-1) != KType.Table) { lua.SetTop(top); return null; }
                RawGetField(-1, part);
                lua.Remove(-2);
            }
            object o = ToLua.ToVarObject(L, -1);
            lua.SetTop(top);
            return o;
        }

        // ---- references released by finalizers are dropped on the main thread ----

        internal void Unref(int reference)
        {
            lock (unrefs) unrefs.Enqueue(reference);
        }

        public void Collect()
        {
            lock (unrefs)
                while (unrefs.Count > 0) lua?.Unref(KeraLua.LuaRegistry.Index, unrefs.Dequeue());
        }

        public void Dispose()
        {
            if (lua == null) return;
            states.Remove(L);
            if (main == this) main = null;
            lua.Close();
            LuaDLL.Forget(L);
            lua = null;
            alive.Clear();
        }
    }
}
