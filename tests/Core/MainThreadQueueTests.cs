/*
 * Checks two ways that work gets back to the calling thread. AsyncModel's queue runs its callbacks
 * only when RunCallBackOnMainThread is called, and OneThreadSynchronizationContext holds posts
 * until Update. Both tests treat the test thread as the main thread and pump the queue themselves.
 */
using System.Diagnostics;
using System.Threading;
using ETModel;
using Xunit;

namespace Hall.Tests.Core
{
	[Collection("Game")]
	public class MainThreadQueueTests
	{
		[Fact]
		public void AsyncModelRunsWorkOffThreadAndCallbackOnMainThread()
		{
			int mainThread = Thread.CurrentThread.ManagedThreadId;
			// 0 doubles as "not yet" for got, since the work returns 42.
			int workThread = 0, cbThread = 0, got = 0;
			AsyncModel.Instance.RunAsyncWithCB(() => { workThread = Thread.CurrentThread.ManagedThreadId; return 42; }, r => { got = r; cbThread = Thread.CurrentThread.ManagedThreadId; });
			Stopwatch sw = Stopwatch.StartNew();
			// The queue is pumped by hand with a 5-second cap, so a callback that never arrives
			// fails the assertions instead of hanging.
			while (got == 0 && sw.ElapsedMilliseconds < 5000)
			{
				AsyncModel.Instance.RunCallBackOnMainThread();
				Thread.Sleep(1);
			}
			Assert.Equal(42, got);
			Assert.Equal(mainThread, cbThread);
			Assert.NotEqual(mainThread, workThread);

			// a delayed item runs no earlier than its delay (ms)
			long ranAt = -1;
			sw.Restart();
			// ranAt stays -1 until the callback runs and then holds the milliseconds since
			// Restart.
			AsyncModel.Instance.SubmitTaskToMainThread(() => ranAt = sw.ElapsedMilliseconds, 50);
			while (ranAt < 0 && sw.ElapsedMilliseconds < 5000)
			{
				AsyncModel.Instance.RunCallBackOnMainThread();
				Thread.Sleep(1);
			}
			Assert.InRange(ranAt, 50, 5000);

			// a callback that throws does not cost the ones queued after it
			bool after = false;
			AsyncModel.Instance.SubmitTaskToMainThread(() => throw new System.InvalidOperationException("callback"));
			AsyncModel.Instance.SubmitTaskToMainThread(() => after = true);
			// One pump drains both items, so the first one's exception must neither escape nor
			// stop the second.
			AsyncModel.Instance.RunCallBackOnMainThread();
			Assert.True(after);
		}

		[Fact]
		public void SynchronizationContextRunsPostsFromOtherThreadsOnUpdate()
		{
			OneThreadSynchronizationContext context = OneThreadSynchronizationContext.Instance;
			bool ran = false;
			Thread other = new Thread(() => context.Post(_ => ran = true, null));
			other.Start();
			// Join makes sure the post has happened before the check, so ran being false shows the
			// post was only queued.
			other.Join();
			Assert.False(ran);
			context.Update();
			Assert.True(ran);
		}
	}
}
