/*
 * Central registry and scheduler for components. Add(DLLType, Assembly) rescans every stored
 * assembly by reflection, groups attributed types, turns [ObjectSystem] classes into lifecycle
 * system tables keyed by component type and [Event] classes into named handler lists, then runs
 * Load. Components are registered by InstanceId; Update first drains the pending Start queue and
 * then visits each live component through two swapped queues, and LateUpdate does the same. Every
 * system or handler call is wrapped, so one exception is logged without stopping the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ETModel
{
	/// <summary>
	/// 通过反射收集[ObjectSystem]系统和[Event]事件, 驱动组件的Awake/Start/Update/LateUpdate/Load/Destroy/Change
	/// </summary>
	public sealed class EventSystem
	{
		/// <summary>
		/// One assembly per DLLType; adding the same DLLType again replaces it, and each scan
		/// covers all stored assemblies.
		/// </summary>
		private readonly Dictionary<DLLType, Assembly> assemblies = new Dictionary<DLLType, Assembly>();

		/// <summary>
		/// Maps an attribute type to the concrete classes that carry it; cleared and rebuilt on
		/// each assembly Add.
		/// </summary>
		private readonly UnOrderMultiMap<Type, Type> types = new UnOrderMultiMap<Type, Type>();

		private readonly Dictionary<string, List<IEvent>> allEvents = new Dictionary<string, List<IEvent>>();

		/// <summary>
		/// Live components by InstanceId; the queues hold only ids and look components up here, so
		/// a removed component is skipped.
		/// </summary>
		private readonly Dictionary<long, Component> allComponents = new Dictionary<long, Component>();

		private readonly UnOrderMultiMap<Type, IAwakeSystem> awakeSystems = new UnOrderMultiMap<Type, IAwakeSystem>();

		private readonly UnOrderMultiMap<Type, IStartSystem> startSystems = new UnOrderMultiMap<Type, IStartSystem>();

		private readonly UnOrderMultiMap<Type, IDestroySystem> destroySystems = new UnOrderMultiMap<Type, IDestroySystem>();

		private readonly UnOrderMultiMap<Type, ILoadSystem> loadSystems = new UnOrderMultiMap<Type, ILoadSystem>();

		private readonly UnOrderMultiMap<Type, IUpdateSystem> updateSystems = new UnOrderMultiMap<Type, IUpdateSystem>();

		private readonly UnOrderMultiMap<Type, ILateUpdateSystem> lateUpdateSystems = new UnOrderMultiMap<Type, ILateUpdateSystem>();

		private readonly UnOrderMultiMap<Type, IChangeSystem> changeSystems = new UnOrderMultiMap<Type, IChangeSystem>();

		// 组件不论有没有对应的系统都排进队列, 这样先于Add(DLLType, Assembly)创建的组件(如Game.Scene的TimerComponent)也能在之后被驱动
		private Queue<long> starts = new Queue<long>();

		/// <summary>
		/// Double-buffered: during a pass, ids still alive move from updates to updates2, and the
		/// two are then swapped, which drops dead ids and keeps each live one for the next frame.
		/// </summary>
		private Queue<long> updates = new Queue<long>();
		private Queue<long> updates2 = new Queue<long>();

		private Queue<long> lateUpdates = new Queue<long>();
		private Queue<long> lateUpdates2 = new Queue<long>();

		public void Add(DLLType dllType, Assembly assembly)
		{
			this.assemblies[dllType] = assembly;
			this.types.Clear();
			foreach (Assembly value in this.assemblies.Values)
			{
				foreach (Type type in value.GetTypes())
				{
					if (type.IsAbstract)
					{
						continue;
					}
					// Abstract classes are skipped above because they are never instantiated.
					object[] objects = type.GetCustomAttributes(typeof(BaseAttribute), true);
					if (objects.Length == 0)
					{
						continue;
					}
					// Only the first BaseAttribute found classifies the type, so a class carrying
					// several kinds of such attribute is filed under just one.
					BaseAttribute baseAttribute = (BaseAttribute)objects[0];
					this.types.Add(baseAttribute.AttributeType, type);
				}
			}

			// All system tables are rebuilt with new instances on every assembly Add, so instances
			// created from a replaced assembly are dropped.
			this.awakeSystems.Clear();
			this.startSystems.Clear();
			this.destroySystems.Clear();
			this.loadSystems.Clear();
			this.updateSystems.Clear();
			this.lateUpdateSystems.Clear();
			this.changeSystems.Clear();

			foreach (Type type in this.GetTypes(typeof(ObjectSystemAttribute)))
			{
				object obj = Activator.CreateInstance(type);
				// Only the first matching case applies, so a class that implements several system
				// interfaces is registered for just the first of them in this order.
				switch (obj)
				{
					case IAwakeSystem system:
						this.awakeSystems.Add(system.Type(), system);
						break;
					case IStartSystem system:
						this.startSystems.Add(system.Type(), system);
						break;
					case IDestroySystem system:
						this.destroySystems.Add(system.Type(), system);
						break;
					case ILoadSystem system:
						this.loadSystems.Add(system.Type(), system);
						break;
					case IUpdateSystem system:
						this.updateSystems.Add(system.Type(), system);
						break;
					case ILateUpdateSystem system:
						this.lateUpdateSystems.Add(system.Type(), system);
						break;
					case IChangeSystem system:
						this.changeSystems.Add(system.Type(), system);
						break;
				}
			}

			this.allEvents.Clear();
			foreach (Type type in this.GetTypes(typeof(EventAttribute)))
			{
				foreach (EventAttribute eventAttribute in type.GetCustomAttributes(typeof(EventAttribute), false))
				{
					// A new handler instance is made for each EventAttribute, so a class with two
					// event names gets two separate instances.
					IEvent iEvent = Activator.CreateInstance(type) as IEvent;
					if (iEvent == null)
					{
						Log.Error($"{type.Name} 没有继承IEvent");
						continue;
					}
					this.RegisterEvent(eventAttribute.Type, iEvent);
				}
			}

			// Ends by running Load systems on every live component against the newly built tables.
			this.Load();
		}

		public void RegisterEvent(string eventId, IEvent e)
		{
			// No duplicate check: registering the same handler twice makes it run twice per event.
			if (!this.allEvents.ContainsKey(eventId))
			{
				this.allEvents.Add(eventId, new List<IEvent>());
			}
			this.allEvents[eventId].Add(e);
		}

		/// <summary>
		/// 带某个特性的所有类型, 没有时返回空列表
		/// </summary>
		public List<Type> GetTypes(Type attributeType)
		{
			return this.types[attributeType] ?? new List<Type>();
		}

		public void Add(Component component)
		{
			// Assignment overwrites an entry with the same InstanceId instead of throwing; the id
			// joins each phase queue, and the phase loops drop it later once it is unregistered or
			// disposed.
			this.allComponents[component.InstanceId] = component;
			this.starts.Enqueue(component.InstanceId);
			this.updates.Enqueue(component.InstanceId);
			this.lateUpdates.Enqueue(component.InstanceId);
		}

		public void Remove(long instanceId)
		{
			this.allComponents.Remove(instanceId);
		}

		public Component Get(long instanceId)
		{
			Component component;
			this.allComponents.TryGetValue(instanceId, out component);
			return component;
		}

		public void Awake(Component component)
		{
			// Systems are looked up by the component's exact runtime type, so systems declared for
			// a base class do not run for its subclasses.
			List<IAwakeSystem> iAwakeSystems = this.awakeSystems[component.GetType()];
			if (iAwakeSystems == null)
			{
				return;
			}
			// Loops over a copy, so a change to the list during a call does not break enumeration;
			// systems that do not implement the parameterless IAwake are skipped.
			foreach (IAwakeSystem aAwakeSystem in iAwakeSystems.ToArray())
			{
				IAwake iAwake = aAwakeSystem as IAwake;
				if (iAwake == null)
				{
					continue;
				}
				try
				{
					iAwake.Run(component);
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}

		public void Awake<P1>(Component component, P1 p1)
		{
			List<IAwakeSystem> iAwakeSystems = this.awakeSystems[component.GetType()];
			if (iAwakeSystems == null)
			{
				return;
			}
			foreach (IAwakeSystem aAwakeSystem in iAwakeSystems.ToArray())
			{
				// Only systems implementing IAwake<P1> for the caller's P1 run; others, including
				// the parameterless ones, are skipped without error.
				IAwake<P1> iAwake = aAwakeSystem as IAwake<P1>;
				if (iAwake == null)
				{
					continue;
				}
				try
				{
					iAwake.Run(component, p1);
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}

		/// <summary>
		/// 对所有活着的组件执行Load系统, Add(DLLType, Assembly)最后会调用
		/// </summary>
		public void Load()
		{
			foreach (Component component in this.allComponents.Values.ToArray())
			{
				// Components already disposed but not yet removed are skipped.
				if (component.IsDisposed)
				{
					continue;
				}
				List<ILoadSystem> iLoadSystems = this.loadSystems[component.GetType()];
				if (iLoadSystems == null)
				{
					continue;
				}
				foreach (ILoadSystem iLoadSystem in iLoadSystems.ToArray())
				{
					try
					{
						iLoadSystem.Run(component);
					}
					catch (Exception e)
					{
						Log.Error(e);
					}
				}
			}
		}

		/// <summary>
		/// 组件创建后的第一次Update前执行一次
		/// </summary>
		private void Start()
		{
			// Drains everything queued since the last Update; a component created by a Start
			// system in this loop is queued here too and started in the same pass.
			while (this.starts.Count > 0)
			{
				long instanceId = this.starts.Dequeue();
				Component component;
				// Ids of components removed or disposed before their first Update are dropped
				// without running Start.
				if (!this.allComponents.TryGetValue(instanceId, out component) || component.IsDisposed)
				{
					continue;
				}
				List<IStartSystem> iStartSystems = this.startSystems[component.GetType()];
				if (iStartSystems == null)
				{
					continue;
				}
				foreach (IStartSystem iStartSystem in iStartSystems.ToArray())
				{
					try
					{
						iStartSystem.Run(component);
					}
					catch (Exception e)
					{
						Log.Error(e);
					}
				}
			}
		}

		public void Destroy(Component component)
		{
			// Called from Component.Dispose while the component is still registered, and looked up
			// by exact runtime type.
			List<IDestroySystem> iSystems = this.destroySystems[component.GetType()];
			if (iSystems == null)
			{
				return;
			}
			foreach (IDestroySystem iSystem in iSystems.ToArray())
			{
				try
				{
					iSystem.Run(component);
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}

		public void Change(Component component)
		{
			// Nothing in this class calls Change; it runs only when other code asks for it.
			List<IChangeSystem> iSystems = this.changeSystems[component.GetType()];
			if (iSystems == null)
			{
				return;
			}
			foreach (IChangeSystem iSystem in iSystems.ToArray())
			{
				try
				{
					iSystem.Run(component);
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}

		public void Update()
		{
			// Start runs first, so each new component gets Start before its first Update.
			this.Start();

			// A component added by an Update system is queued onto the queue being drained, so it
			// is updated in this same pass.
			while (this.updates.Count > 0)
			{
				long instanceId = this.updates.Dequeue();
				Component component;
				if (!this.allComponents.TryGetValue(instanceId, out component) || component.IsDisposed)
				{
					continue;
				}
				// Re-queued for the next frame as long as it is alive when dequeued; one disposed
				// later is dropped on the next pass.
				this.updates2.Enqueue(instanceId);
				List<IUpdateSystem> iUpdateSystems = this.updateSystems[component.GetType()];
				if (iUpdateSystems == null)
				{
					continue;
				}
				foreach (IUpdateSystem iUpdateSystem in iUpdateSystems.ToArray())
				{
					try
					{
						iUpdateSystem.Run(component);
					}
					catch (Exception e)
					{
						Log.Error(e);
					}
				}
			}

			// updates2 now holds the next frame's ids, and the drained queue becomes the empty
			// spare.
			Queue<long> temp = this.updates;
			this.updates = this.updates2;
			this.updates2 = temp;
		}

		public void LateUpdate()
		{
			// Same two-queue pass as Update, but with no Start step before it.
			while (this.lateUpdates.Count > 0)
			{
				long instanceId = this.lateUpdates.Dequeue();
				Component component;
				if (!this.allComponents.TryGetValue(instanceId, out component) || component.IsDisposed)
				{
					continue;
				}
				this.lateUpdates2.Enqueue(instanceId);
				List<ILateUpdateSystem> iLateUpdateSystems = this.lateUpdateSystems[component.GetType()];
				if (iLateUpdateSystems == null)
				{
					continue;
				}
				foreach (ILateUpdateSystem iLateUpdateSystem in iLateUpdateSystems.ToArray())
				{
					try
					{
						iLateUpdateSystem.Run(component);
					}
					catch (Exception e)
					{
						Log.Error(e);
					}
				}
			}

			Queue<long> temp = this.lateUpdates;
			this.lateUpdates = this.lateUpdates2;
			this.lateUpdates2 = temp;
		}

		/// <summary>
		/// 按名字执行所有处理者, 一个处理者抛出的异常只记录日志, 不影响其它处理者. 没有处理者时什么也不做
		/// </summary>
		public void Run(string type)
		{
			List<IEvent> iEvents;
			// An event name with no handlers is ignored silently.
			if (!this.allEvents.TryGetValue(type, out iEvents))
			{
				return;
			}
			foreach (IEvent iEvent in iEvents.ToArray())
			{
				try
				{
					// A handler built for a different arity throws NotSupportedException from
					// Handle, which is logged like any other failure.
					iEvent.Handle();
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}

		public void Run<A>(string type, A a)
		{
			List<IEvent> iEvents;
			if (!this.allEvents.TryGetValue(type, out iEvents))
			{
				return;
			}
			foreach (IEvent iEvent in iEvents.ToArray())
			{
				try
				{
					iEvent.Handle(a);
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}

		public void Run<A, B>(string type, A a, B b)
		{
			List<IEvent> iEvents;
			if (!this.allEvents.TryGetValue(type, out iEvents))
			{
				return;
			}
			foreach (IEvent iEvent in iEvents.ToArray())
			{
				try
				{
					iEvent.Handle(a, b);
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}

		public void Run<A, B, C>(string type, A a, B b, C c)
		{
			List<IEvent> iEvents;
			if (!this.allEvents.TryGetValue(type, out iEvents))
			{
				return;
			}
			foreach (IEvent iEvent in iEvents.ToArray())
			{
				try
				{
					// The AEvent bases throw NotSupportedException for three arguments, so only
					// IEvent implementations with their own three-argument Handle respond.
					iEvent.Handle(a, b, c);
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}
	}
}
