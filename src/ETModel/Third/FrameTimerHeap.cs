/*
 * Counts Tick calls and schedules timers on a TimerQueue in units of ticks. A timer with duration
 * 3 added at tick 10 fires on tick 13. Reset drops the timers but keeps the counter.
 */
using System;

namespace ETModel.Third
{
	/// <summary>
	/// 按Tick次数的定时器, duration是Tick的次数. 暂停期间没有Tick, 所以不需要顺延
	/// </summary>
	public static class FrameTimerHeap
	{
		private static readonly TimerQueue timers = new TimerQueue();

		private static long tickCount;

		public static uint AddTimer(uint duration, int count, Action func)
		{
			return timers.Add(tickCount, duration, count, func);
		}

		public static void DelTimer(uint timerId)
		{
			timers.Del(timerId);
		}

		public static void Tick()
		{
			++tickCount;
			timers.Tick(tickCount);
		}

		public static void Reset()
		{
			timers.Clear();
		}

		/// <summary>
		/// This does nothing because the counter only moves inside Tick.
		/// </summary>
		public static void OnApplicationPause(bool isPause)
		{
		}
	}
}
