/*
 * Base for three-argument awake handlers: Run casts the object to T and calls Awake; Type reports
 * T.
 */
namespace ETModel
{
	public abstract class AwakeSystem<T, A, B, C> : IAwakeSystem, IAwake<A, B, C>
	{
		public abstract void Awake(T self, A a, B b, C c);
		
		public System.Type Type()
		{
			return typeof(T);
		}

		public void Run(object o, A a, B b, C c)
		{
			this.Awake((T)o, a, b, c);
		}
	}
}
