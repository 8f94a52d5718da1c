namespace Sunyou
{
	/// <summary>
	/// 与Eldeto.Singleton共用同一个实例: Sunyou.Singleton&lt;T&gt;.Instance和Eldeto.Singleton&lt;T&gt;.Instance是同一个对象,
	/// 只继承Eldeto.Singleton的类(如AudioManager)也能通过Sunyou.Singleton取到
	/// </summary>
	public abstract class Singleton<T> : Eldeto.Singleton<T> where T : Eldeto.Singleton<T>, new()
	{
		/// <summary>
		/// 释放单例持有的数据时由子类重写
		/// </summary>
		protected virtual void OnDispose()
		{
		}
	}
}
