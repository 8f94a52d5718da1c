/*
 * Exposes ETModel.TalkingDataManager to ToLua-hosted Lua code as a class whose declared base is
 * Eldeto.Singleton<ETModel.TalkingDataManager>. Register fills the class table once, and each
 * later call from Lua goes through one static callback. Each callback checks the argument count,
 * takes the target object from stack slot 1, converts the rest of the slots to C# types in
 * parameter order and forwards them to the same-named method. It then returns how many values it
 * pushed back. Any exception is turned into a Lua error, so no C# exception leaves a callback.
 */
using System;
using LuaInterface;

public class ETModel_TalkingDataManagerWrap
{
	/// <summary>
	/// Must run between the surrounding ToLua binding setup calls; the BeginClass/EndClass pair
	/// scopes every RegFunction to this one class table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// The second type makes Lua lookups that miss here fall through to the singleton base
		// class's bindings.
		L.BeginClass(typeof(ETModel.TalkingDataManager), typeof(Eldeto.Singleton<ETModel.TalkingDataManager>));
		L.RegFunction("Start", Start);
		L.RegFunction("LaunchBuryingPoint", LaunchBuryingPoint);
		L.RegFunction("SetAccount", SetAccount);
		L.RegFunction("SetAccountType", SetAccountType);
		L.RegFunction("SetAccountName", SetAccountName);
		L.RegFunction("UpgradeLevel", UpgradeLevel);
		L.RegFunction("SetGender", SetGender);
		L.RegFunction("SetAge", SetAge);
		L.RegFunction("ChangeGameServer", ChangeGameServer);
		L.RegFunction("GetOAID", GetOAID);
		L.RegFunction("BackgroundSessionEnabled", BackgroundSessionEnabled);
		L.RegFunction("OnChargeRequest", OnChargeRequest);
		L.RegFunction("OnChargeSuccess", OnChargeSuccess);
		L.RegFunction("OnReward", OnReward);
		L.RegFunction("OnPurchase", OnPurchase);
		L.RegFunction("OnUse", OnUse);
		L.RegFunction("OnCustomEvent", OnCustomEvent);
		L.RegFunction("LoadLuaSuccess", LoadLuaSuccess);
		L.RegFunction("OnCommonCustomEvent", OnCommonCustomEvent);
		L.RegFunction("AddCustomEvent", AddCustomEvent);
		L.RegFunction("OnDestroy", OnDestroy);
		// Lua reaches the constructor callback under the name New.
		L.RegFunction("New", _CreateETModel_TalkingDataManager);
		// Lets tostring(obj) in Lua use ToLua's generic object-to-string metamethod.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks this as a native-callable Lua C function, which is needed where
	/// callbacks must be resolved ahead of time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateETModel_TalkingDataManager(IntPtr L)
	{
		try
		{
			// The stack depth is the argument count, because New is called with a dot and no self.
			int count = LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound, so any argument at all, even a nil,
			// goes to the error branch.
			if (count == 0)
			{
				ETModel.TalkingDataManager obj = new ETModel.TalkingDataManager();
				// The new object is pushed as userdata and the 1 returned tells Lua that one
				// result is on the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ETModel.TalkingDataManager.New");
			}
		}
		catch (Exception e)
		{
			// Converts the C# exception into a Lua error so the Lua caller sees it as a script
			// error.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		try
		{
			// The expected count includes the object itself, so Lua must call obj:Start() with a
			// colon; obj.Start() leaves slot 1 empty and fails this check.
			ToLua.CheckArgsCount(L, 1);
			// Fails unless slot 1 holds a TalkingDataManager, so passing another object through
			// the colon call raises a Lua error rather than a cast exception.
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			obj.Start();
			// Returning 0 means the call produces no Lua results; every void wrapper below follows
			// the same pattern.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LaunchBuryingPoint(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			obj.LaunchBuryingPoint();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAccount(IntPtr L)
	{
		try
		{
			// Two slots: the object plus the account string.
			ToLua.CheckArgsCount(L, 2);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			string account;
			account = ToLua.CheckString(L, 2);
			obj.SetAccount(account);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAccountType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			int type;
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua value
			// of 2.9 arrives as 2 and -1.5 arrives as -1.
			type = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetAccountType(type);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAccountName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			string name;
			name = ToLua.CheckString(L, 2);
			obj.SetAccountName(name);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpgradeLevel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			int level;
			// Fractional levels are truncated the same way, so 10.99 becomes level 10.
			level = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.UpgradeLevel(level);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGender(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			int sex;
			sex = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetGender(sex);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAge(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			int age;
			age = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetAge(age);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeGameServer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			string serverName;
			serverName = ToLua.CheckString(L, 2);
			obj.ChangeGameServer(serverName);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOAID(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			// The string result is pushed as a Lua string, and the 1 returned makes it the call's
			// single return value.
			System.String o = obj.GetOAID();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BackgroundSessionEnabled(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			obj.BackgroundSessionEnabled();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnChargeRequest(IntPtr L)
	{
		try
		{
			// Six slots: the object, order id, product id, the two amounts and the currency type.
			ToLua.CheckArgsCount(L, 6);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			string orderId;
			orderId = ToLua.CheckString(L, 2);
			string iapId;
			iapId = ToLua.CheckString(L, 3);
			double currencyAmount;
			// Both amounts are kept as doubles, unlike the int parameters elsewhere, so 6.99
			// reaches the method unchanged.
			currencyAmount = (double)LuaDLL.luaL_checknumber(L, 4);
			double virtualCurrencyAmount;
			virtualCurrencyAmount = (double)LuaDLL.luaL_checknumber(L, 5);
			string currencyType;
			currencyType = ToLua.CheckString(L, 6);
			obj.OnChargeRequest(orderId, iapId, currencyAmount, virtualCurrencyAmount, currencyType);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnChargeSuccess(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			string orderId;
			orderId = ToLua.CheckString(L, 2);
			obj.OnChargeSuccess(orderId);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReward(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			double count;
			// The reward count is also passed on as a double without truncation.
			count = (double)LuaDLL.luaL_checknumber(L, 2);
			string reason;
			reason = ToLua.CheckString(L, 3);
			obj.OnReward(count, reason);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPurchase(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			string item;
			item = ToLua.CheckString(L, 2);
			int amount;
			// The amount is truncated to int but the price at slot 4 is not, so (item, 3.5, 1.5)
			// arrives as amount 3 and price 1.5.
			amount = (int)LuaDLL.luaL_checknumber(L, 3);
			double price;
			price = (double)LuaDLL.luaL_checknumber(L, 4);
			obj.OnPurchase(item, amount, price);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUse(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			string item;
			item = ToLua.CheckString(L, 2);
			int amount;
			amount = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.OnUse(item, amount);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCustomEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			string eventId;
			eventId = ToLua.CheckString(L, 2);
			System.Collections.Generic.Dictionary<string,object> paramMap;
			// Slot 3 is checked against the Dictionary<string,object> type, so the caller must
			// pass a C# dictionary object of that type rather than have fields read off the stack.
			paramMap = (System.Collections.Generic.Dictionary<string,object>)ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.Dictionary<string,object>));
			obj.OnCustomEvent(eventId, paramMap);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLuaSuccess(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			obj.LoadLuaSuccess();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCommonCustomEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			string key;
			key = ToLua.CheckString(L, 2);
			obj.OnCommonCustomEvent(key);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddCustomEvent(IntPtr L)
	{
		try
		{
			// Eighteen slots: the object, the event id and eight name/value pairs, so Lua must
			// pass all eight pairs even if fewer are meant.
			ToLua.CheckArgsCount(L, 18);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			string eventId;
			eventId = ToLua.CheckString(L, 2);
			string param1;
			// Each name slot goes through CheckString, but each value slot below goes through
			// ToVarObject, which converts whatever Lua value is there into a C# object without a
			// type check.
			param1 = ToLua.CheckString(L, 3);
			object value1;
			value1 = ToLua.ToVarObject(L, 4);
			string param2;
			param2 = ToLua.CheckString(L, 5);
			object value2;
			value2 = ToLua.ToVarObject(L, 6);
			string param3;
			param3 = ToLua.CheckString(L, 7);
			object value3;
			value3 = ToLua.ToVarObject(L, 8);
			string param4;
			param4 = ToLua.CheckString(L, 9);
			object value4;
			value4 = ToLua.ToVarObject(L, 10);
			string param5;
			param5 = ToLua.CheckString(L, 11);
			object value5;
			value5 = ToLua.ToVarObject(L, 12);
			string param6;
			param6 = ToLua.CheckString(L, 13);
			object value6;
			value6 = ToLua.ToVarObject(L, 14);
			string param7;
			param7 = ToLua.CheckString(L, 15);
			object value7;
			value7 = ToLua.ToVarObject(L, 16);
			string param8;
			param8 = ToLua.CheckString(L, 17);
			object value8;
			value8 = ToLua.ToVarObject(L, 18);
			// Slots are read in pairs, so name N sits at slot 2N+1 and its value at slot 2N+2; for
			// example, pair 8 uses slots 17 and 18.
			obj.AddCustomEvent(eventId, param1, value1, param2, value2, param3, value3, param4, value4, param5, value5, param6, value6, param7, value7, param8, value8);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDestroy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.TalkingDataManager obj = (ETModel.TalkingDataManager)ToLua.CheckObject<ETModel.TalkingDataManager>(L, 1);
			obj.OnDestroy();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
