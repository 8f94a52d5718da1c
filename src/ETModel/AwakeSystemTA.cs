/*
 * Wraps a typed one-argument Awake for the EventSystem: Type reports the component type T it
 * serves, and Run casts the object to T and passes A through.
 */
namespace ETModel
{
	/// <summary>
	/// 一个参数的Awake, Run把对象转换成T
	/// </summary>
	public abstract class AwakeSystem<T, A> : IAwakeSystem, IAwake<A>
	{
		public abstract void Awake(T self, A a);

		public System.Type Type()
		{
			return typeof(T);
		}

		public void Run(object o, A a)
		{
			this.Awake((T)o, a);
		}
	}
}
