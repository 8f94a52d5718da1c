/*
 * Turns Lua functions into typed .NET delegates. Each public factory method takes a LuaFunction, a
 * self table and a flag, and hands them to Create<T>, which wraps them in a LuaDelegate and asks
 * LuaDelegate.Build for a delegate of type T. One static instance and the static dict are shared
 * by all callers, and Init runs Register. The nested LuaDelegate subclasses forward typed
 * arguments to the function, with the self table first in CallWithSelf. The private Check and Push
 * helpers test a Lua stack slot against a delegate type or push a delegate back.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// What DelegateFactory.cs and DelegateFactory.Factories.cs leave out: the factory tables,
/// creation of Lua-backed delegates, the wrapper classes that DelegateFactory.Factories.cs builds
/// on, and the factory, check and push members of the types Register lists that
/// DelegateFactory.Factories.cs lacks.
/// </summary>
public partial class DelegateFactory
{
	/// <summary>
	/// This is the shape shared by all the factory methods: a function, a self table and a flag go
	/// in, and a delegate comes out. Because each factory returns a type derived from Delegate, its
	/// method group converts to this type through return covariance.
	/// </summary>
	public delegate Delegate DelegateCreate(LuaFunction func, LuaTable self, bool flag);

	/// <summary>
	/// Keyed by delegate Type. Being static, it is shared by every LuaState in the process. The
	/// indexer throws KeyNotFoundException for a type never added, so code that may meet unknown
	/// types needs TryGetValue or ContainsKey.
	/// </summary>
	public static Dictionary<Type, DelegateCreate> dict = new Dictionary<Type, DelegateCreate>();

	/// <summary>
	/// The factory methods are instance methods, so one shared instance is kept for them to be
	/// bound to when they are turned into DelegateCreate values.
	/// </summary>
	static DelegateFactory factory = new DelegateFactory();

	/// <summary>
	/// Init has no guard, so each call runs Register again.
	/// </summary>
	public static void Init()
	{
		Register();
	}

	/// <summary>A delegate of type T calling func (with self first when flag is set); without func it does nothing.</summary>
	static T Create<T>(LuaFunction func, LuaTable self, bool flag) where T : Delegate
	{
		// flag decides whether self travels with the function. With flag true and table t this
		// builds LuaDelegate(func, t); with flag false it builds LuaDelegate(func, null) and
		// ignores any table passed. The cast to T relies on Build returning a delegate of
		// typeof(T).
		return (T)LuaDelegate.Build(typeof(T), new LuaDelegate(func, flag ? self : null));
	}

	/// <summary>
	/// Typed front for a Lua function that takes a bool and a string. The one-argument constructor
	/// leaves self unset, while the two-argument one stores the table for CallWithSelf.
	/// </summary>
	class System_Action_bool_string_Event : LuaDelegate
	{
		public System_Action_bool_string_Event(LuaFunction func) : base(func) { }
		public System_Action_bool_string_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		/// <summary>
		/// For example, Call(true, "ok") runs func(true, "ok"), and CallWithSelf(true, "ok") runs
		/// func(self, true, "ok").
		/// </summary>
		public void Call(bool param0, string param1) { func.Call(param0, param1); }
		public void CallWithSelf(bool param0, string param1) { func.Call(self, param0, param1); }
	}

	/// <summary>
	/// Tween callbacks carry no arguments, so Call runs the function bare and CallWithSelf passes
	/// only the self table, which gives the Lua side method-style access.
	/// </summary>
	class DG_Tweening_TweenCallback_Event : LuaDelegate
	{
		public DG_Tweening_TweenCallback_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_TweenCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call() { func.Call(); }
		public void CallWithSelf() { func.Call(self); }
	}

	/// <summary>
	/// The same pattern with three arguments: Call(false, 3, "x") runs func(false, 3, "x"), and the
	/// self variant puts the table ahead of all three.
	/// </summary>
	class System_Action_bool_int_string_Event : LuaDelegate
	{
		public System_Action_bool_int_string_Event(LuaFunction func) : base(func) { }
		public System_Action_bool_int_string_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(bool param0, int param1, string param2) { func.Call(param0, param1, param2); }
		public void CallWithSelf(bool param0, int param1, string param2) { func.Call(self, param0, param1, param2); }
	}

	/// <summary>
	/// Passes a UniWebViewMessage to the function unchanged as its only argument, placed after self
	/// in CallWithSelf.
	/// </summary>
	class System_Action_UniWebViewMessage_Event : LuaDelegate
	{
		public System_Action_UniWebViewMessage_Event(LuaFunction func) : base(func) { }
		public System_Action_UniWebViewMessage_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(UniWebViewMessage param0) { func.Call(param0); }
		public void CallWithSelf(UniWebViewMessage param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// The string comes first and the ETModel.SoundType value second; the argument order in
	/// func.Call matches the delegate's parameter order.
	/// </summary>
	class System_Action_string_ETModel_SoundType_Event : LuaDelegate
	{
		public System_Action_string_ETModel_SoundType_Event(LuaFunction func) : base(func) { }
		public System_Action_string_ETModel_SoundType_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(string param0, ETModel.SoundType param1) { func.Call(param0, param1); }
		public void CallWithSelf(string param0, ETModel.SoundType param1) { func.Call(self, param0, param1); }
	}

	/// <summary>
	/// Forwards one ETModel.JYJsonMessage as the function's first argument, or as its second behind
	/// self.
	/// </summary>
	class System_Action_ETModel_JYJsonMessage_Event : LuaDelegate
	{
		public System_Action_ETModel_JYJsonMessage_Event(LuaFunction func) : base(func) { }
		public System_Action_ETModel_JYJsonMessage_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(ETModel.JYJsonMessage param0) { func.Call(param0); }
		public void CallWithSelf(ETModel.JYJsonMessage param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// Receives the request and the response of a finished BestHTTP request, in that order; their
	/// fields are the ones the request and response bindings expose.
	/// </summary>
	class BestHTTP_OnRequestFinishedDelegate_Event : LuaDelegate
	{
		public BestHTTP_OnRequestFinishedDelegate_Event(LuaFunction func) : base(func) { }
		public BestHTTP_OnRequestFinishedDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(BestHTTP.HTTPRequest param0, BestHTTP.HTTPResponse param1) { func.Call(param0, param1); }
		public void CallWithSelf(BestHTTP.HTTPRequest param0, BestHTTP.HTTPResponse param1) { func.Call(self, param0, param1); }
	}

	/// <summary>
	/// Matches EventListener.VoidDelegate: one GameObject, so a Lua click handler receives the
	/// object that was clicked.
	/// </summary>
	class Brivolio_EventListener_VoidDelegate_Event : LuaDelegate
	{
		public Brivolio_EventListener_VoidDelegate_Event(LuaFunction func) : base(func) { }
		public Brivolio_EventListener_VoidDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(UnityEngine.GameObject param0) { func.Call(param0); }
		public void CallWithSelf(UnityEngine.GameObject param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// Matches EventListener.PointerEventDelegate, the type of the drag fields; the
	/// PointerEventData is passed on as an object.
	/// </summary>
	class Brivolio_EventListener_PointerEventDelegate_Event : LuaDelegate
	{
		public Brivolio_EventListener_PointerEventDelegate_Event(LuaFunction func) : base(func) { }
		public Brivolio_EventListener_PointerEventDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(UnityEngine.EventSystems.PointerEventData param0) { func.Call(param0); }
		public void CallWithSelf(UnityEngine.EventSystems.PointerEventData param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// Matches EventListener.BaseEventDelegate, the type of the submit field.
	/// </summary>
	class Brivolio_EventListener_BaseEventDelegate_Event : LuaDelegate
	{
		public Brivolio_EventListener_BaseEventDelegate_Event(LuaFunction func) : base(func) { }
		public Brivolio_EventListener_BaseEventDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(UnityEngine.EventSystems.BaseEventData param0) { func.Call(param0); }
		public void CallWithSelf(UnityEngine.EventSystems.BaseEventData param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// For Brivolio.UGUIEventListener pointer delegates the UGUIEventListener instance comes first
	/// and the pointer data second, so the Lua side gets both the sender and the event.
	/// </summary>
	class Brivolio_UGUIEventListener_PointerDelegate_Event : LuaDelegate
	{
		public Brivolio_UGUIEventListener_PointerDelegate_Event(LuaFunction func) : base(func) { }
		public Brivolio_UGUIEventListener_PointerDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(Brivolio.UGUIEventListener param0, UnityEngine.EventSystems.PointerEventData param1) { func.Call(param0, param1); }
		public void CallWithSelf(Brivolio.UGUIEventListener param0, UnityEngine.EventSystems.PointerEventData param1) { func.Call(self, param0, param1); }
	}

	/// <summary>
	/// Like the pointer version, but with BaseEventData in the second slot.
	/// </summary>
	class Brivolio_UGUIEventListener_BaseDelegate_Event : LuaDelegate
	{
		public Brivolio_UGUIEventListener_BaseDelegate_Event(LuaFunction func) : base(func) { }
		public Brivolio_UGUIEventListener_BaseDelegate_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(Brivolio.UGUIEventListener param0, UnityEngine.EventSystems.BaseEventData param1) { func.Call(param0, param1); }
		public void CallWithSelf(Brivolio.UGUIEventListener param0, UnityEngine.EventSystems.BaseEventData param1) { func.Call(self, param0, param1); }
	}

	/// <summary>
	/// Takes one UGUIEventListener argument; with self set, CallWithSelf(l) runs func(self, l).
	/// </summary>
	class System_Action_Brivolio_UGUIEventListener_Event : LuaDelegate
	{
		public System_Action_Brivolio_UGUIEventListener_Event(LuaFunction func) : base(func) { }
		public System_Action_Brivolio_UGUIEventListener_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(Brivolio.UGUIEventListener param0) { func.Call(param0); }
		public void CallWithSelf(Brivolio.UGUIEventListener param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// Pairs a UGUIEventListener with a float: Call(l, 0.5f) runs func(l, 0.5).
	/// </summary>
	class System_Action_Brivolio_UGUIEventListener_float_Event : LuaDelegate
	{
		public System_Action_Brivolio_UGUIEventListener_float_Event(LuaFunction func) : base(func) { }
		public System_Action_Brivolio_UGUIEventListener_float_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(Brivolio.UGUIEventListener param0, float param1) { func.Call(param0, param1); }
		public void CallWithSelf(Brivolio.UGUIEventListener param0, float param1) { func.Call(self, param0, param1); }
	}

	/// <summary>
	/// UnityAction&lt;int&gt; is the listener type that CustomDropdown.onValueChanged accepts,
	/// since that event is a UnityEvent&lt;int&gt;. Call(4) runs func(4).
	/// </summary>
	class UnityEngine_Events_UnityAction_int_Event : LuaDelegate
	{
		public UnityEngine_Events_UnityAction_int_Event(LuaFunction func) : base(func) { }
		public UnityEngine_Events_UnityAction_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(int param0) { func.Call(param0); }
		public void CallWithSelf(int param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// The one wrapper here with a result: Invoke&lt;char&gt; reads the function's return value as
	/// a char. Call("ab", 2, 'c') runs func("ab", 2, 'c') and returns the char it gives back, which
	/// is what the InputField then uses in place of the typed character.
	/// </summary>
	class UnityEngine_UI_InputField_OnValidateInput_Event : LuaDelegate
	{
		public UnityEngine_UI_InputField_OnValidateInput_Event(LuaFunction func) : base(func) { }
		public UnityEngine_UI_InputField_OnValidateInput_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public char Call(string param0, int param1, char param2) { return func.Invoke<char>(param0, param1, param2); }
		public char CallWithSelf(string param0, int param1, char param2) { return func.Invoke<char>(self, param0, param1, param2); }
	}

	/// <summary>
	/// UnityAction&lt;string&gt;: the string is the function's only argument, placed after self in
	/// the self variant.
	/// </summary>
	class UnityEngine_Events_UnityAction_string_Event : LuaDelegate
	{
		public UnityEngine_Events_UnityAction_string_Event(LuaFunction func) : base(func) { }
		public UnityEngine_Events_UnityAction_string_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(string param0) { func.Call(param0); }
		public void CallWithSelf(string param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// UnityAction&lt;bool&gt; is the listener shape of a UnityEvent&lt;bool&gt; such as
	/// Toggle.onValueChanged. Call(true) runs func(true).
	/// </summary>
	class UnityEngine_Events_UnityAction_bool_Event : LuaDelegate
	{
		public UnityEngine_Events_UnityAction_bool_Event(LuaFunction func) : base(func) { }
		public UnityEngine_Events_UnityAction_bool_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(bool param0) { func.Call(param0); }
		public void CallWithSelf(bool param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// UnityAction&lt;float&gt;: Call(0.25f) runs func(0.25).
	/// </summary>
	class UnityEngine_Events_UnityAction_float_Event : LuaDelegate
	{
		public UnityEngine_Events_UnityAction_float_Event(LuaFunction func) : base(func) { }
		public UnityEngine_Events_UnityAction_float_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(float param0) { func.Call(param0); }
		public void CallWithSelf(float param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// Call takes the Vector2 by value, so nothing func does can change the caller's vector.
	/// </summary>
	class UnityEngine_Events_UnityAction_UnityEngine_Vector2_Event : LuaDelegate
	{
		public UnityEngine_Events_UnityAction_UnityEngine_Vector2_Event(LuaFunction func) : base(func) { }
		public UnityEngine_Events_UnityAction_UnityEngine_Vector2_Event(LuaFunction func, LuaTable self) : base(func, self) { }
		public void Call(UnityEngine.Vector2 param0) { func.Call(param0); }
		public void CallWithSelf(UnityEngine.Vector2 param0) { func.Call(self, param0); }
	}

	/// <summary>
	/// A plain no-argument System.Action. Like every factory below it, this passes the function,
	/// the table and the flag to Create unchanged, so self is kept only when flag is true.
	/// </summary>
	public System.Action System_Action(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action>(func, self, flag); }
	/// <summary>
	/// pos is a Lua stack index; the answer comes from TypeChecker comparing that slot with
	/// typeof(System.Action).
	/// </summary>
	bool Check_System_Action(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action), L, pos); }
	/// <summary>
	/// This goes through the generic ToLua.Push overload, with no conversion specific to
	/// System.Action.
	/// </summary>
	void Push_System_Action(IntPtr L, System.Action o) { ToLua.Push(L, o); }
	/// <summary>
	/// The no-argument UnityAction is the listener type of a plain UnityEvent such as
	/// Button.onClick. It is a different type from System.Action, so each needs its own factory.
	/// </summary>
	public UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.Events.UnityAction>(func, self, flag); }
	bool Check_UnityEngine_Events_UnityAction(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction), L, pos); }
	void Push_UnityEngine_Events_UnityAction(IntPtr L, UnityEngine.Events.UnityAction o) { ToLua.Push(L, o); }
	/// <summary>
	/// Predicate&lt;int&gt; takes one int and returns a bool, the form that List&lt;int&gt;.FindAll
	/// and similar searches expect.
	/// </summary>
	public System.Predicate<int> System_Predicate_int(LuaFunction func, LuaTable self, bool flag) { return Create<System.Predicate<int>>(func, self, flag); }
	bool Check_System_Predicate_int(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Predicate<int>), L, pos); }
	void Push_System_Predicate_int(IntPtr L, System.Predicate<int> o) { ToLua.Push(L, o); }
	/// <summary>
	/// System.Action&lt;int&gt; hands one int to the function and expects nothing back.
	/// </summary>
	public System.Action<int> System_Action_int(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<int>>(func, self, flag); }
	bool Check_System_Action_int(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<int>), L, pos); }
	void Push_System_Action_int(IntPtr L, System.Action<int> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Comparison&lt;int&gt; returns an int whose sign orders two values. For List&lt;int&gt;.Sort
	/// in ascending order, compare(1, 2) should give a negative number, compare(2, 1) a positive
	/// one, and equal values 0.
	/// </summary>
	public System.Comparison<int> System_Comparison_int(LuaFunction func, LuaTable self, bool flag) { return Create<System.Comparison<int>>(func, self, flag); }
	bool Check_System_Comparison_int(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Comparison<int>), L, pos); }
	void Push_System_Comparison_int(IntPtr L, System.Comparison<int> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Func&lt;int, int&gt; takes one int and returns one int.
	/// </summary>
	public System.Func<int, int> System_Func_int_int(LuaFunction func, LuaTable self, bool flag) { return Create<System.Func<int, int>>(func, self, flag); }
	bool Check_System_Func_int_int(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Func<int, int>), L, pos); }
	void Push_System_Func_int_int(IntPtr L, System.Func<int, int> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Takes the GameObject and the PointerEventData in that order, which bundles what
	/// EventListener sends separately through its click and drag fields.
	/// </summary>
	public System.Action<UnityEngine.GameObject, UnityEngine.EventSystems.PointerEventData> System_Action_UnityEngine_GameObject_UnityEngine_EventSystems_PointerEventData(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<UnityEngine.GameObject, UnityEngine.EventSystems.PointerEventData>>(func, self, flag); }
	bool Check_System_Action_UnityEngine_GameObject_UnityEngine_EventSystems_PointerEventData(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.GameObject, UnityEngine.EventSystems.PointerEventData>), L, pos); }
	void Push_System_Action_UnityEngine_GameObject_UnityEngine_EventSystems_PointerEventData(IntPtr L, System.Action<UnityEngine.GameObject, UnityEngine.EventSystems.PointerEventData> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The delegate type is nested in ETModel.LoopScrollRect. Create needs nothing but typeof(T),
	/// so the factory is the same one-liner as for any other type.
	/// </summary>
	public ETModel.LoopScrollRect.ItemRangeChanged ETModel_LoopScrollRect_ItemRangeChanged(LuaFunction func, LuaTable self, bool flag) { return Create<ETModel.LoopScrollRect.ItemRangeChanged>(func, self, flag); }
	bool Check_ETModel_LoopScrollRect_ItemRangeChanged(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(ETModel.LoopScrollRect.ItemRangeChanged), L, pos); }
	void Push_ETModel_LoopScrollRect_ItemRangeChanged(IntPtr L, ETModel.LoopScrollRect.ItemRangeChanged o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;RectTransform&gt; takes one RectTransform argument.
	/// </summary>
	public System.Action<UnityEngine.RectTransform> System_Action_UnityEngine_RectTransform(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<UnityEngine.RectTransform>>(func, self, flag); }
	bool Check_System_Action_UnityEngine_RectTransform(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.RectTransform>), L, pos); }
	void Push_System_Action_UnityEngine_RectTransform(IntPtr L, System.Action<UnityEngine.RectTransform> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;Transform, int&gt; takes a Transform first and an int second.
	/// </summary>
	public System.Action<UnityEngine.Transform, int> System_Action_UnityEngine_Transform_int(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<UnityEngine.Transform, int>>(func, self, flag); }
	bool Check_System_Action_UnityEngine_Transform_int(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Transform, int>), L, pos); }
	void Push_System_Action_UnityEngine_Transform_int(IntPtr L, System.Action<UnityEngine.Transform, int> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;string&gt; passes one string on to the function.
	/// </summary>
	public System.Action<string> System_Action_string(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<string>>(func, self, flag); }
	bool Check_System_Action_string(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<string>), L, pos); }
	void Push_System_Action_string(IntPtr L, System.Action<string> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;bool&gt; passes one bool on to the function.
	/// </summary>
	public System.Action<bool> System_Action_bool(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<bool>>(func, self, flag); }
	bool Check_System_Action_bool(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<bool>), L, pos); }
	void Push_System_Action_bool(IntPtr L, System.Action<bool> o) { ToLua.Push(L, o); }
	/// <summary>
	/// This has the parameters of SceneManager.sceneLoaded, but that event is a
	/// UnityAction&lt;Scene, LoadSceneMode&gt;. Delegate types with equal signatures are still
	/// distinct in C#, so a System.Action built here cannot be added to it; the UnityAction factory
	/// further down builds the type it needs.
	/// </summary>
	public System.Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> System_Action_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>(func, self, flag); }
	bool Check_System_Action_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), L, pos); }
	void Push_System_Action_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(IntPtr L, System.Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;Scene&gt; takes a single Scene value, which is a struct.
	/// </summary>
	public System.Action<UnityEngine.SceneManagement.Scene> System_Action_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<UnityEngine.SceneManagement.Scene>>(func, self, flag); }
	bool Check_System_Action_UnityEngine_SceneManagement_Scene(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.SceneManagement.Scene>), L, pos); }
	void Push_System_Action_UnityEngine_SceneManagement_Scene(IntPtr L, System.Action<UnityEngine.SceneManagement.Scene> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;uint&gt; passes one unsigned int; values above int.MaxValue, such as 3000000000,
	/// are still valid here.
	/// </summary>
	public System.Action<uint> System_Action_uint(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<uint>>(func, self, flag); }
	bool Check_System_Action_uint(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<uint>), L, pos); }
	void Push_System_Action_uint(IntPtr L, System.Action<uint> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;bool, bool&gt; passes two flags in declaration order.
	/// </summary>
	public System.Action<bool, bool> System_Action_bool_bool(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<bool, bool>>(func, self, flag); }
	bool Check_System_Action_bool_bool(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<bool, bool>), L, pos); }
	void Push_System_Action_bool_bool(IntPtr L, System.Action<bool, bool> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;string, string&gt; passes two strings in declaration order.
	/// </summary>
	public System.Action<string, string> System_Action_string_string(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<string, string>>(func, self, flag); }
	bool Check_System_Action_string_string(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<string, string>), L, pos); }
	void Push_System_Action_string_string(IntPtr L, System.Action<string, string> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Func&lt;bool&gt; takes no arguments and returns a bool.
	/// </summary>
	public System.Func<bool> System_Func_bool(LuaFunction func, LuaTable self, bool flag) { return Create<System.Func<bool>>(func, self, flag); }
	bool Check_System_Func_bool(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Func<bool>), L, pos); }
	void Push_System_Func_bool(IntPtr L, System.Func<bool> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;ETModel.Session&gt; takes one ETModel.Session object.
	/// </summary>
	public System.Action<ETModel.Session> System_Action_ETModel_Session(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<ETModel.Session>>(func, self, flag); }
	bool Check_System_Action_ETModel_Session(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<ETModel.Session>), L, pos); }
	void Push_System_Action_ETModel_Session(IntPtr L, System.Action<ETModel.Session> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Func&lt;uint&gt; takes no arguments and returns an unsigned int.
	/// </summary>
	public System.Func<uint> System_Func_uint(LuaFunction func, LuaTable self, bool flag) { return Create<System.Func<uint>>(func, self, flag); }
	bool Check_System_Func_uint(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Func<uint>), L, pos); }
	/// <summary>
	/// Func&lt;ILayoutElement, float&gt; reads a float from a layout element, the selector shape
	/// that LayoutUtility.GetLayoutProperty takes.
	/// </summary>
	public System.Func<UnityEngine.UI.ILayoutElement, float> System_Func_UnityEngine_UI_ILayoutElement_float(LuaFunction func, LuaTable self, bool flag) { return Create<System.Func<UnityEngine.UI.ILayoutElement, float>>(func, self, flag); }
	bool Check_System_Func_UnityEngine_UI_ILayoutElement_float(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Func<UnityEngine.UI.ILayoutElement, float>), L, pos); }
	void Push_System_Func_UnityEngine_UI_ILayoutElement_float(IntPtr L, System.Func<UnityEngine.UI.ILayoutElement, float> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Func&lt;int, bool&gt; has the same parameter and result as Predicate&lt;int&gt; above but is
	/// a separate type, so a delegate from one factory cannot stand in for the other.
	/// </summary>
	public System.Func<int, bool> System_Func_int_bool(LuaFunction func, LuaTable self, bool flag) { return Create<System.Func<int, bool>>(func, self, flag); }
	bool Check_System_Func_int_bool(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Func<int, bool>), L, pos); }
	void Push_System_Func_int_bool(IntPtr L, System.Func<int, bool> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Takes a LogType and an object and returns a bool, in that parameter order.
	/// </summary>
	public System.Func<UnityEngine.LogType, object, bool> System_Func_UnityEngine_LogType_object_bool(LuaFunction func, LuaTable self, bool flag) { return Create<System.Func<UnityEngine.LogType, object, bool>>(func, self, flag); }
	bool Check_System_Func_UnityEngine_LogType_object_bool(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Func<UnityEngine.LogType, object, bool>), L, pos); }
	void Push_System_Func_UnityEngine_LogType_object_bool(IntPtr L, System.Func<UnityEngine.LogType, object, bool> o) { ToLua.Push(L, o); }
	/// <summary>
	/// DOTween getter: it takes no arguments and returns the float that a tween reads as its
	/// current value.
	/// </summary>
	public DG.Tweening.Core.DOGetter<float> DG_Tweening_Core_DOGetter_float(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<float>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_float(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<float>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_float(IntPtr L, DG.Tweening.Core.DOGetter<float> o) { ToLua.Push(L, o); }
	/// <summary>
	/// DOTween setter: it receives each new float value, for example values climbing from 0 toward
	/// 1 as a tween from 0 to 1 advances.
	/// </summary>
	public DG.Tweening.Core.DOSetter<float> DG_Tweening_Core_DOSetter_float(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<float>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_float(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<float>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_float(IntPtr L, DG.Tweening.Core.DOSetter<float> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The double getter and setter follow the same pattern as the float pair, at double precision.
	/// </summary>
	public DG.Tweening.Core.DOGetter<double> DG_Tweening_Core_DOGetter_double(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<double>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_double(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<double>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_double(IntPtr L, DG.Tweening.Core.DOGetter<double> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<double> DG_Tweening_Core_DOSetter_double(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<double>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_double(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<double>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_double(IntPtr L, DG.Tweening.Core.DOSetter<double> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The int getter and setter pair lets DOTween read and write a whole-number value through Lua
	/// functions.
	/// </summary>
	public DG.Tweening.Core.DOGetter<int> DG_Tweening_Core_DOGetter_int(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<int>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_int(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<int>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_int(IntPtr L, DG.Tweening.Core.DOGetter<int> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<int> DG_Tweening_Core_DOSetter_int(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<int>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_int(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<int>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_int(IntPtr L, DG.Tweening.Core.DOSetter<int> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The uint pair is like the int pair but works with unsigned values.
	/// </summary>
	public DG.Tweening.Core.DOGetter<uint> DG_Tweening_Core_DOGetter_uint(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<uint>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_uint(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<uint>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_uint(IntPtr L, DG.Tweening.Core.DOGetter<uint> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<uint> DG_Tweening_Core_DOSetter_uint(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<uint>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_uint(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<uint>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_uint(IntPtr L, DG.Tweening.Core.DOSetter<uint> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The long pair reads and writes 64-bit integers through the tween.
	/// </summary>
	public DG.Tweening.Core.DOGetter<long> DG_Tweening_Core_DOGetter_long(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<long>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_long(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<long>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_long(IntPtr L, DG.Tweening.Core.DOGetter<long> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<long> DG_Tweening_Core_DOSetter_long(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<long>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_long(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<long>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_long(IntPtr L, DG.Tweening.Core.DOSetter<long> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The ulong pair is the unsigned 64-bit version of the long pair.
	/// </summary>
	public DG.Tweening.Core.DOGetter<ulong> DG_Tweening_Core_DOGetter_ulong(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<ulong>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_ulong(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<ulong>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_ulong(IntPtr L, DG.Tweening.Core.DOGetter<ulong> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<ulong> DG_Tweening_Core_DOSetter_ulong(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<ulong>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_ulong(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<ulong>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_ulong(IntPtr L, DG.Tweening.Core.DOSetter<ulong> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The string pair lets a tween read and write text through Lua functions.
	/// </summary>
	public DG.Tweening.Core.DOGetter<string> DG_Tweening_Core_DOGetter_string(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<string>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_string(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<string>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_string(IntPtr L, DG.Tweening.Core.DOGetter<string> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<string> DG_Tweening_Core_DOSetter_string(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<string>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_string(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<string>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_string(IntPtr L, DG.Tweening.Core.DOSetter<string> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The Vector2 getter and setter exchange struct values, so each call carries a copy and not a
	/// shared vector.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Vector2> DG_Tweening_Core_DOGetter_UnityEngine_Vector2(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector2(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector2(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector2> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<UnityEngine.Vector2> DG_Tweening_Core_DOSetter_UnityEngine_Vector2(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector2(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector2(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector2> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The Vector3 pair works like the Vector2 one, with three components.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Vector3> DG_Tweening_Core_DOGetter_UnityEngine_Vector3(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector3(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector3(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector3> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<UnityEngine.Vector3> DG_Tweening_Core_DOSetter_UnityEngine_Vector3(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector3(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector3(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector3> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The Vector4 pair works the same way with four components.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Vector4> DG_Tweening_Core_DOGetter_UnityEngine_Vector4(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector4(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector4(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector4> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<UnityEngine.Vector4> DG_Tweening_Core_DOSetter_UnityEngine_Vector4(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector4(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector4(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector4> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The Quaternion getter and setter exchange rotation values as structs.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The Color getter and setter exchange Color structs.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Color> DG_Tweening_Core_DOGetter_UnityEngine_Color(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<UnityEngine.Color>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Color(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_UnityEngine_Color(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Color> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<UnityEngine.Color> DG_Tweening_Core_DOSetter_UnityEngine_Color(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<UnityEngine.Color>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Color(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_UnityEngine_Color(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Color> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The Rect getter and setter exchange Rect structs.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Rect> DG_Tweening_Core_DOGetter_UnityEngine_Rect(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Rect(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_UnityEngine_Rect(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Rect> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<UnityEngine.Rect> DG_Tweening_Core_DOSetter_UnityEngine_Rect(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Rect(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_UnityEngine_Rect(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Rect> o) { ToLua.Push(L, o); }
	/// <summary>
	/// RectOffset is a class, unlike the struct types above, so this getter and setter hand over
	/// references to a single RectOffset object.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), L, pos); }
	void Push_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> o) { ToLua.Push(L, o); }
	public DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>(func, self, flag); }
	bool Check_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), L, pos); }
	void Push_DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> o) { ToLua.Push(L, o); }
	/// <summary>
	/// TweenCallback&lt;int&gt; hands one int to the callback.
	/// </summary>
	public DG.Tweening.TweenCallback<int> DG_Tweening_TweenCallback_int(LuaFunction func, LuaTable self, bool flag) { return Create<DG.Tweening.TweenCallback<int>>(func, self, flag); }
	bool Check_DG_Tweening_TweenCallback_int(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(DG.Tweening.TweenCallback<int>), L, pos); }
	void Push_DG_Tweening_TweenCallback_int(IntPtr L, DG.Tweening.TweenCallback<int> o) { ToLua.Push(L, o); }
	/// <summary>
	/// CameraCallback takes the Camera concerned; Camera.onPreCull, onPreRender and onPostRender
	/// are of this type.
	/// </summary>
	public UnityEngine.Camera.CameraCallback UnityEngine_Camera_CameraCallback(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.Camera.CameraCallback>(func, self, flag); }
	bool Check_UnityEngine_Camera_CameraCallback(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Camera.CameraCallback), L, pos); }
	void Push_UnityEngine_Camera_CameraCallback(IntPtr L, UnityEngine.Camera.CameraCallback o) { ToLua.Push(L, o); }
	/// <summary>
	/// This is the exact type of SceneManager.sceneLoaded, so a delegate from this factory can be
	/// added to that event.
	/// </summary>
	public UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>(func, self, flag); }
	bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), L, pos); }
	void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> o) { ToLua.Push(L, o); }
	/// <summary>
	/// UnityAction&lt;Scene&gt; is the type of SceneManager.sceneUnloaded.
	/// </summary>
	public UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>>(func, self, flag); }
	bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), L, pos); }
	void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> o) { ToLua.Push(L, o); }
	/// <summary>
	/// UnityAction&lt;Scene, Scene&gt; is the type of SceneManager.activeSceneChanged, which passes
	/// the previous active scene and then the new one.
	/// </summary>
	public UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>>(func, self, flag); }
	bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), L, pos); }
	void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> o) { ToLua.Push(L, o); }
	/// <summary>
	/// ReapplyDrivenProperties is the type of the RectTransform.reapplyDrivenProperties event; it
	/// receives the driven RectTransform.
	/// </summary>
	public UnityEngine.RectTransform.ReapplyDrivenProperties UnityEngine_RectTransform_ReapplyDrivenProperties(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.RectTransform.ReapplyDrivenProperties>(func, self, flag); }
	bool Check_UnityEngine_RectTransform_ReapplyDrivenProperties(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), L, pos); }
	void Push_UnityEngine_RectTransform_ReapplyDrivenProperties(IntPtr L, UnityEngine.RectTransform.ReapplyDrivenProperties o) { ToLua.Push(L, o); }
	/// <summary>
	/// WillRenderCanvases takes no arguments; Canvas.willRenderCanvases raises it.
	/// </summary>
	public UnityEngine.Canvas.WillRenderCanvases UnityEngine_Canvas_WillRenderCanvases(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.Canvas.WillRenderCanvases>(func, self, flag); }
	bool Check_UnityEngine_Canvas_WillRenderCanvases(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Canvas.WillRenderCanvases), L, pos); }
	void Push_UnityEngine_Canvas_WillRenderCanvases(IntPtr L, UnityEngine.Canvas.WillRenderCanvases o) { ToLua.Push(L, o); }
	/// <summary>
	/// AdvertisingIdentifierCallback receives the advertising id, a tracking flag and an error
	/// message, in that order, as Application.RequestAdvertisingIdentifierAsync passes them.
	/// </summary>
	public UnityEngine.Application.AdvertisingIdentifierCallback UnityEngine_Application_AdvertisingIdentifierCallback(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.Application.AdvertisingIdentifierCallback>(func, self, flag); }
	bool Check_UnityEngine_Application_AdvertisingIdentifierCallback(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), L, pos); }
	void Push_UnityEngine_Application_AdvertisingIdentifierCallback(IntPtr L, UnityEngine.Application.AdvertisingIdentifierCallback o) { ToLua.Push(L, o); }
	/// <summary>
	/// LowMemoryCallback takes no arguments; it is the type of Application.lowMemory.
	/// </summary>
	public UnityEngine.Application.LowMemoryCallback UnityEngine_Application_LowMemoryCallback(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.Application.LowMemoryCallback>(func, self, flag); }
	bool Check_UnityEngine_Application_LowMemoryCallback(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.LowMemoryCallback), L, pos); }
	void Push_UnityEngine_Application_LowMemoryCallback(IntPtr L, UnityEngine.Application.LowMemoryCallback o) { ToLua.Push(L, o); }
	/// <summary>
	/// LogCallback receives the message text, the stack trace and the LogType, the form used by
	/// Application.logMessageReceived.
	/// </summary>
	public UnityEngine.Application.LogCallback UnityEngine_Application_LogCallback(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.Application.LogCallback>(func, self, flag); }
	bool Check_UnityEngine_Application_LogCallback(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.LogCallback), L, pos); }
	void Push_UnityEngine_Application_LogCallback(IntPtr L, UnityEngine.Application.LogCallback o) { ToLua.Push(L, o); }
	/// <summary>
	/// PCMReaderCallback receives the float[] sample buffer that a streamed AudioClip asks to have
	/// filled.
	/// </summary>
	public UnityEngine.AudioClip.PCMReaderCallback UnityEngine_AudioClip_PCMReaderCallback(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.AudioClip.PCMReaderCallback>(func, self, flag); }
	bool Check_UnityEngine_AudioClip_PCMReaderCallback(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.AudioClip.PCMReaderCallback), L, pos); }
	void Push_UnityEngine_AudioClip_PCMReaderCallback(IntPtr L, UnityEngine.AudioClip.PCMReaderCallback o) { ToLua.Push(L, o); }
	/// <summary>
	/// PCMSetPositionCallback receives the new sample position as an int.
	/// </summary>
	public UnityEngine.AudioClip.PCMSetPositionCallback UnityEngine_AudioClip_PCMSetPositionCallback(LuaFunction func, LuaTable self, bool flag) { return Create<UnityEngine.AudioClip.PCMSetPositionCallback>(func, self, flag); }
	bool Check_UnityEngine_AudioClip_PCMSetPositionCallback(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), L, pos); }
	void Push_UnityEngine_AudioClip_PCMSetPositionCallback(IntPtr L, UnityEngine.AudioClip.PCMSetPositionCallback o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;AsyncOperation&gt; is the type of AsyncOperation.completed, so a Lua function can
	/// run when a load operation finishes.
	/// </summary>
	public System.Action<UnityEngine.AsyncOperation> System_Action_UnityEngine_AsyncOperation(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<UnityEngine.AsyncOperation>>(func, self, flag); }
	bool Check_System_Action_UnityEngine_AsyncOperation(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.AsyncOperation>), L, pos); }
	void Push_System_Action_UnityEngine_AsyncOperation(IntPtr L, System.Action<UnityEngine.AsyncOperation> o) { ToLua.Push(L, o); }
	/// <summary>
	/// The Spine delegate types are handled like any other: Create takes their parameter lists from
	/// the types themselves.
	/// </summary>
	public Spine.Unity.UpdateBonesDelegate Spine_Unity_UpdateBonesDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<Spine.Unity.UpdateBonesDelegate>(func, self, flag); }
	bool Check_Spine_Unity_UpdateBonesDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(Spine.Unity.UpdateBonesDelegate), L, pos); }
	void Push_Spine_Unity_UpdateBonesDelegate(IntPtr L, Spine.Unity.UpdateBonesDelegate o) { ToLua.Push(L, o); }
	public Spine.Unity.MeshGeneratorDelegate Spine_Unity_MeshGeneratorDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<Spine.Unity.MeshGeneratorDelegate>(func, self, flag); }
	bool Check_Spine_Unity_MeshGeneratorDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(Spine.Unity.MeshGeneratorDelegate), L, pos); }
	void Push_Spine_Unity_MeshGeneratorDelegate(IntPtr L, Spine.Unity.MeshGeneratorDelegate o) { ToLua.Push(L, o); }
	/// <summary>
	/// This delegate type is nested in SkeletonRenderer; the nesting changes nothing in how Create
	/// builds it.
	/// </summary>
	public Spine.Unity.SkeletonRenderer.InstructionDelegate Spine_Unity_SkeletonRenderer_InstructionDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<Spine.Unity.SkeletonRenderer.InstructionDelegate>(func, self, flag); }
	bool Check_Spine_Unity_SkeletonRenderer_InstructionDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(Spine.Unity.SkeletonRenderer.InstructionDelegate), L, pos); }
	void Push_Spine_Unity_SkeletonRenderer_InstructionDelegate(IntPtr L, Spine.Unity.SkeletonRenderer.InstructionDelegate o) { ToLua.Push(L, o); }
	public Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate>(func, self, flag); }
	bool Check_Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate), L, pos); }
	void Push_Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(IntPtr L, Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate o) { ToLua.Push(L, o); }
	/// <summary>
	/// Func&lt;string, bool&gt; takes one string and returns a bool.
	/// </summary>
	public System.Func<string, bool> System_Func_string_bool(LuaFunction func, LuaTable self, bool flag) { return Create<System.Func<string, bool>>(func, self, flag); }
	bool Check_System_Func_string_bool(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Func<string, bool>), L, pos); }
	void Push_System_Func_string_bool(IntPtr L, System.Func<string, bool> o) { ToLua.Push(L, o); }
	/// <summary>
	/// TrackEntryDelegate and the TrackEntryEventDelegate after it are nested in
	/// Spine.AnimationState and go through the same Create call.
	/// </summary>
	public Spine.AnimationState.TrackEntryDelegate Spine_AnimationState_TrackEntryDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<Spine.AnimationState.TrackEntryDelegate>(func, self, flag); }
	bool Check_Spine_AnimationState_TrackEntryDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(Spine.AnimationState.TrackEntryDelegate), L, pos); }
	void Push_Spine_AnimationState_TrackEntryDelegate(IntPtr L, Spine.AnimationState.TrackEntryDelegate o) { ToLua.Push(L, o); }
	public Spine.AnimationState.TrackEntryEventDelegate Spine_AnimationState_TrackEntryEventDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<Spine.AnimationState.TrackEntryEventDelegate>(func, self, flag); }
	bool Check_Spine_AnimationState_TrackEntryEventDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(Spine.AnimationState.TrackEntryEventDelegate), L, pos); }
	void Push_Spine_AnimationState_TrackEntryEventDelegate(IntPtr L, Spine.AnimationState.TrackEntryEventDelegate o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;AChannel, int, int&gt; takes an ETModel.AChannel followed by two ints, in that
	/// order.
	/// </summary>
	public System.Action<ETModel.AChannel, int, int> System_Action_ETModel_AChannel_int_int(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<ETModel.AChannel, int, int>>(func, self, flag); }
	bool Check_System_Action_ETModel_AChannel_int_int(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<ETModel.AChannel, int, int>), L, pos); }
	void Push_System_Action_ETModel_AChannel_int_int(IntPtr L, System.Action<ETModel.AChannel, int, int> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Action&lt;AChannel&gt; takes the ETModel.AChannel alone.
	/// </summary>
	public System.Action<ETModel.AChannel> System_Action_ETModel_AChannel(LuaFunction func, LuaTable self, bool flag) { return Create<System.Action<ETModel.AChannel>>(func, self, flag); }
	bool Check_System_Action_ETModel_AChannel(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<ETModel.AChannel>), L, pos); }
	void Push_System_Action_ETModel_AChannel(IntPtr L, System.Action<ETModel.AChannel> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Func&lt;string&gt; takes no arguments and returns a string.
	/// </summary>
	public System.Func<string> System_Func_string(LuaFunction func, LuaTable self, bool flag) { return Create<System.Func<string>>(func, self, flag); }
	bool Check_System_Func_string(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Func<string>), L, pos); }
	void Push_System_Func_string(IntPtr L, System.Func<string> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Takes the request, an X509Certificate and an X509Chain in that order and returns a bool. The
	/// long name spells out every type argument, which is how each factory here is named after its
	/// delegate type.
	/// </summary>
	public System.Func<BestHTTP.HTTPRequest, System.Security.Cryptography.X509Certificates.X509Certificate, System.Security.Cryptography.X509Certificates.X509Chain, bool> System_Func_BestHTTP_HTTPRequest_System_Security_Cryptography_X509Certificates_X509Certificate_System_Security_Cryptography_X509Certificates_X509Chain_bool(LuaFunction func, LuaTable self, bool flag) { return Create<System.Func<BestHTTP.HTTPRequest, System.Security.Cryptography.X509Certificates.X509Certificate, System.Security.Cryptography.X509Certificates.X509Chain, bool>>(func, self, flag); }
	bool Check_System_Func_BestHTTP_HTTPRequest_System_Security_Cryptography_X509Certificates_X509Certificate_System_Security_Cryptography_X509Certificates_X509Chain_bool(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Func<BestHTTP.HTTPRequest, System.Security.Cryptography.X509Certificates.X509Certificate, System.Security.Cryptography.X509Certificates.X509Chain, bool>), L, pos); }
	void Push_System_Func_BestHTTP_HTTPRequest_System_Security_Cryptography_X509Certificates_X509Certificate_System_Security_Cryptography_X509Certificates_X509Chain_bool(IntPtr L, System.Func<BestHTTP.HTTPRequest, System.Security.Cryptography.X509Certificates.X509Certificate, System.Security.Cryptography.X509Certificates.X509Chain, bool> o) { ToLua.Push(L, o); }
	/// <summary>
	/// Like the other BestHTTP delegate types in this list, this one's parameters come from the
	/// type itself and are not restated here.
	/// </summary>
	public BestHTTP.OnUploadProgressDelegate BestHTTP_OnUploadProgressDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<BestHTTP.OnUploadProgressDelegate>(func, self, flag); }
	bool Check_BestHTTP_OnUploadProgressDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(BestHTTP.OnUploadProgressDelegate), L, pos); }
	void Push_BestHTTP_OnUploadProgressDelegate(IntPtr L, BestHTTP.OnUploadProgressDelegate o) { ToLua.Push(L, o); }
	/// <summary>
	/// The download-progress type is built through the same Create call as the upload one.
	/// </summary>
	public BestHTTP.OnDownloadProgressDelegate BestHTTP_OnDownloadProgressDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<BestHTTP.OnDownloadProgressDelegate>(func, self, flag); }
	bool Check_BestHTTP_OnDownloadProgressDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(BestHTTP.OnDownloadProgressDelegate), L, pos); }
	void Push_BestHTTP_OnDownloadProgressDelegate(IntPtr L, BestHTTP.OnDownloadProgressDelegate o) { ToLua.Push(L, o); }
	/// <summary>
	/// The redirection delegate type goes through the same Create path.
	/// </summary>
	public BestHTTP.OnBeforeRedirectionDelegate BestHTTP_OnBeforeRedirectionDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<BestHTTP.OnBeforeRedirectionDelegate>(func, self, flag); }
	bool Check_BestHTTP_OnBeforeRedirectionDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(BestHTTP.OnBeforeRedirectionDelegate), L, pos); }
	void Push_BestHTTP_OnBeforeRedirectionDelegate(IntPtr L, BestHTTP.OnBeforeRedirectionDelegate o) { ToLua.Push(L, o); }
	/// <summary>
	/// The header-send delegate type goes through the same Create path.
	/// </summary>
	public BestHTTP.OnBeforeHeaderSendDelegate BestHTTP_OnBeforeHeaderSendDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<BestHTTP.OnBeforeHeaderSendDelegate>(func, self, flag); }
	bool Check_BestHTTP_OnBeforeHeaderSendDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(BestHTTP.OnBeforeHeaderSendDelegate), L, pos); }
	void Push_BestHTTP_OnBeforeHeaderSendDelegate(IntPtr L, BestHTTP.OnBeforeHeaderSendDelegate o) { ToLua.Push(L, o); }
	/// <summary>
	/// OnHeaderEnumerationDelegate completes this set of BestHTTP types, each with its own factory,
	/// check and push members.
	/// </summary>
	public BestHTTP.OnHeaderEnumerationDelegate BestHTTP_OnHeaderEnumerationDelegate(LuaFunction func, LuaTable self, bool flag) { return Create<BestHTTP.OnHeaderEnumerationDelegate>(func, self, flag); }
	bool Check_BestHTTP_OnHeaderEnumerationDelegate(IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(BestHTTP.OnHeaderEnumerationDelegate), L, pos); }
	void Push_BestHTTP_OnHeaderEnumerationDelegate(IntPtr L, BestHTTP.OnHeaderEnumerationDelegate o) { ToLua.Push(L, o); }
}
