/*
 * Registers the wrap classes with a Lua state inside nested modules. Each BeginModule must be
 * paired with an EndModule in order; a missing or extra EndModule would put every later
 * registration in the wrong table. Generic wraps are registered once per type argument.
 */
using LuaInterface;

/// <summary>
/// Registers every wrap with the Lua state, each in the module of its namespace.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		// Null opens the global table; the final EndModule of this method closes it.
		L.BeginModule(null);
		CustomToggleGroupWrap.Register(L);
		CustomToggleWrap.Register(L);
		FlexibleUIWrap.Register(L);
		FlexibleUIButtonWrap.Register(L);
		LrhTextOutLineWrap.Register(L);
		ResourcePoolsWrap.Register(L);
		UniWebViewMessageWrap.Register(L);
		VersionSettingWrap.Register(L);
		// The nested type ButtonType of FlexibleUIButton goes in a module named after its outer
		// class.
		L.BeginModule("FlexibleUIButton");
		FlexibleUIButton_ButtonTypeWrap.Register(L);
		L.EndModule();
		L.BeginModule("BestHTTP");
		BestHTTP_HTTPRequestWrap.Register(L);
		BestHTTP_HTTPResponseWrap.Register(L);
		L.EndModule();
		L.BeginModule("Brivolio");
		Brivolio_EventListenerWrap.Register(L);
		Brivolio_GameControllerWrap.Register(L);
		Brivolio_UGUIEventListenerWrap.Register(L);
		L.EndModule();
		L.BeginModule("Eldeto");
		// Each closed Singleton type becomes its own Lua class, named Singleton_ followed by the
		// manager's type name, inside the Eldeto module.
		Eldeto_SingletonWrap<ETModel.AudioManager>.Register(L);
		Eldeto_SingletonWrap<ETModel.TalkingDataManager>.Register(L);
		Eldeto_SingletonWrap<ETModel.TopBuzzDataManager>.Register(L);
		Eldeto_SingletonWrap<ETModel.UIViewManager>.Register(L);
		Eldeto_SingletonWrap<ETModel.VersionManager>.Register(L);
		L.EndModule();
		L.BeginModule("ETModel");
		ETModel_ActionHelperWrap.Register(L);
		ETModel_AudioControllerWrap.Register(L);
		ETModel_AudioManagerWrap.Register(L);
		ETModel_ETManagerWrap.Register(L);
		ETModel_HelperWebViewWrap.Register(L);
		ETModel_ChannelSortUtilWrap.Register(L);
		ETModel_CommonManagerWrap.Register(L);
		ETModel_JYJsonMessageWrap.Register(L);
		ETModel_LoopScrollSendIndexSourceWrap.Register(L);
		ETModel_LoopScrollRectWrap.Register(L);
		ETModel_LoopVerticalScrollRectWrap.Register(L);
		ETModel_NetworkComponentWrap.Register(L);
		ETModel_NetOuterComponentWrap.Register(L);
		ETModel_PlatformHandleWrap.Register(L);
		ETModel_TalkingDataManagerWrap.Register(L);
		ETModel_ToastMgrWrap.Register(L);
		ETModel_TopBuzzDataManagerWrap.Register(L);
		ETModel_UIViewManagerWrap.Register(L);
		ETModel_UserInfoWrap.Register(L);
		ETModel_VersionManagerWrap.Register(L);
		// Third is nested in ETModel, so it closes before the EndModule that ends ETModel.
		L.BeginModule("Third");
		ETModel_Third_FrameTimerHeapWrap.Register(L);
		ETModel_Third_TimerHeapWrap.Register(L);
		L.EndModule();
		L.EndModule();
		// Eldeto is opened a second time to add its Util submodule.
		L.BeginModule("Eldeto");
		L.BeginModule("Util");
		Eldeto_Util_UtilMD5Wrap.Register(L);
		Eldeto_Util_UtilRandomWrap.Register(L);
		Eldeto_Util_UtilTimeWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.BeginModule("UnityEngine");
		L.BeginModule("Events");
		// The string names the Lua class, giving UnityEvent_bool and UnityEvent_int, one per type
		// argument.
		UnityEngine_Events_UnityEventWrap<bool>.Register(L, "bool");
		UnityEngine_Events_UnityEventWrap<int>.Register(L, "int");
		L.EndModule();
		L.BeginModule("UI");
		UnityEngine_UI_StencilMaterialWrap.Register(L);
		UnityEngine_UI_DefaultControlsWrap.Register(L);
		L.BeginModule("Dropdown");
		UnityEngine_UI_Dropdown_DropdownEventWrap.Register(L);
		L.EndModule();
		L.BeginModule("DefaultControls");
		UnityEngine_UI_DefaultControls_ResourcesWrap.Register(L);
		L.EndModule();
		L.EndModule();
		// The last two EndModule calls close UnityEngine and then the global module opened first.
		L.EndModule();
		L.EndModule();
	}
}
