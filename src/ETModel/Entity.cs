/*
 * A component that holds at most one child component per exact type, creates each child through
 * ComponentFactory with itself as parent, and disposes those children before itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ETModel
{
	/// <summary>
	/// 按类型挂载组件, 每种类型一个
	/// </summary>
	public class Entity : ComponentWithId
	{
		private readonly Dictionary<Type, Component> componentDict = new Dictionary<Type, Component>();

		protected Entity()
		{
		}

		protected Entity(long id) : base(id)
		{
		}

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			// Loops over a snapshot of the children, so it does not rely on the dictionary staying
			// unchanged while they dispose; a child that throws is logged, and the rest and the
			// entity are still disposed.
			foreach (Component component in this.componentDict.Values.ToArray())
			{
				try
				{
					component.Dispose();
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}

			base.Dispose();

			this.componentDict.Clear();
		}

		/// <summary>
		/// 同类型的组件已存在时抛出异常. Awake在加入字典前执行
		/// </summary>
		public K AddComponent<K>() where K : Component, new()
		{
			Type type = typeof(K);
			if (this.componentDict.ContainsKey(type))
			{
				throw new Exception($"AddComponent, component already exist, component: {type.Name}");
			}

			// Awake systems run inside CreateWithParent, before the child is in the dictionary, so
			// GetComponent<K> for it returns null during its Awake.
			K component = ComponentFactory.CreateWithParent<K>(this);
			this.componentDict.Add(type, component);
			return component;
		}

		public K GetComponent<K>() where K : Component
		{
			Component component;
			if (!this.componentDict.TryGetValue(typeof(K), out component))
			{
				// A missing type gives null, not an exception; the lookup uses the exact type, so
				// a subclass stored under its own type is not found through its base type.
				return default(K);
			}
			return (K)component;
		}
	}
}
