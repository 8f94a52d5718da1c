/*
 * Runs millisecond timers on a TimerQueue, timed by a Stopwatch minus the total time spent paused.
 * A timer due 600 ms after a 5000 ms pause began still fires 600 ms after resume.
 */
using System;
using System.Diagnostics;

namespace ETModel.Third
{
	/// <summary>
	/// 按真实时间(毫秒)的定时器, 由Init每20毫秒Tick一次. 暂停期间时间不走, 恢复后定时器顺延
	/// </summary>
	public static class TimerHeap
	{
		private static readonly TimerQueue timers = new TimerQueue();

		private static readonly Stopwatch clock = Stopwatch.StartNew();

		// 暂停累计的毫秒数
		private static long pausedTime;

		/// <summary>
		/// The value -1 means not paused, and any other value is the Stopwatch reading when the
		/// pause began.
		/// </summary>
		private static long pauseStart = -1;

		private static long Now()
		{
			return clock.ElapsedMilliseconds - pausedTime;
		}

		public static uint AddTimer(uint duration, int count, Action func)
		{
			return timers.Add(Now(), duration, count, func);
		}

		public static void DelTimer(uint timerId)
		{
			timers.Del(timerId);
		}

		public static void Tick()
		{
			// Nothing fires while paused, because Now has not been corrected yet.
			if (pauseStart >= 0)
			{
				return;
			}
			timers.Tick(Now());
		}

		public static void Reset()
		{
			timers.Clear();
		}

		public static void OnApplicationPause(bool isPause)
		{
			if (isPause)
			{
				// A repeated pause call keeps the first start time.
				if (pauseStart < 0)
				{
					pauseStart = clock.ElapsedMilliseconds;
				}
			}
			else if (pauseStart >= 0)
			{
				pausedTime += clock.ElapsedMilliseconds - pauseStart;
				pauseStart = -1;
			}
		}
	}
}
