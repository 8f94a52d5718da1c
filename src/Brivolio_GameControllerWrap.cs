/*
 * Lets Lua scripts drive a Brivolio.GameController. Register builds a Lua class table whose
 * entries point at the static callbacks below. Each callback checks its Lua stack slots, converts
 * them to C# values and forwards the call to the controller object in slot 1. Every callback runs
 * inside a try block and passes any exception to toluaL_exception, so a C# failure reaches the Lua
 * caller as a Lua error. The static GameController.Instance is reachable from Lua as the variable
 * Instance, and Register must run on a LuaState before Lua code uses any of these names.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes Brivolio.GameController to Lua. Every callback returns the number of values it pushed onto
/// the Lua stack, and 0 means Lua receives nothing.
/// </summary>
public class Brivolio_GameControllerWrap
{
    /// <summary>
    /// Binds each Lua-visible name to its callback. Registrations must sit between BeginClass and
    /// EndClass, because the names are added to whichever class table is currently open.
    /// </summary>
    public static void Register(LuaState L)
    {
        // Naming MonoBehaviour as the base links this class table to the base class's table, so
        // Lua lookups for members not registered here fall through to it.
        L.BeginClass(typeof(Brivolio.GameController), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("Start", new LuaCSFunction(Start));
        L.RegFunction("StartGame", new LuaCSFunction(StartGame));
        L.RegFunction("AddListener", new LuaCSFunction(AddListener));
        L.RegFunction("OnGameMsg", new LuaCSFunction(OnGameMsg));
        L.RegFunction("SendLobbyJsonMessage", new LuaCSFunction(SendLobbyJsonMessage));
        L.RegFunction("SendGameJsonMessage", new LuaCSFunction(SendGameJsonMessage));
        L.RegFunction("GameOut", new LuaCSFunction(GameOut));
        L.RegFunction("LoginOut", new LuaCSFunction(LoginOut));
        L.RegFunction("SendPostHttpRequest", new LuaCSFunction(SendPostHttpRequest));
        L.RegFunction("GetHttpsConfig", new LuaCSFunction(GetHttpsConfig));
        L.RegFunction("ClearMessageList", new LuaCSFunction(ClearMessageList));
        L.RegFunction("RestartOnMessage", new LuaCSFunction(RestartOnMessage));
        // Installed as the __eq metamethod, so Lua's == on two wrapped objects is decided by
        // op_Equality below rather than by userdata identity.
        L.RegFunction("__eq", new LuaCSFunction(op_Equality));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        // Instance is exposed as a property: reading it calls get_Instance and assigning it calls
        // set_Instance, and there is no separate field on the Lua side.
        L.RegVar("Instance", new LuaCSFunction(get_Instance), new LuaCSFunction(set_Instance));
        L.EndClass();
    }

    /// <summary>
    /// Instance methods that take no arguments follow this pattern: the only stack slot is the
    /// controller itself, and the method pushes nothing, so it returns 0.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Start(IntPtr L)
    {
        try
        {
            // The count includes the receiver. A colon call such as controller:Start() passes
            // exactly 1 value, while controller.Start() passes 0 and fails this check.
            ToLua.CheckArgsCount(L, 1);
            // Raises a Lua error if slot 1 does not hold a GameController, so a wrong receiver
            // never reaches the method call.
            Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
            __cl_gen_to_be_invoked.Start();
            return 0;
        }
        catch (Exception __gen_e)
        {
            // Converts the exception into a Lua error raised on this state. The value it returns
            // is what the callback reports to Lua.
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int StartGame(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
            __cl_gen_to_be_invoked.StartGame();
            return 0;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int AddListener(IntPtr L)
    {
        try
        {
            // Two slots are required: the receiver and the listener.
            ToLua.CheckArgsCount(L, 2);
            Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
            // Slot 2 must convert to an Action<JYJsonMessage>, typically a Lua function; any other
            // value raises a Lua error before AddListener runs.
            System.Action<ETModel.JYJsonMessage> action = (System.Action<ETModel.JYJsonMessage>)ToLua.CheckDelegate<System.Action<ETModel.JYJsonMessage>>(L, 2);
            __cl_gen_to_be_invoked.AddListener(action);
            return 0;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int OnGameMsg(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
            // Slot 2 must already hold a wrapped JYJsonMessage object; a plain Lua table is not
            // converted and fails this check.
            ETModel.JYJsonMessage jyJsonMessage = (ETModel.JYJsonMessage)ToLua.CheckObject<ETModel.JYJsonMessage>(L, 2);
            __cl_gen_to_be_invoked.OnGameMsg(jyJsonMessage);
            return 0;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SendLobbyJsonMessage(IntPtr L)
    {
        try
        {
            // SendLobbyJsonMessage and SendGameJsonMessage share this shape and differ only in the
            // controller method they reach.
            ToLua.CheckArgsCount(L, 2);
            Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
            ETModel.JYJsonMessage jyJsonMessage = (ETModel.JYJsonMessage)ToLua.CheckObject<ETModel.JYJsonMessage>(L, 2);
            __cl_gen_to_be_invoked.SendLobbyJsonMessage(jyJsonMessage);
            return 0;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SendGameJsonMessage(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
            ETModel.JYJsonMessage jyJsonMessage = (ETModel.JYJsonMessage)ToLua.CheckObject<ETModel.JYJsonMessage>(L, 2);
            __cl_gen_to_be_invoked.SendGameJsonMessage(jyJsonMessage);
            return 0;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GameOut(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
            __cl_gen_to_be_invoked.GameOut();
            return 0;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoginOut(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
            __cl_gen_to_be_invoked.LoginOut();
            return 0;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SendPostHttpRequest(IntPtr L)
    {
        try
        {
            // Overloads are chosen by how many values are on the stack, the receiver included, and
            // not by their types.
            int __gen_param_count = LuaDLL.lua_gettop(L);

            // Example: controller:SendPostHttpRequest(url, json, cb) puts 4 values on the stack
            // and lands here. Adding a timeout makes 5, and adding a content type makes 6.
            if (__gen_param_count == 4)
            {
                Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
                string url = ToLua.CheckString(L, 2);
                string json = ToLua.CheckString(L, 3);
                BestHTTP.OnRequestFinishedDelegate requestCallBack = (BestHTTP.OnRequestFinishedDelegate)ToLua.CheckDelegate<BestHTTP.OnRequestFinishedDelegate>(L, 4);
                // With 4 values, the timeout defaults to 10 and the content type to
                // application/octet-stream.
                __cl_gen_to_be_invoked.SendPostHttpRequest(url, json, requestCallBack, 10, "application/octet-stream");
                return 0;
            }
            if (__gen_param_count == 5)
            {
                Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
                string url = ToLua.CheckString(L, 2);
                string json = ToLua.CheckString(L, 3);
                BestHTTP.OnRequestFinishedDelegate requestCallBack = (BestHTTP.OnRequestFinishedDelegate)ToLua.CheckDelegate<BestHTTP.OnRequestFinishedDelegate>(L, 4);
                // Lua numbers are doubles, and the cast truncates toward zero, so a timeout of 7.9
                // becomes 7.
                int timeOut = (int)LuaDLL.luaL_checknumber(L, 5);
                __cl_gen_to_be_invoked.SendPostHttpRequest(url, json, requestCallBack, timeOut, "application/octet-stream");
                return 0;
            }
            if (__gen_param_count == 6)
            {
                Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
                string url = ToLua.CheckString(L, 2);
                string json = ToLua.CheckString(L, 3);
                BestHTTP.OnRequestFinishedDelegate requestCallBack = (BestHTTP.OnRequestFinishedDelegate)ToLua.CheckDelegate<BestHTTP.OnRequestFinishedDelegate>(L, 4);
                int timeOut = (int)LuaDLL.luaL_checknumber(L, 5);
                string contentenType = ToLua.CheckString(L, 6);
                // Only the 6-value form lets Lua override the application/octet-stream content
                // type.
                __cl_gen_to_be_invoked.SendPostHttpRequest(url, json, requestCallBack, timeOut, contentenType);
                return 0;
            }

            // Any other count, such as 3 or 7 values, ends here with a Lua error naming the
            // method.
            return LuaDLL.luaL_throw(L, "invalid arguments to method: Brivolio.GameController.SendPostHttpRequest");
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetHttpsConfig(IntPtr L)
    {
        try
        {
            // Uses the same count-based dispatch as SendPostHttpRequest, shifted down by one
            // because there is no json body slot.
            int __gen_param_count = LuaDLL.lua_gettop(L);

            if (__gen_param_count == 3)
            {
                Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
                string url = ToLua.CheckString(L, 2);
                BestHTTP.OnRequestFinishedDelegate onHTTPStringRequestFinishedDelegate = (BestHTTP.OnRequestFinishedDelegate)ToLua.CheckDelegate<BestHTTP.OnRequestFinishedDelegate>(L, 3);
                // With 3 values, the timeout defaults to 10 and the content type to
                // application/json, unlike the application/octet-stream default of
                // SendPostHttpRequest.
                __cl_gen_to_be_invoked.GetHttpsConfig(url, onHTTPStringRequestFinishedDelegate, 10, "application/json");
                return 0;
            }
            if (__gen_param_count == 4)
            {
                Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
                string url = ToLua.CheckString(L, 2);
                BestHTTP.OnRequestFinishedDelegate onHTTPStringRequestFinishedDelegate = (BestHTTP.OnRequestFinishedDelegate)ToLua.CheckDelegate<BestHTTP.OnRequestFinishedDelegate>(L, 3);
                int timeOut = (int)LuaDLL.luaL_checknumber(L, 4);
                // The 4-value form sets only the timeout and keeps application/json as the content
                // type.
                __cl_gen_to_be_invoked.GetHttpsConfig(url, onHTTPStringRequestFinishedDelegate, timeOut, "application/json");
                return 0;
            }
            if (__gen_param_count == 5)
            {
                Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
                string url = ToLua.CheckString(L, 2);
                BestHTTP.OnRequestFinishedDelegate onHTTPStringRequestFinishedDelegate = (BestHTTP.OnRequestFinishedDelegate)ToLua.CheckDelegate<BestHTTP.OnRequestFinishedDelegate>(L, 3);
                int timeOut = (int)LuaDLL.luaL_checknumber(L, 4);
                string contentenType = ToLua.CheckString(L, 5);
                __cl_gen_to_be_invoked.GetHttpsConfig(url, onHTTPStringRequestFinishedDelegate, timeOut, contentenType);
                return 0;
            }

            // Any count other than 3, 4 or 5 reaches this error.
            return LuaDLL.luaL_throw(L, "invalid arguments to method: Brivolio.GameController.GetHttpsConfig");
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ClearMessageList(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
            __cl_gen_to_be_invoked.ClearMessageList();
            return 0;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RestartOnMessage(IntPtr L)
    {
        try
        {
            // Like Start, this takes only the receiver; the controller's message handling is not
            // touched by the wrapper itself.
            ToLua.CheckArgsCount(L, 1);
            Brivolio.GameController __cl_gen_to_be_invoked = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 1);
            __cl_gen_to_be_invoked.RestartOnMessage();
            return 0;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            // ToObject does no type check of its own. A value that is not a UnityEngine.Object
            // makes the cast throw, and the catch below turns that into a Lua error.
            UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Unity's == operator on UnityEngine.Object is used here, so a destroyed object
            // compares equal to null even while its wrapper still exists in Lua.
            bool __gen_ret = left == right;
            LuaDLL.lua_pushboolean(L, __gen_ret);
            // One boolean was pushed, so Lua receives exactly one result.
            return 1;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        try
        {
            // The cast selects the UnityEngine.Object overload of Push for the static instance,
            // and the callback returns 1 for that single pushed value.
            ToLua.Push(L, (UnityEngine.Object)Brivolio.GameController.Instance);
            return 1;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_Instance(IntPtr L)
    {
        try
        {
            // Reads the assigned value from slot 2 and does not read slot 1. A value that is not a
            // GameController raises a Lua error, and the static Instance is left unchanged.
            Brivolio.GameController.Instance = (Brivolio.GameController)ToLua.CheckObject<Brivolio.GameController>(L, 2);
            return 0;
        }
        catch (Exception __gen_e)
        {
            return LuaDLL.toluaL_exception(L, __gen_e);
        }
    }
}
