/// <summary>
/// Lets Lua construct a Dropdown.DropdownEvent and registers it with UnityEvent&lt;int&gt; as its
/// base type. The class's own entry points are New and __tostring.
/// </summary>
public class UnityEngine_UI_Dropdown_DropdownEventWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.Dropdown.DropdownEvent), typeof(UnityEngine.Events.UnityEvent<System.Int32>));
		L.RegFunction("New", _CreateUnityEngine_UI_Dropdown_DropdownEvent);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUnityEngine_UI_Dropdown_DropdownEvent(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns how many arguments Lua passed.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The constructor accepts only an empty argument list. Any argument is rejected
			// through luaL_throw.
			if (count == 0)
			{
				UnityEngine.UI.Dropdown.DropdownEvent obj = new UnityEngine.UI.Dropdown.DropdownEvent();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UnityEngine.UI.Dropdown.DropdownEvent.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
