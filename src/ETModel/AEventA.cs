/*
 * Adapts a handler for a one-argument event to IEvent: Handle(object) casts its argument to A and
 * calls Run, so an argument of the wrong type fails at the cast; every other arity throws
 * NotSupportedException.
 */
using System;

namespace ETModel
{
	/// <summary>
	/// 一个参数的事件, 参数转换成A后调用Run
	/// </summary>
	public abstract class AEvent<A>: IEvent
	{
		public void Handle()
		{
			throw new NotSupportedException();
		}

		public void Handle(object a)
		{
			this.Run((A)a);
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

		public abstract void Run(A a);
	}
}
