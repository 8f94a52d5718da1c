/*
 * Exposes the UI view manager type to Lua through ToLua, with a zero-argument constructor and
 * three getters for root UI objects. Each getter is an instance call that takes only the receiver.
 * It checks for exactly one stack slot, calls the C# method and pushes the returned Unity object
 * as its single result. Any failure becomes a Lua error.
 */
using System;
using LuaInterface;

public class ETModel_UIViewManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ETModel.UIViewManager), typeof(Eldeto.Singleton<ETModel.UIViewManager>), null);
		L.RegFunction("GetRootCanvasTrans", new LuaCSFunction(GetRootCanvasTrans));
		L.RegFunction("GetRootCanvas", new LuaCSFunction(GetRootCanvas));
		L.RegFunction("GetPanelRoot", new LuaCSFunction(GetPanelRoot));
		L.RegFunction("New", new LuaCSFunction(_CreateETModel_UIViewManager));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateETModel_UIViewManager(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                ETModel.UIViewManager obj = new ETModel.UIViewManager();
                ToLua.PushObject(L, obj);
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ETModel.UIViewManager.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRootCanvasTrans(IntPtr L)
    {
        try
        {
            // Exactly one slot is allowed: the receiver, which must be this manager type. A dot
            // call without the object fails here.
            ToLua.CheckArgsCount(L, 1);
            ETModel.UIViewManager obj = (ETModel.UIViewManager)ToLua.CheckObject<ETModel.UIViewManager>(L, 1);
            UnityEngine.RectTransform o = obj.GetRootCanvasTrans();
            // PushSealed sends the Unity object back to Lua, and the method returns 1 because one
            // value was pushed.
            ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRootCanvas(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.UIViewManager obj = (ETModel.UIViewManager)ToLua.CheckObject<ETModel.UIViewManager>(L, 1);
			UnityEngine.Canvas o = obj.GetRootCanvas();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPanelRoot(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.UIViewManager obj = (ETModel.UIViewManager)ToLua.CheckObject<ETModel.UIViewManager>(L, 1);
			UnityEngine.RectTransform o = obj.GetPanelRoot();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
