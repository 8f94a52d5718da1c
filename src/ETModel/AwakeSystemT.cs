/*
 * Wraps a typed parameterless Awake for the EventSystem: Type reports the component type T it
 * serves, and Run casts the object to T.
 */
namespace ETModel
{
	/// <summary>
	/// 无参数的Awake, Run把对象转换成T
	/// </summary>
	public abstract class AwakeSystem<T> : IAwakeSystem, IAwake
	{
		public abstract void Awake(T self);

		public System.Type Type()
		{
			return typeof(T);
		}

		public void Run(object o)
		{
			this.Awake((T)o);
		}
	}
}
