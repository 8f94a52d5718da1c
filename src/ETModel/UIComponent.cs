/*
 * Maps UIFactoryAttribute.Type keys to factory instances, rebuilding the map on Awake and on Load.
 * It also keeps the created UI for each key. Create asks the key's factory for a UI under the
 * parent Scene and the panel root, while Remove lets the factory clean up before disposing the UI.
 * Dispose removes every open UI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ETModel
{
	[ObjectSystem]
	public class UIComponentAwakeSystem : AwakeSystem<UIComponent>
	{
		public override void Awake(UIComponent self)
		{
			self.Load();
		}
	}

	[ObjectSystem]
	public class UIComponentLoadSystem : LoadSystem<UIComponent>
	{
		public override void Load(UIComponent self)
		{
			self.Load();
		}
	}

	/// <summary>
	/// 管理打开的界面, 每种界面一个, 由带[UIFactory]特性的工厂创建
	/// </summary>
	public class UIComponent : Component
	{
		private readonly Dictionary<string, IUIFactory> uiTypes = new Dictionary<string, IUIFactory>();

		private readonly Dictionary<string, UI> uis = new Dictionary<string, UI>();

		public void Load()
		{
			this.uiTypes.Clear();
			foreach (Type type in Game.EventSystem.GetTypes(typeof(UIFactoryAttribute)))
			{
				// Only types carrying UIFactoryAttribute are returned by GetTypes, so index 0
				// exists.
				UIFactoryAttribute attribute = (UIFactoryAttribute)type.GetCustomAttributes(typeof(UIFactoryAttribute), false)[0];
				IUIFactory factory = Activator.CreateInstance(type) as IUIFactory;
				if (factory == null)
				{
					Log.Error($"{type.FullName} 没有继承 IUIFactory");
					continue;
				}
				// A later factory with the same Type key replaces an earlier one.
				this.uiTypes[attribute.Type] = factory;
			}
		}

		/// <summary>
		/// 工厂创建失败时返回null, 不记录. flag未使用(调用处都传false)
		/// </summary>
		public UI Create(string type, bool flag)
		{
			IUIFactory factory;
			if (!this.uiTypes.TryGetValue(type, out factory))
			{
				Log.Error($"没有界面工厂: {type}");
				return null;
			}

			RectTransform root = Eldeto.Singleton<UIViewManager>.Instance.GetPanelRoot();
			// When UIViewManager has no panel root, the factory receives null as the parent
			// object.
			UI ui = factory.Create(this.GetParent<Scene>(), type, root == null ? null : root.gameObject);
			if (ui == null)
			{
				return null;
			}
			this.uis[type] = ui;
			return ui;
		}

		public UI Get(string type)
		{
			UI ui;
			this.uis.TryGetValue(type, out ui);
			return ui;
		}

		public void Remove(string type)
		{
			UI ui;
			if (!this.uis.TryGetValue(type, out ui))
			{
				return;
			}
			// The factory's Remove runs before the entry is dropped and the UI is disposed.
			this.uiTypes[type].Remove(type);
			this.uis.Remove(type);
			ui.Dispose();
		}

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			// The keys are copied to an array because Remove edits uis during the loop.
			foreach (string type in this.uis.Keys.ToArray())
			{
				this.Remove(type);
			}

			base.Dispose();
		}
	}
}
