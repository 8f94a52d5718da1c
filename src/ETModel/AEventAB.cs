/*
 * Adapts a handler for a two-argument event to IEvent: Handle(object, object) casts its arguments
 * to A and B and calls Run, so a wrong type fails at the cast; every other arity throws
 * NotSupportedException.
 */
using System;

namespace ETModel
{
	/// <summary>
	/// 两个参数的事件, 参数转换成A, B后调用Run
	/// </summary>
	public abstract class AEvent<A, B>: IEvent
	{
		public void Handle()
		{
			throw new NotSupportedException();
		}

		public void Handle(object a)
		{
			throw new NotSupportedException();
		}

		public void Handle(object a, object b)
		{
			this.Run((A)a, (B)b);
		}

		public void Handle(object a, object b, object c)
		{
			throw new NotSupportedException();
		}

		public void Handle(object a, object b, object c, object d, object e)
		{
			throw new NotSupportedException();
		}

		public abstract void Run(A a, B b);
	}
}
