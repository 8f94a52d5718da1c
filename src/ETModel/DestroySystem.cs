/*
 * Base for destroy handlers: Run casts the object to T and calls Destroy.
 */
namespace ETModel
{
	public abstract class DestroySystem<T> : IDestroySystem
	{
		public abstract void Destroy(T self);

		public void Run(object o)
		{
			this.Destroy((T)o);
		}

		public System.Type Type()
		{
			return typeof(T);
		}
	}
}
