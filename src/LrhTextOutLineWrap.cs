/// <summary>
/// Exposes LrhTextOutLine to a ToLua Lua state. Register declares the class as a subclass of
/// BaseMeshEffect and binds Lua names to the static callbacks below: two methods, equality,
/// tostring, and getter/setter pairs for four properties. Each callback reads its arguments from
/// the Lua stack behind L, with the receiver at index 1, then calls the C# member, pushes any
/// result and returns how many values it pushed. Exceptions are caught and handed to
/// toluaL_exception, so they surface as Lua errors instead of crossing the native boundary.
/// </summary>
public class LrhTextOutLineWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class scope, and every RegFunction and RegVar up to EndClass
		// attaches to it, so any new member must be registered between these two calls.
		L.BeginClass(typeof(LrhTextOutLine), typeof(UnityEngine.UI.BaseMeshEffect));
		L.RegFunction("ResetLastLossyScale", ResetLastLossyScale);
		L.RegFunction("ModifyMesh", ModifyMesh);
		// The __eq metamethod makes Lua's == on two wrapped objects run op_Equality below.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// RegVar pairs a getter with a setter, so Lua reads of obj.effectDistance and assignments
		// to it go through those two callbacks.
		L.RegVar("effectDistance", get_effectDistance, set_effectDistance);
		L.RegVar("effectMat", get_effectMat, set_effectMat);
		L.RegVar("isWillChangeLossyScale", get_isWillChangeLossyScale, set_isWillChangeLossyScale);
		L.RegVar("effectColor", get_effectColor, set_effectColor);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback that native Lua code can invoke.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ResetLastLossyScale(System.IntPtr L)
	{
		try
		{
			// Exactly one argument is accepted: the instance, as in obj:ResetLastLossyScale(). Any
			// other count raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LrhTextOutLine obj = (LrhTextOutLine)LuaInterface.ToLua.CheckObject<LrhTextOutLine>(L, 1);
			obj.ResetLastLossyScale();
			// Returning 0 tells Lua that no results were pushed.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ModifyMesh(System.IntPtr L)
	{
		try
		{
			// ModifyMesh has two C# overloads, and the choice depends on the stack size and the
			// type at index 2. For example, obj:ModifyMesh(vh) gives count 2 with a VertexHelper
			// at index 2, so the first branch runs.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.UI.VertexHelper>(L, 2))
			{
				LrhTextOutLine obj = (LrhTextOutLine)LuaInterface.ToLua.CheckObject<LrhTextOutLine>(L, 1);
				UnityEngine.UI.VertexHelper arg0 = (UnityEngine.UI.VertexHelper)LuaInterface.ToLua.ToObject(L, 2);
				obj.ModifyMesh(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Mesh>(L, 2))
			{
				LrhTextOutLine obj = (LrhTextOutLine)LuaInterface.ToLua.CheckObject<LrhTextOutLine>(L, 1);
				UnityEngine.Mesh arg0 = (UnityEngine.Mesh)LuaInterface.ToLua.ToObject(L, 2);
				obj.ModifyMesh(arg0);
				return 0;
			}
			// Any other shape falls through to this error, for example three arguments or a value
			// at index 2 that is neither a VertexHelper nor a Mesh.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LrhTextOutLine.ModifyMesh");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// The comparison uses UnityEngine.Object's == operator, so a destroyed object compares
			// equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_effectDistance(System.IntPtr L)
	{
		// o is declared outside the try so the catch can pass it to toluaL_exception, which uses
		// it to choose between the nil-index message and the original exception.
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			float ret = ((LrhTextOutLine)o).effectDistance;
			// The float is pushed as a Lua number, and the 1 returned below reports that single
			// result.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index effectDistance on a nil value");
		}
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_effectMat(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Material ret = ((LrhTextOutLine)o).effectMat;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index effectMat on a nil value");
		}
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isWillChangeLossyScale(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			bool ret = ((LrhTextOutLine)o).isWillChangeLossyScale;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index isWillChangeLossyScale on a nil value");
		}
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_effectColor(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Color ret = ((LrhTextOutLine)o).effectColor;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index effectColor on a nil value");
		}
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_effectDistance(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LrhTextOutLine obj = (LrhTextOutLine)o;
			// luaL_checknumber raises if argument 2 is not a number, and the Lua double is
			// narrowed to float.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.effectDistance = arg0;
			// Setters push nothing and return 0.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index effectDistance on a nil value");
		}
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_effectMat(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LrhTextOutLine obj = (LrhTextOutLine)o;
			// CheckObject raises unless argument 2 is a Material.
			UnityEngine.Material arg0 = (UnityEngine.Material)LuaInterface.ToLua.CheckObject<UnityEngine.Material>(L, 2);
			obj.effectMat = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index effectMat on a nil value");
		}
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_isWillChangeLossyScale(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LrhTextOutLine obj = (LrhTextOutLine)o;
			// luaL_checkboolean raises unless argument 2 is a boolean.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isWillChangeLossyScale = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index isWillChangeLossyScale on a nil value");
		}
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_effectColor(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LrhTextOutLine obj = (LrhTextOutLine)o;
			// ToColor converts the Lua color value at index 2 into a UnityEngine.Color.
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.effectColor = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index effectColor on a nil value");
		}
	}
}
