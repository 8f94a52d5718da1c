/*
 * Turns Lua callbacks into typed .NET delegates and moves such delegates between C# and the Lua
 * stack, with a factory, a Check_ method and a Push_ method for each delegate type. Each factory
 * takes a LuaFunction, a LuaTable and a bool. A null function yields an empty delegate of the
 * right shape. Otherwise the factory builds the matching _Event wrapper, binds a new delegate to
 * its Call or CallWithSelf method, and stores that method back on the wrapper. Check_ methods ask
 * TypeChecker whether the Lua value at a stack index fits the type, Push_ methods hand a delegate
 * to ToLua.Push, and none of these members reads or writes fields of the class.
 */
using System;
using LuaInterface;

public partial class DelegateFactory
{
	/// <summary>
	/// Forwards the Func&lt;uint&gt; to ToLua.Push with the state L so Lua receives it as a value;
	/// a null o is passed on unchanged, and how it is handled is decided inside ToLua.Push.
	/// </summary>
	void Push_System_Func_uint(System.IntPtr L, System.Func<uint> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Builds an Action&lt;bool, string&gt; that runs func. The flag picks the binding: false binds
	/// the wrapper's Call and ignores self, while true passes self into the wrapper as well and
	/// binds CallWithSelf. The returned delegate targets the wrapper instance, so the wrapper and
	/// the func it holds stay reachable as long as the delegate is.
	/// </summary>
	public System.Action<bool, string> System_Action_bool_string(LuaFunction func, LuaTable self, bool flag)
    {
		// A null func gives an empty delegate rather than null, so callers can invoke or subscribe
		// the result without a null check; every call to it does nothing.
		if (func == null)
		{
			return delegate(bool param0, string param1)
            {
            };
		}
		
		// With flag false the self argument is dropped: System_Action_bool_string(f, t, false)
		// builds the wrapper from f alone and t is never stored anywhere.
		if (flag == false)
		{
			// The wrapper must exist before the delegate, because the delegate is built from its
			// instance method target.Call.
			System_Action_bool_string_Event target = new System_Action_bool_string_Event(func);
			System.Action<bool, string> result = new System.Action<bool, string>(target.Call);
			// result.Method is the reflection handle of target.Call; it can only be read once the
			// delegate exists, which is why it is stored on the wrapper after construction rather
			// than passed to the constructor.
			target.method = result.Method;
			return result;
		}
		else
		{
			// With flag true both func and self go into the wrapper; self is passed through here
			// without any null check.
			System_Action_bool_string_Event target = new System_Action_bool_string_Event(func, self);
			// Binding CallWithSelf instead of Call is the only other difference from the
			// flag-false branch; the stored method then refers to CallWithSelf.
			System.Action<bool, string> result = new System.Action<bool, string>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	/// <summary>
	/// Reports whether the Lua value at stack index pos of state L is acceptable as an
	/// Action&lt;bool, string&gt;, by handing the exact closed delegate type to
	/// TypeChecker.CheckDelegateType, where the actual rule lives.
	/// </summary>
	bool Check_System_Action_bool_string(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<bool,string>), L, pos);
	}
	
	/// <summary>
	/// Pushes o onto L through ToLua.Push; together with the factory and the Check_ method above it
	/// completes the set for this delegate type.
	/// </summary>
	void Push_System_Action_bool_string(System.IntPtr L, System.Action<bool, string> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Same steps as the Action&lt;bool, string&gt; factory, for a three-argument Action&lt;bool,
	/// int, string&gt;; the empty fallback takes the same three parameters and ignores them.
	/// </summary>
	public System.Action<bool, int, string> System_Action_bool_int_string(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(bool param0, int param1, string param2)
            {
            };
		}
		
		if (flag == false)
		{
			System_Action_bool_int_string_Event target = new System_Action_bool_int_string_Event(func);
			System.Action<bool, int, string> result = new System.Action<bool, int, string>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Action_bool_int_string_Event target = new System_Action_bool_int_string_Event(func, self);
			System.Action<bool, int, string> result = new System.Action<bool, int, string>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_System_Action_bool_int_string(System.IntPtr L, int pos)
	{
		// The type argument must stay in step with the factory's delegate type, or a Lua value
		// could pass this check and still not suit the factory.
		return TypeChecker.CheckDelegateType(typeof(System.Action<bool,int,string>), L, pos);
	}
	
	void Push_System_Action_bool_int_string(System.IntPtr L, System.Action<bool, int, string> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Wraps func as an Action&lt;UniWebViewMessage&gt;: a null func gives a one-parameter no-op,
	/// flag false binds Call, and flag true binds CallWithSelf with self kept on the wrapper.
	/// </summary>
	public System.Action<UniWebViewMessage> System_Action_UniWebViewMessage(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(UniWebViewMessage param0)
            {
            };
		}
		
		if (flag == false)
		{
			System_Action_UniWebViewMessage_Event target = new System_Action_UniWebViewMessage_Event(func);
			System.Action<UniWebViewMessage> result = new System.Action<UniWebViewMessage>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Action_UniWebViewMessage_Event target = new System_Action_UniWebViewMessage_Event(func, self);
			System.Action<UniWebViewMessage> result = new System.Action<UniWebViewMessage>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_System_Action_UniWebViewMessage(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<UniWebViewMessage>), L, pos);
	}
	
	void Push_System_Action_UniWebViewMessage(System.IntPtr L, System.Action<UniWebViewMessage> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Wraps func as an Action&lt;string, ETModel.SoundType&gt;; self reaches the wrapper only when
	/// flag is true, and a null func still yields a callable no-op with matching parameters.
	/// </summary>
	public System.Action<string, ETModel.SoundType> System_Action_string_ETModel_SoundType(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(string param0, ETModel.SoundType param1)
            {
            };
		}
		
		if (flag == false)
		{
			System_Action_string_ETModel_SoundType_Event target = new System_Action_string_ETModel_SoundType_Event(func);
			System.Action<string, ETModel.SoundType> result = new System.Action<string, ETModel.SoundType>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Action_string_ETModel_SoundType_Event target = new System_Action_string_ETModel_SoundType_Event(func, self);
			System.Action<string, ETModel.SoundType> result = new System.Action<string, ETModel.SoundType>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_System_Action_string_ETModel_SoundType(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<string,ETModel.SoundType>), L, pos);
	}
	
	void Push_System_Action_string_ETModel_SoundType(System.IntPtr L, System.Action<string, ETModel.SoundType> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// TweenCallback takes no parameters, so the fallback is a parameterless anonymous method, and
	/// the wrapper's Call and CallWithSelf must take none either for the delegate constructions
	/// below to compile.
	/// </summary>
	public DG.Tweening.TweenCallback DG_Tweening_TweenCallback(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate()
            {
            };
		}
		
		if (flag == false)
		{
			DG_Tweening_TweenCallback_Event target = new DG_Tweening_TweenCallback_Event(func);
			DG.Tweening.TweenCallback result = new DG.Tweening.TweenCallback(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			DG_Tweening_TweenCallback_Event target = new DG_Tweening_TweenCallback_Event(func, self);
			DG.Tweening.TweenCallback result = new DG.Tweening.TweenCallback(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_DG_Tweening_TweenCallback(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(DG.Tweening.TweenCallback), L, pos);
	}
	
	void Push_DG_Tweening_TweenCallback(System.IntPtr L, DG.Tweening.TweenCallback o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Wraps func as an Action&lt;ETModel.JYJsonMessage&gt;, using the same null check and
	/// flag-driven choice between Call and CallWithSelf as the other factories here.
	/// </summary>
	public System.Action<ETModel.JYJsonMessage> System_Action_ETModel_JYJsonMessage(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(ETModel.JYJsonMessage param0)
            {
            };
		}
		
		if (flag == false)
		{
			System_Action_ETModel_JYJsonMessage_Event target = new System_Action_ETModel_JYJsonMessage_Event(func);
			System.Action<ETModel.JYJsonMessage> result = new System.Action<ETModel.JYJsonMessage>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Action_ETModel_JYJsonMessage_Event target = new System_Action_ETModel_JYJsonMessage_Event(func, self);
			System.Action<ETModel.JYJsonMessage> result = new System.Action<ETModel.JYJsonMessage>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_System_Action_ETModel_JYJsonMessage(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<ETModel.JYJsonMessage>), L, pos);
	}
	
	void Push_System_Action_ETModel_JYJsonMessage(System.IntPtr L, System.Action<ETModel.JYJsonMessage> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// The fallback's parameter list, an HTTPRequest followed by an HTTPResponse, has to match
	/// OnRequestFinishedDelegate for the anonymous method to convert, and the wrapper's Call and
	/// CallWithSelf must accept the same two arguments in that order.
	/// </summary>
	public BestHTTP.OnRequestFinishedDelegate BestHTTP_OnRequestFinishedDelegate(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(BestHTTP.HTTPRequest param0, BestHTTP.HTTPResponse param1)
            {
            };
		}
		
		if (flag == false)
		{
			BestHTTP_OnRequestFinishedDelegate_Event target = new BestHTTP_OnRequestFinishedDelegate_Event(func);
			BestHTTP.OnRequestFinishedDelegate result = new BestHTTP.OnRequestFinishedDelegate(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			BestHTTP_OnRequestFinishedDelegate_Event target = new BestHTTP_OnRequestFinishedDelegate_Event(func, self);
			BestHTTP.OnRequestFinishedDelegate result = new BestHTTP.OnRequestFinishedDelegate(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	/// <summary>
	/// Checks the stack slot against OnRequestFinishedDelegate itself, not against a generic Action
	/// with the same parameters, since the two are distinct delegate types.
	/// </summary>
	bool Check_BestHTTP_OnRequestFinishedDelegate(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(BestHTTP.OnRequestFinishedDelegate), L, pos);
	}
	
	void Push_BestHTTP_OnRequestFinishedDelegate(System.IntPtr L, BestHTTP.OnRequestFinishedDelegate o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// VoidDelegate receives a single GameObject, as the fallback's parameter shows; with a null
	/// func, every call passes that object to an empty body and nothing happens.
	/// </summary>
	public Brivolio.EventListener.VoidDelegate Brivolio_EventListener_VoidDelegate(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(UnityEngine.GameObject param0)
            {
            };
		}
		
		if (flag == false)
		{
			Brivolio_EventListener_VoidDelegate_Event target = new Brivolio_EventListener_VoidDelegate_Event(func);
			Brivolio.EventListener.VoidDelegate result = new Brivolio.EventListener.VoidDelegate(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			Brivolio_EventListener_VoidDelegate_Event target = new Brivolio_EventListener_VoidDelegate_Event(func, self);
			Brivolio.EventListener.VoidDelegate result = new Brivolio.EventListener.VoidDelegate(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_Brivolio_EventListener_VoidDelegate(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(Brivolio.EventListener.VoidDelegate), L, pos);
	}
	
	void Push_Brivolio_EventListener_VoidDelegate(System.IntPtr L, Brivolio.EventListener.VoidDelegate o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Wraps func as a PointerEventDelegate taking one PointerEventData; flag decides whether self
	/// goes into the wrapper and whether CallWithSelf or Call is bound.
	/// </summary>
	public Brivolio.EventListener.PointerEventDelegate Brivolio_EventListener_PointerEventDelegate(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(UnityEngine.EventSystems.PointerEventData param0)
            {
            };
		}
		
		if (flag == false)
		{
			Brivolio_EventListener_PointerEventDelegate_Event target = new Brivolio_EventListener_PointerEventDelegate_Event(func);
			Brivolio.EventListener.PointerEventDelegate result = new Brivolio.EventListener.PointerEventDelegate(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			Brivolio_EventListener_PointerEventDelegate_Event target = new Brivolio_EventListener_PointerEventDelegate_Event(func, self);
			Brivolio.EventListener.PointerEventDelegate result = new Brivolio.EventListener.PointerEventDelegate(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_Brivolio_EventListener_PointerEventDelegate(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(Brivolio.EventListener.PointerEventDelegate), L, pos);
	}
	
	void Push_Brivolio_EventListener_PointerEventDelegate(System.IntPtr L, Brivolio.EventListener.PointerEventDelegate o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Same factory steps for BaseEventDelegate, whose single parameter is a BaseEventData
	/// according to the fallback's signature.
	/// </summary>
	public Brivolio.EventListener.BaseEventDelegate Brivolio_EventListener_BaseEventDelegate(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(UnityEngine.EventSystems.BaseEventData param0)
            {
            };
		}
		
		if (flag == false)
		{
			Brivolio_EventListener_BaseEventDelegate_Event target = new Brivolio_EventListener_BaseEventDelegate_Event(func);
			Brivolio.EventListener.BaseEventDelegate result = new Brivolio.EventListener.BaseEventDelegate(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			Brivolio_EventListener_BaseEventDelegate_Event target = new Brivolio_EventListener_BaseEventDelegate_Event(func, self);
			Brivolio.EventListener.BaseEventDelegate result = new Brivolio.EventListener.BaseEventDelegate(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_Brivolio_EventListener_BaseEventDelegate(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(Brivolio.EventListener.BaseEventDelegate), L, pos);
	}
	
	void Push_Brivolio_EventListener_BaseEventDelegate(System.IntPtr L, Brivolio.EventListener.BaseEventDelegate o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// PointerDelegate takes the listener first and the PointerEventData second; the fallback
	/// mirrors that order, and the wrapper's Call must accept the same pair.
	/// </summary>
	public Brivolio.UGUIEventListener.PointerDelegate Brivolio_UGUIEventListener_PointerDelegate(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(Brivolio.UGUIEventListener param0, UnityEngine.EventSystems.PointerEventData param1)
            {
            };
		}
		
		if (flag == false)
		{
			Brivolio_UGUIEventListener_PointerDelegate_Event target = new Brivolio_UGUIEventListener_PointerDelegate_Event(func);
			Brivolio.UGUIEventListener.PointerDelegate result = new Brivolio.UGUIEventListener.PointerDelegate(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			Brivolio_UGUIEventListener_PointerDelegate_Event target = new Brivolio_UGUIEventListener_PointerDelegate_Event(func, self);
			Brivolio.UGUIEventListener.PointerDelegate result = new Brivolio.UGUIEventListener.PointerDelegate(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_Brivolio_UGUIEventListener_PointerDelegate(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(Brivolio.UGUIEventListener.PointerDelegate), L, pos);
	}
	
	void Push_Brivolio_UGUIEventListener_PointerDelegate(System.IntPtr L, Brivolio.UGUIEventListener.PointerDelegate o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Same as the PointerDelegate factory but for BaseDelegate, whose second parameter is a
	/// BaseEventData instead of a PointerEventData.
	/// </summary>
	public Brivolio.UGUIEventListener.BaseDelegate Brivolio_UGUIEventListener_BaseDelegate(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(Brivolio.UGUIEventListener param0, UnityEngine.EventSystems.BaseEventData param1)
            {
            };
		}
		
		if (flag == false)
		{
			Brivolio_UGUIEventListener_BaseDelegate_Event target = new Brivolio_UGUIEventListener_BaseDelegate_Event(func);
			Brivolio.UGUIEventListener.BaseDelegate result = new Brivolio.UGUIEventListener.BaseDelegate(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			Brivolio_UGUIEventListener_BaseDelegate_Event target = new Brivolio_UGUIEventListener_BaseDelegate_Event(func, self);
			Brivolio.UGUIEventListener.BaseDelegate result = new Brivolio.UGUIEventListener.BaseDelegate(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_Brivolio_UGUIEventListener_BaseDelegate(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(Brivolio.UGUIEventListener.BaseDelegate), L, pos);
	}
	
	void Push_Brivolio_UGUIEventListener_BaseDelegate(System.IntPtr L, Brivolio.UGUIEventListener.BaseDelegate o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Wraps func as an Action&lt;Brivolio.UGUIEventListener&gt;; unlike the listener's own nested
	/// delegate types, this uses the generic System.Action, so the Check_ and Push_ methods below
	/// work with that closed generic type.
	/// </summary>
	public System.Action<Brivolio.UGUIEventListener> System_Action_Brivolio_UGUIEventListener(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(Brivolio.UGUIEventListener param0)
            {
            };
		}
		
		if (flag == false)
		{
			System_Action_Brivolio_UGUIEventListener_Event target = new System_Action_Brivolio_UGUIEventListener_Event(func);
			System.Action<Brivolio.UGUIEventListener> result = new System.Action<Brivolio.UGUIEventListener>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Action_Brivolio_UGUIEventListener_Event target = new System_Action_Brivolio_UGUIEventListener_Event(func, self);
			System.Action<Brivolio.UGUIEventListener> result = new System.Action<Brivolio.UGUIEventListener>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_System_Action_Brivolio_UGUIEventListener(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<Brivolio.UGUIEventListener>), L, pos);
	}
	
	void Push_System_Action_Brivolio_UGUIEventListener(System.IntPtr L, System.Action<Brivolio.UGUIEventListener> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Two-argument variant pairing the listener with a float; a null func gives a no-op taking
	/// both arguments.
	/// </summary>
	public System.Action<Brivolio.UGUIEventListener, float> System_Action_Brivolio_UGUIEventListener_float(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(Brivolio.UGUIEventListener param0, float param1)
            {
            };
		}
		
		if (flag == false)
		{
			System_Action_Brivolio_UGUIEventListener_float_Event target = new System_Action_Brivolio_UGUIEventListener_float_Event(func);
			System.Action<Brivolio.UGUIEventListener, float> result = new System.Action<Brivolio.UGUIEventListener, float>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			System_Action_Brivolio_UGUIEventListener_float_Event target = new System_Action_Brivolio_UGUIEventListener_float_Event(func, self);
			System.Action<Brivolio.UGUIEventListener, float> result = new System.Action<Brivolio.UGUIEventListener, float>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_System_Action_Brivolio_UGUIEventListener_float(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<Brivolio.UGUIEventListener,float>), L, pos);
	}
	
	void Push_System_Action_Brivolio_UGUIEventListener_float(System.IntPtr L, System.Action<Brivolio.UGUIEventListener, float> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Wraps func as a UnityAction&lt;int&gt;. UnityAction&lt;int&gt; and Action&lt;int&gt; are
	/// different delegate types, so this factory and its Check_ method are specific to the
	/// UnityEngine.Events type.
	/// </summary>
	public UnityEngine.Events.UnityAction<int> UnityEngine_Events_UnityAction_int(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(int param0)
            {
            };
		}
		
		if (flag == false)
		{
			UnityEngine_Events_UnityAction_int_Event target = new UnityEngine_Events_UnityAction_int_Event(func);
			UnityEngine.Events.UnityAction<int> result = new UnityEngine.Events.UnityAction<int>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			UnityEngine_Events_UnityAction_int_Event target = new UnityEngine_Events_UnityAction_int_Event(func, self);
			UnityEngine.Events.UnityAction<int> result = new UnityEngine.Events.UnityAction<int>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_UnityEngine_Events_UnityAction_int(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<int>), L, pos);
	}
	
	void Push_UnityEngine_Events_UnityAction_int(System.IntPtr L, UnityEngine.Events.UnityAction<int> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// OnValidateInput is the only delegate type here with a return value, a char, so both the
	/// fallback and the wrapper's methods must produce one.
	/// </summary>
	public UnityEngine.UI.InputField.OnValidateInput UnityEngine_UI_InputField_OnValidateInput(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(string param0, int param1, char param2)
            {
				// The fallback returns the char with code 0 for every input; for example,
				// arguments ("ab", 2, 'c') return '\0', not 'c'.
				return (char)0;
            };
		}
		
		// target.Call must return char here, otherwise it could not be bound to OnValidateInput on
		// the next line.
		if (flag == false)
		{
			UnityEngine_UI_InputField_OnValidateInput_Event target = new UnityEngine_UI_InputField_OnValidateInput_Event(func);
			UnityEngine.UI.InputField.OnValidateInput result = new UnityEngine.UI.InputField.OnValidateInput(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			UnityEngine_UI_InputField_OnValidateInput_Event target = new UnityEngine_UI_InputField_OnValidateInput_Event(func, self);
			UnityEngine.UI.InputField.OnValidateInput result = new UnityEngine.UI.InputField.OnValidateInput(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_UnityEngine_UI_InputField_OnValidateInput(System.IntPtr L, int pos)
	{
		// Checks against the nested OnValidateInput delegate type of InputField, matching the
		// factory above.
		return TypeChecker.CheckDelegateType(typeof(UnityEngine.UI.InputField.OnValidateInput), L, pos);
	}
	
	void Push_UnityEngine_UI_InputField_OnValidateInput(System.IntPtr L, UnityEngine.UI.InputField.OnValidateInput o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Wraps func as a UnityAction&lt;string&gt;, with the same null fallback and flag-driven
	/// choice between Call and CallWithSelf.
	/// </summary>
	public UnityEngine.Events.UnityAction<string> UnityEngine_Events_UnityAction_string(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(string param0)
            {
            };
		}
		
		if (flag == false)
		{
			UnityEngine_Events_UnityAction_string_Event target = new UnityEngine_Events_UnityAction_string_Event(func);
			UnityEngine.Events.UnityAction<string> result = new UnityEngine.Events.UnityAction<string>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			UnityEngine_Events_UnityAction_string_Event target = new UnityEngine_Events_UnityAction_string_Event(func, self);
			UnityEngine.Events.UnityAction<string> result = new UnityEngine.Events.UnityAction<string>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_UnityEngine_Events_UnityAction_string(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<string>), L, pos);
	}
	
	void Push_UnityEngine_Events_UnityAction_string(System.IntPtr L, UnityEngine.Events.UnityAction<string> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Wraps func as a UnityAction&lt;bool&gt;; when flag is false, any table passed as self is
	/// ignored.
	/// </summary>
	public UnityEngine.Events.UnityAction<bool> UnityEngine_Events_UnityAction_bool(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(bool param0)
            {
            };
		}
		
		if (flag == false)
		{
			UnityEngine_Events_UnityAction_bool_Event target = new UnityEngine_Events_UnityAction_bool_Event(func);
			UnityEngine.Events.UnityAction<bool> result = new UnityEngine.Events.UnityAction<bool>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			UnityEngine_Events_UnityAction_bool_Event target = new UnityEngine_Events_UnityAction_bool_Event(func, self);
			UnityEngine.Events.UnityAction<bool> result = new UnityEngine.Events.UnityAction<bool>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_UnityEngine_Events_UnityAction_bool(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<bool>), L, pos);
	}
	
	void Push_UnityEngine_Events_UnityAction_bool(System.IntPtr L, UnityEngine.Events.UnityAction<bool> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Wraps func as a UnityAction&lt;float&gt;; the float argument is handed to whichever wrapper
	/// method the flag selects.
	/// </summary>
	public UnityEngine.Events.UnityAction<float> UnityEngine_Events_UnityAction_float(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(float param0)
            {
            };
		}
		
		if (flag == false)
		{
			UnityEngine_Events_UnityAction_float_Event target = new UnityEngine_Events_UnityAction_float_Event(func);
			UnityEngine.Events.UnityAction<float> result = new UnityEngine.Events.UnityAction<float>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			UnityEngine_Events_UnityAction_float_Event target = new UnityEngine_Events_UnityAction_float_Event(func, self);
			UnityEngine.Events.UnityAction<float> result = new UnityEngine.Events.UnityAction<float>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	bool Check_UnityEngine_Events_UnityAction_float(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<float>), L, pos);
	}
	
	void Push_UnityEngine_Events_UnityAction_float(System.IntPtr L, UnityEngine.Events.UnityAction<float> o)
	{
		ToLua.Push(L, o);
	}

	/// <summary>
	/// Wraps func as a UnityAction&lt;UnityEngine.Vector2&gt;; the fallback accepts the Vector2 and
	/// discards it.
	/// </summary>
	public UnityEngine.Events.UnityAction<UnityEngine.Vector2> UnityEngine_Events_UnityAction_UnityEngine_Vector2(LuaFunction func, LuaTable self, bool flag)
    {
		if (func == null)
		{
			return delegate(UnityEngine.Vector2 param0)
            {
            };
		}
		
		if (flag == false)
		{
			UnityEngine_Events_UnityAction_UnityEngine_Vector2_Event target = new UnityEngine_Events_UnityAction_UnityEngine_Vector2_Event(func);
			UnityEngine.Events.UnityAction<UnityEngine.Vector2> result = new UnityEngine.Events.UnityAction<UnityEngine.Vector2>(target.Call);
			target.method = result.Method;
			return result;
		}
		else
		{
			UnityEngine_Events_UnityAction_UnityEngine_Vector2_Event target = new UnityEngine_Events_UnityAction_UnityEngine_Vector2_Event(func, self);
			UnityEngine.Events.UnityAction<UnityEngine.Vector2> result = new UnityEngine.Events.UnityAction<UnityEngine.Vector2>(target.CallWithSelf);
			target.method = result.Method;
			return result;
		}
	}
	
	/// <summary>
	/// Reports whether the value at stack index pos can serve as a UnityAction&lt;Vector2&gt;,
	/// deferring the decision to TypeChecker.CheckDelegateType.
	/// </summary>
	bool Check_UnityEngine_Events_UnityAction_UnityEngine_Vector2(System.IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.Vector2>), L, pos);
	}
	
	/// <summary>
	/// Pushes o onto L through ToLua.Push, completing the set of members for
	/// UnityAction&lt;Vector2&gt;.
	/// </summary>
	void Push_UnityEngine_Events_UnityAction_UnityEngine_Vector2(System.IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.Vector2> o)
	{
		ToLua.Push(L, o);
	}
}
