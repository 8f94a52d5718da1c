/*
 * Reuses Component instances keyed by exact runtime type. Fetch dequeues a recycled instance, or
 * creates one when the queue is empty, and marks it IsFromPool. Recycle queues an object under
 * GetType(), so a subclass instance is never handed out by a Fetch for its base type. Each type's
 * queue is created on first use.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ETModel
{
	public class ObjectPool
	{
		public Component Fetch(System.Type type)
		{
			Queue<Component> queue;
			if (!this.dictionary.TryGetValue(type, out queue))
			{
				queue = new Queue<Component>();
				this.dictionary.Add(type, queue);
			}

			Component component;
			if (queue.Count > 0)
			{
				component = queue.Dequeue();
			}
			else
			{
                // Activator.CreateInstance needs a public parameterless constructor on the type
                // and throws otherwise.
                component = (Component)Activator.CreateInstance(type);
			}

			component.IsFromPool = true;
			return component;
		}

		public T Fetch<T>() where T:Component
		{
			return (T)this.Fetch(typeof(T));
		}

		public void Recycle(Component obj)
		{
			Type type = obj.GetType();
			Queue<Component> queue;
			if (!this.dictionary.TryGetValue(type, out queue))
			{
				queue = new Queue<Component>();
				this.dictionary.Add(type, queue);
			}
			queue.Enqueue(obj);
		}

		private readonly Dictionary<Type, Queue<Component>> dictionary = new Dictionary<Type, Queue<Component>>();
	}
}
