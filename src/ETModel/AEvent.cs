/*
 * Adapts a handler for a parameterless event to IEvent: only the no-argument Handle forwards to
 * Run, and every overload that takes arguments throws NotSupportedException.
 */
using System;

namespace ETModel
{
	/// <summary>
	/// 无参数事件, 其它参数个数的调用会抛出异常
	/// </summary>
	public abstract class AEvent: IEvent
	{
		public void Handle()
		{
			this.Run();
		}

		public void Handle(object a)
		{
			throw new NotSupportedException();
		}

		public void Handle(object a, object b)
		{
			throw new NotSupportedException();
		}

		public void Handle(object a, object b, object c)
		{
			throw new NotSupportedException();
		}

		public void Handle(object a, object b, object c, object d, object e)
		{
			throw new NotSupportedException();
		}

		public abstract void Run();
	}
}
