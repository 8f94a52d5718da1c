/*
 * Base for load handlers: Run casts the object to T and calls Load.
 */
namespace ETModel
{
	public abstract class LoadSystem<T> : ILoadSystem
	{
		public abstract void Load(T self);

		public void Run(object o)
		{
			this.Load((T)o);
		}

		public System.Type Type()
		{
			return typeof(T);
		}
	}
}
