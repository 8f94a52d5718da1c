/*
 * Base for late-update handlers: Run casts the object to T and calls LateUpdate.
 */
namespace ETModel
{
	public abstract class LateUpdateSystem<T> : ILateUpdateSystem
	{
		public abstract void LateUpdate(T self);

		public void Run(object o)
		{
			this.LateUpdate((T)o);
		}

		public System.Type Type()
		{
			return typeof(T);
		}
	}
}
