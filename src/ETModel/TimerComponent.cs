/*
 * Provides millisecond async delays. WaitAsync stores a Timer by id and lists its id under its due
 * time in a sorted dictionary. Update removes every time group at or before now and completes
 * those tasks with true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ETModel
{
	/// <summary>
	/// 毫秒级的异步等待. 到期的Task在Update中完成, Update由EventSystem.Update在主线程驱动
	/// </summary>
	public class TimerComponent : Component
	{
		private readonly Dictionary<long, Timer> timers = new Dictionary<long, Timer>();

		// 到期时间 -> 定时器Id, 按时间排序
		private readonly SortedDictionary<long, List<long>> timeId = new SortedDictionary<long, List<long>>();

		private static long Now()
		{
			// DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds.
			return DateTime.UtcNow.Ticks / 10000;
		}

		public void Update()
		{
			if (this.timeId.Count == 0)
			{
				return;
			}

			long timeNow = Now();
			// Ids are gathered before any task completes, so continuations that start new waits
			// don't change timeId while it is being walked.
			List<long> timeOutIds = new List<long>();
			while (this.timeId.Count > 0)
			{
				KeyValuePair<long, List<long>> first = this.timeId.First();
				if (first.Key > timeNow)
				{
					break;
				}
				this.timeId.Remove(first.Key);
				timeOutIds.AddRange(first.Value);
			}

			foreach (long id in timeOutIds)
			{
				Timer timer;
				if (!this.timers.TryGetValue(id, out timer))
				{
					continue;
				}
				this.timers.Remove(id);
				timer.tcs.SetResult(true);
			}
		}

		public Task WaitAsync(long time)
		{
			// WaitAsync(0) still completes only on the next Update, never synchronously.
			Timer timer = new Timer { Id = IdGenerater.GenerateId(), Time = Now() + time, tcs = new TaskCompletionSource<bool>() };
			this.timers[timer.Id] = timer;
			List<long> ids;
			if (!this.timeId.TryGetValue(timer.Time, out ids))
			{
				ids = new List<long>();
				this.timeId.Add(timer.Time, ids);
			}
			ids.Add(timer.Id);
			return timer.tcs.Task;
		}
	}
}
