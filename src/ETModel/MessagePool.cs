/*
 * Process-wide pool of reusable objects, keyed by exact runtime type. Fetch takes a recycled
 * instance of the type or creates a new one, and Recycle returns an instance to its type's queue.
 */
using System;
using System.Collections.Generic;
using ETModel;

namespace ETModel
{
    public class MessagePool
    {
        public static MessagePool Instance { get; } = new MessagePool();
        private readonly Dictionary<Type, Queue<object>> dictionary = new Dictionary<Type, Queue<object>>();

        /// <summary>
        /// Creates the type's queue on first use. When the queue is empty, it falls back to
        /// Activator.CreateInstance, which needs a public parameterless constructor, and logs the
        /// creation.
        /// </summary>
        public object Fetch(Type type)
        {
            Queue<object> queue;
            if (!this.dictionary.TryGetValue(type, out queue))
            {
                queue = new Queue<object>();
                this.dictionary.Add(type, queue);
            }
            object obj;
            if (queue.Count > 0)
            {
                obj = queue.Dequeue();
            }
            else
            {
                obj = Activator.CreateInstance(type);
                Log.Info(string.Format("End Activator.CreateInstance  {0}" ,type));
            }
            return obj;
        }

        public T Fetch<T>() where T : class
        {
            T t = this.Fetch(typeof(T)) as T;
            return t;
        }

        public void Recycle(object obj)
        {
            // Keyed by GetType, so an object goes back only to Fetch calls for its exact type, not
            // for a base type.
            Type type = obj.GetType();
            Queue<object> queue;
            if (!this.dictionary.TryGetValue(type, out queue))
            {
                queue = new Queue<object>();
                this.dictionary.Add(type, queue);
            }
            queue.Enqueue(obj);
        }
    }
}
