/*
 * Exercises three timers, each pumped by hand from the test thread: the static TimerHeap in
 * milliseconds advanced by Tick, FrameTimerHeap counted in Tick calls, and TimerComponent's
 * awaitable wait.
 */
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using ETModel;
using ETModel.Third;
using Xunit;

namespace Hall.Tests.Core
{
	[Collection("Game")]
	public class TimerTests
	{
		[Fact]
		public void TimerHeapFiresCountTimesByTimeAndDelTimerStopsIt()
		{
			int fired = 0, other = 0;
			Stopwatch sw = Stopwatch.StartNew();
			// 20 ms interval, at most 2 firings: over the 150 ms window of ticks it fires twice
			// and then stops.
			TimerHeap.AddTimer(20, 2, () => fired++);
			uint killed = TimerHeap.AddTimer(20, -1, () => other++);
			// -1 repeats without end, so only DelTimer keeps other at 0.
			TimerHeap.DelTimer(killed);
			while (sw.ElapsedMilliseconds < 150)
			{
				TimerHeap.Tick();
				Thread.Sleep(5);
			}
			Assert.Equal(2, fired);
			Assert.Equal(0, other);
		}

		[Fact]
		public void TimerHeapWaitsOutAPause()
		{
			bool fired = false;
			TimerHeap.AddTimer(40, 1, () => fired = true);
			TimerHeap.OnApplicationPause(true);
			Thread.Sleep(60);
			TimerHeap.OnApplicationPause(false);
			TimerHeap.Tick();
			// The 40 ms timer has seen 60 ms of wall time, all of it paused, so it has not fired;
			// another 60 ms unpaused and it does.
			Assert.False(fired);
			Thread.Sleep(60);
			TimerHeap.Tick();
			Assert.True(fired);
		}

		[Fact]
		public void FrameTimerHeapCountsTicksAndRepeatsUntilDeleted()
		{
			int once = 0, forever = 0;
			// A count of 0 still fires once, after 2 ticks; the interval-1 timer with count -1
			// fires on every tick, 5 times, and the tick after DelTimer adds none.
			FrameTimerHeap.AddTimer(2, 0, () => once++);
			uint id = FrameTimerHeap.AddTimer(1, -1, () => forever++);
			for (int i = 0; i < 5; i++)
			{
				FrameTimerHeap.Tick();
			}
			FrameTimerHeap.DelTimer(id);
			FrameTimerHeap.Tick();
			Assert.Equal(1, once);
			Assert.Equal(5, forever);

			FrameTimerHeap.AddTimer(1, 1, () => once++);
			// Reset drops the pending timer, so the tick after it fires nothing and once stays 1.
			FrameTimerHeap.Reset();
			FrameTimerHeap.Tick();
			Assert.Equal(1, once);
		}

		[Fact]
		public void TimerComponentWaitCompletesInsideEventSystemUpdate()
		{
			// The Model assembly is registered before waiting; repeated EventSystem.Update calls
			// then complete the wait, no sooner than 50 ms.
			Game.EventSystem.Add(DLLType.Model, typeof(Game).Assembly);
			Stopwatch sw = Stopwatch.StartNew();
			Task wait = Game.Scene.GetComponent<TimerComponent>().WaitAsync(50);
			while (!wait.IsCompleted && sw.ElapsedMilliseconds < 5000)
			{
				Game.EventSystem.Update();
				Thread.Sleep(1);
			}
			Assert.True(wait.IsCompleted);
			Assert.InRange(sw.ElapsedMilliseconds, 50, 5000);
		}
	}
}
