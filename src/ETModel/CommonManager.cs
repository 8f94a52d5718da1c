/*
 * Holds shared helpers: a location-aware settings request, network and HTTP error reporting
 * through the "HttpDownloadResult" event, and analytics forwarding. GetSettingConfig builds its
 * request body from UserInfo and cached location data and posts it through AsyncModel. It then
 * writes the reply back into UserInfo before invoking the HotFixGetSettingConfig callback.
 * CheckNetWork and HttpDownloadError both turn a failure into an HttpDownloadResultInfo and raise
 * that same event. ShowHttpError turns such an info into a dialog or a toast.
 */
namespace ETModel
{
	using System;
	using System.Collections;
	using System.Text;

	using BestHTTP;

	using ETModel.BuryingID;

	using Brivolio;
	using LuaInterface;

	using Newtonsoft.Json.Linq;

	using Eldeto;

	using UnityEngine;

	using Debug = UnityEngine.Debug;

	/*  系统级接口以及乱七八糟的方法，不知道该放在哪  */

	[LuaCallCS]
	public static class CommonManager
	{
		/// <summary>
		/// 获取sdk调的接口 
		/// </summary>
		public static void GetSettingConfig(string url, bool useIpCityCode)
		{
			// An empty URL selects a built-in endpoint, with a separate one for the Online
			// environment.
			if (string.IsNullOrEmpty(url))
			{
				url = "http://config.example/PlanManage/GamePlanApi/GetResult";
				if (VersionManager.VersionSetter.Environment == EM_Environment.Online)
				{
					url = "http://settings.example:25538/PlanManage/GamePlanApi/GetResult";

				}
			}

			string codeSdk = "";
			string cityName = "";
			int systemType;
			Hashtable hash;

			// Location comes from the SDK JSON. Any exception while reading it is logged, and the
			// request is still built from whatever code and city were read.
			if (!string.IsNullOrEmpty(UserInfo.SDKLocationJsonStr))
			{
				try
				{
					var adCode = "";
					JObject objSdk = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(UserInfo.SDKLocationJsonStr);
					if (objSdk?["adCode"] != null)
					{
						adCode = (string)objSdk["adCode"];
					}

					if (objSdk?["city"] != null)
					{
						cityName = (string)objSdk["city"];
					}

					codeSdk = adCode;
					// An empty adCode falls back to the cached code only if it was stored within
					// 180 minutes. The stored time is in DateTime.Now ticks. When nothing was
					// stored, the default of 1 tick is a moment in year 1, so the elapsed time is
					// far past 180 minutes and the cache is ignored.
					if (string.IsNullOrEmpty(adCode))
					{
						string cacheCityCode = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("Key.CITY_CODE", "");
						long cacheCityCodeTime = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetLong("Key.CITY_CODE_SET", 1);

						DateTime dtOld = new DateTime(cacheCityCodeTime);
						if ((DateTime.Now - dtOld).TotalMinutes <= 180)
						{
							codeSdk = cacheCityCode;
						}
					}

					else
					{
						// A non-empty adCode refreshes both the cached code and its timestamp,
						// which the branch above reads.
						CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("Key.CITY_CODE", adCode);
						CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetLong("Key.CITY_CODE_SET", DateTime.Now.Ticks);
					}
				}
				catch (Exception e3)
				{
					Log.Exp("GetSettingConfig exp: ", e3);
				}
			}

			// Platforms other than Android and iPhone, such as the editor, send 0.
			systemType = 0;
			if (Application.platform == RuntimePlatform.Android)
			{
				systemType = 1;
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				systemType = 2;
			}

			hash = new Hashtable();
			hash.Add("ip", UserInfo.PublicIPCache);
			// The IP-based city code is used only when no SDK or cached code was found and the
			// caller allows it.
			if (string.IsNullOrEmpty(codeSdk) && useIpCityCode)
			{
				codeSdk = UserInfo.IpCityCode;
			}
			hash.Add("cityCode", codeSdk); //ip cityCode
			hash.Add("mac", UserInfo.MachineNumber);
			hash.Add("channel", ChannelSortUtil.ChannelId);
			hash.Add("version", HelperPlatform.GetVersionCode());
			hash.Add("system", systemType); // Android = 1, Ios = 2
			hash.Add("cityName", cityName);
			string json = Newtonsoft.Json.JsonConvert.SerializeObject(hash);

			// SettingConfigJsonStr holds "default" while the request is pending. It ends as the
			// reply text or as "postResultError", so readers can tell the three states apart.
			UserInfo.SettingConfigJsonStr = "default";
			Log.Info("GetSettingConfig req:" + url + ", " + json);

			AsyncModel am = Singleton<AsyncModel>.Instance;
			// The first delegate makes the blocking post with 10-second connect and read/write
			// timeouts and wraps the body and result code in a WebResult. The second delegate
			// receives that WebResult.
			am.RunAsyncWithCB<WebResult>(() =>
			{
				string resp = HelperHttp.Instance.HttpPostService(url, json, out EM_HttpResult code,
					timeOut: 10000, readWriteTimeOut: 10000, head: EM_HttpPostHead.Json);

				return new WebResult { Resp = resp, Result = code };

			}, (postResult) =>
			{
				Log.Info(string.Format("GetSettingConfig| resp: {0}", postResult));

				// HotFixGetSettingConfig is invoked, if set, on both outcomes; it gets true only
				// when the result is Success.
				if (postResult.Result == EM_HttpResult.Success)
				{
					UserInfo.SettingConfigJsonStr = postResult.Resp;
					UserInfo.HotFixGetSettingConfig?.Invoke(true, postResult.Resp);
				}

				else
				{
					UserInfo.SettingConfigJsonStr = "postResultError";
					UserInfo.HotFixGetSettingConfig?.Invoke(false, postResult.Resp);
				}
			});
		}



		/// <summary>
		/// 网络判断
		/// </summary>
		/// <param name="errCode">错误码</param>
		/// <returns>判断网络状态是否良好</returns>
		[NoToLua]
		public static bool CheckNetWork(int errCode)
		{
			// An unreachable network raises HttpDownloadResult with a NoNetwork result and returns
			// false. The caller's errCode goes along only as an event argument, not inside the
			// info. Any other reachability state returns true.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				//网络不通直接触发回调
				HttpDownloadResultInfo result = new HttpDownloadResultInfo
				{
					Result = HttpDownloadResult.NoNetwork,
					StatusCode = 400002,
				};
				Game.EventSystem.Run("HttpDownloadResult", result, errCode);
				return false;
			}

			return true;
		}

		/// <summary>
		/// 处理HTTP错误
		/// </summary>
		/// <param name="response"></param>
		/// <param name="errCode">错误码</param>
		[NoToLua]
		public static void HttpDownloadError(WebRequestResponse response, int errCode)
		{
			HttpDownloadResultInfo info = new HttpDownloadResultInfo();

			// Codes other than -100 and 404 map to WebException. Unlike CheckNetWork, this stores
			// the error code in the info as well as passing it with the event.
			if (response.code == -100)
			{ //brivolio -100 是没有启动
				info.Result = HttpDownloadResult.NotStartHttp;
			}
			else if (response.code == 404)
			{
				info.Result = HttpDownloadResult.WebNotFound;
			}
			else
			{
				info.Result = HttpDownloadResult.WebException;
			}

			info.Response = response;
			info.ErrCode = errCode;

			Game.EventSystem.Run("HttpDownloadResult", info, errCode);
		}

		/// <summary>
		/// 处理http错误信息
		/// </summary>
		/// <param name="result"></param>
		/// <param name="showDialog"></param>
		/// <param name="OkAction"></param>
		/// <param name="btnDes"></param>
		[NoToLua]
		public static void ShowHttpError(HttpDownloadResultInfo result, bool showDialog, Action OkAction, string btnDes = "确定")
		{
			// NoNetwork shows its own dialog and returns. On each click the reconnect button
			// rechecks reachability: it hides the panel and runs OkAction only when online, and
			// otherwise shows a toast.
			switch (result.Result)
			{
				case HttpDownloadResult.NoNetwork:
					btnDes = HelperConfig.Get("btn_connnect");
					if (showDialog)
					{
						DialogMgr.ShowConfirmViewOneBtn(result.Info, () =>
						  {
							  if (Application.internetReachability != NetworkReachability.NotReachable)
							  {
								  DialogMgr.HideConfirmPanel();
								  OkAction();
							  }
							  else
							  {
								  ToastMgr.Show(HelperConfig.Get("hotfix_http_nonetwork"), 0.2f, 2f);
							  }
						  }, "", btnDes, true, false);
					}
					else
					{
						ToastMgr.Show(result.Info, 0.2f, 2f);
					}

					return;

				// Both timeout results change only the button label, then fall through to the
				// shared dialog or toast below; other failures keep the caller's label.
				case HttpDownloadResult.TimeOut:
					btnDes = HelperConfig.Get("btn_connnect");
					break;
				case HttpDownloadResult.ConnectionTimeOut:
					btnDes = HelperConfig.Get("btn_connnect");
					break;
				// Success shows nothing.
				case HttpDownloadResult.Success:
					return;
			}

			if (showDialog)
			{
				DialogMgr.ShowConfirmViewOneBtn(result.Info, OkAction, "", btnDes);
			}
			else
			{
				ToastMgr.Show(result.Info, 0.2f, 2f);
			}
		}


		/// <summary>
		/// Each burying overload turns its ids into strings with ToString, so an enum sends its
		/// member name and an int sends its digits. It forwards them with the current user ID to
		/// TalkingDataManager.
		/// </summary>
		[NoToLua]
		public static void ButtonBuryingClickAccount(EM_ModuleId moudleId, EM_ViewId viewId, EM_ButtonId buttonId, string des = "")
		{
			TalkingDataManager.Instance.OnButtonEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), buttonId.ToString(), des);
		}

		[NoToLua]
		public static void EventBuryingPoint(EM_ModuleId moudleId, EM_ViewId viewId, EM_EventId eventid, EM_ViewId fromViewId, string des = "")
		{
			TalkingDataManager.Instance.OnEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), eventid.ToString(), fromViewId.ToString(), des);
		}

		[NoToLua]
		public static void MsgBuryingPoint(EM_ModuleId moudleId, EM_ViewId viewId, EM_MsgId msgId, bool success, string des = "")
		{
			TalkingDataManager.Instance.OnMsgEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), msgId.ToString(), success, des);
		}



		/// <summary>
		/// The int overloads let callers pass raw ids; the analytics call then receives digits
		/// instead of enum names.
		/// </summary>
		[NoToLua]
		public static void ButtonBuryingClickAccount(int moudleId, int viewId, int buttonId, string des = "")
		{
			TalkingDataManager.Instance.OnButtonEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), buttonId.ToString(), des);
		}

		[NoToLua]
		public static void EventBuryingPoint(int moudleId, int viewId, int eventid, int fromViewId, string des = "")
		{
			TalkingDataManager.Instance.OnEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), eventid.ToString(), fromViewId.ToString(), des);
		}

		[NoToLua]
		public static void MsgBuryingPoint(int moudleId, int viewId, int msgId, bool success, string des = "")
		{
			TalkingDataManager.Instance.OnMsgEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), msgId.ToString(), success, des);
		}




		/// <summary>
		/// The generic overloads forward the same fields as the non-generic overloads with matching
		/// id types.
		/// </summary>
		[NoToLua]
		public static void ButtonBuryingClickAccount<T>(int moudleId, int viewId, int buttonId, string des = "", T data = default(T))
		{
			TalkingDataManager.Instance.OnButtonEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), buttonId.ToString(), des);
		}

		[NoToLua]
		public static void MsgBuryingPoint<T>(int moudleId, int viewId, int msgId, bool success, string des = "", T data = default(T))
		{
			TalkingDataManager.Instance.OnMsgEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), msgId.ToString(), success, des);
		}

		[NoToLua]
		public static void EventBuryingPoint<T>(int moudleId, int viewId, int eventid, int fromViewId, string des = "", T data = default(T))
		{
			TalkingDataManager.Instance.OnEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), eventid.ToString(), fromViewId.ToString(), des);
		}


		[NoToLua]
		public static void ButtonBuryingClickAccount<T>(EM_ModuleId moudleId, EM_ViewId viewId, EM_ButtonId buttonId, string des = "", T data = default(T))
		{
			TalkingDataManager.Instance.OnButtonEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), buttonId.ToString(), des);
		}

		[NoToLua]
		public static void MsgBuryingPoint<T>(EM_ModuleId moudleId, EM_ViewId viewId, EM_MsgId msgId, bool success, string des = "", T data = default(T))
		{
			TalkingDataManager.Instance.OnMsgEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), msgId.ToString(), success, des);
		}

		[NoToLua]
		public static void EventBuryingPoint<T>(EM_ModuleId moudleId, EM_ViewId viewId, EM_EventId eventid, EM_ViewId fromViewId, string des = "", T data = default(T))
		{
			TalkingDataManager.Instance.OnEvent(UserInfo.UserID.ToString(), moudleId.ToString(), viewId.ToString(), eventid.ToString(), fromViewId.ToString(), des);
		}

		/// <summary>
		/// launch埋点
		/// </summary>
		[NoToLua]
		public static void LaunchBuryingPoint()
		{
			// The identifier JSON is read only on Android. A parse failure or a non-string value
			// is logged rather than thrown.
			string imeiJson = HelperPlatform.GetIMEI();
			if (Application.platform == RuntimePlatform.Android)
			{
				try
				{
					Hashtable hash = Newtonsoft.Json.JsonConvert.DeserializeObject<Hashtable>(imeiJson);
					string imei0 = (string)hash["imei0"];
					string imei1 = (string)hash["imei1"];
					string meid0 = (string)hash["meid0"];
					string meid1 = (string)hash["meid1"];
				}
				catch (Exception e3)
				{
					Log.Exp("LaunchBuryingPoint exp:", e3);
				}
			}
		}

	}
}
