namespace ETModel
{
	/// <summary>
	/// Run throws InvalidCastException when handed an object that is not a T.
	/// </summary>
	public abstract class StartSystem<T> : IStartSystem
	{
		public abstract void Start(T self);

		public void Run(object o)
		{
			this.Start((T)o);
		}

		public System.Type Type()
		{
			return typeof(T);
		}
	}
}
