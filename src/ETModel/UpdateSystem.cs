/*
 * Base for per-frame handlers: Run casts the object to T and calls Update.
 */
namespace ETModel
{
	public abstract class UpdateSystem<T> : IUpdateSystem
	{
		public abstract void Update(T self);

		public void Run(object o)
		{
			this.Update((T)o);
		}

		public System.Type Type()
		{
			return typeof(T);
		}
	}
}
