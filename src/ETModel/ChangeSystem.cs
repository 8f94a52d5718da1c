/*
 * Base for change handlers: Run casts the object to T and calls Change.
 */
namespace ETModel
{
	public abstract class ChangeSystem<T> : IChangeSystem
	{
		public abstract void Change(T self);

		public void Run(object o)
		{
			this.Change((T)o);
		}

		public System.Type Type()
		{
			return typeof(T);
		}
	}
}
