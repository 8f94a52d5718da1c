/*
 * Lets other code register a callback that receives the owning Session once, when this component
 * is disposed.
 */
using System;

namespace ETModel
{
	/// <summary>
	/// 挂在每个Session上, Session释放(断开)时通过DisposeCallback通知Lua
	/// </summary>
	public class SessionCallbackComponent : Component
	{
		public Action<Session> DisposeCallback;

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}
			Session session = this.GetParent<Session>();
			// The callback is cleared before base.Dispose and invoked last, so it runs at most
			// once, after the component is disposed.
			Action<Session> callback = this.DisposeCallback;
			this.DisposeCallback = null;
			base.Dispose();
			callback?.Invoke(session);
		}
	}
}
