using ETModel;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Dlg
{
	/// <summary>The first scene as the player builds it, and the Game scene as Init sets it up.</summary>
	internal static class DlgScene
	{
		/// <summary>Returns Canvas/UGUIPanels/Panels, where the views open.</summary>
		public static Transform Start()
		{
			EngineLoop.Reset();
			AndroidPhone.Reset();
			CodeBundle.NewScene();
			Game.Scene.AddComponent<ResourcesComponent>();
			Game.Scene.AddComponent<UIComponent>();
			HelperConfig.ClearConfig();
			ToastMgr.Clear();
			return Canvas();
		}

		/// <summary>Canvas/UGUIPanels/Panels, stretched over the screen, as the first scene holds it.</summary>
		public static Transform Canvas()
		{
			var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
			((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
			Transform parent = canvas.transform;
			foreach (string name in new[] { "UGUIPanels", "Panels" })
			{
				var rt = new GameObject(name, typeof(RectTransform)).GetComponent<RectTransform>();
				rt.SetParent(parent, false);
				rt.anchorMin = Vector2.zero; rt.anchorMax = Vector2.one; rt.sizeDelta = Vector2.zero;
				parent = rt;
			}
			return parent;
		}
	}
}
