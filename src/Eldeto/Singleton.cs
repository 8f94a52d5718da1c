/*
 * Creates one T per closed type the first time Instance is read, under a lock, and runs OnCreate
 * once before other threads see it.
 */
namespace Eldeto
{
	/// <summary>
	/// 线程安全的懒汉单例, 第一次取Instance时创建并调用一次OnCreate
	/// </summary>
	public abstract class Singleton<T> where T : Singleton<T>, new()
	{
		private static readonly object sync = new object();

		private static T instance;

		private static volatile bool created;

		public static T Instance
		{
			get
			{
				if (created)
				{
					return instance;
				}
				lock (sync)
				{
					// OnCreate里再取Instance时(同一线程重入)直接返回已构造的对象
					if (instance == null)
					{
						instance = new T();
						instance.OnCreate();
						// Set only after OnCreate has returned, so until then other threads block
						// on the lock.
						created = true;
					}
					return instance;
				}
			}
		}

		protected virtual void OnCreate()
		{
		}
	}
}
