/*
 * Base class for objects the EventSystem tracks: a nonzero InstanceId marks a live component.
 * Dispose runs destroy systems, unregisters the component, zeroes its id and returns pooled
 * instances to the object pool.
 */
using System;

namespace ETModel
{
	/// <summary>
	/// 组件基类. InstanceId在构造时分配, 为0表示已经Dispose
	/// </summary>
	public abstract class Component : IDisposable
	{
		public long InstanceId { get; protected set; }

		private bool isFromPool;

		/// <summary>
		/// 从对象池取出时设置, 回收过的组件(InstanceId为0)在这里重新分配InstanceId
		/// </summary>
		public bool IsFromPool
		{
			get
			{
				return this.isFromPool;
			}
			set
			{
				this.isFromPool = value;
				// A recycled component has id 0, so marking it as fetched gives it a fresh id and
				// makes it live again.
				if (this.InstanceId == 0)
				{
					this.InstanceId = IdGenerater.GenerateId();
				}
			}
		}

		public bool IsDisposed
		{
			get
			{
				return this.InstanceId == 0;
			}
		}

		public Component Parent { get; set; }

		public T GetParent<T>() where T : Component
		{
			return this.Parent as T;
		}

		protected Component()
		{
			this.InstanceId = IdGenerater.GenerateId();
		}

		public virtual void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			// 触发Destroy事件
			Game.EventSystem.Destroy(this);

			// Destroy systems run while the component is still registered, and the id is cleared
			// only after Remove has used it.
			Game.EventSystem.Remove(this.InstanceId);

			this.InstanceId = 0;

			if (this.IsFromPool)
			{
				Game.ObjectPool.Recycle(this);
			}
		}
	}
}
