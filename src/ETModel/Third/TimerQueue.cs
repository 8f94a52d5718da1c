/*
 * Orders timers by (due time, id) in a priority queue and keeps the live entries in a dictionary.
 * Del only removes the dictionary entry, and stale heap items are dropped when they reach the top.
 */
using System;
using System.Collections.Generic;

namespace ETModel.Third
{
	/// <summary>
	/// TimerHeap和FrameTimerHeap共用的定时器堆, 时间单位由使用者决定(毫秒或Tick次数).
	/// count与Lua的Timer相同: 小于0一直重复, 0或1执行一次, n执行n次
	/// </summary>
	internal class TimerQueue
	{
		private class Entry
		{
			public uint Id;
			public long Time;
			public uint Duration;
			public int Count;
			public Action Func;
		}

		private uint nextId;

		private readonly Dictionary<uint, Entry> entries = new Dictionary<uint, Entry>();

		// 按到期时间排序, 时间相同时先加的先执行
		private readonly PriorityQueue<Entry, (long, uint)> heap = new PriorityQueue<Entry, (long, uint)>();

		public uint Add(long now, uint duration, int count, Action func)
		{
			// The id wraps past uint.MaxValue and skips 0, so 0 is never returned.
			if (++this.nextId == 0)
			{
				this.nextId = 1;
			}
			Entry entry = new Entry { Id = this.nextId, Time = now + duration, Duration = duration, Count = count, Func = func };
			this.entries[entry.Id] = entry;
			this.heap.Enqueue(entry, (entry.Time, entry.Id));
			return entry.Id;
		}

		public void Del(uint id)
		{
			this.entries.Remove(id);
		}

		public void Clear()
		{
			this.entries.Clear();
			this.heap.Clear();
		}

		/// <summary>
		/// 执行now之前到期的定时器. 回调里可以增删定时器, 新加的定时器最早在下一次Tick执行
		/// </summary>
		public void Tick(long now)
		{
			List<Entry> due = new List<Entry>();
			// Every due entry is collected before any callback runs, so timers that callbacks add
			// or reschedule wait for the next Tick. A zero-duration repeating timer therefore
			// fires once per Tick.
			while (this.heap.TryPeek(out Entry entry, out (long time, uint id) key) && key.time <= now)
			{
				this.heap.Dequeue();
				// The identity check drops heap items whose id was deleted or now belongs to a
				// newer entry.
				if (this.entries.TryGetValue(entry.Id, out Entry live) && live == entry)
				{
					due.Add(entry);
				}
			}

			foreach (Entry entry in due)
			{
				// An earlier callback in this same Tick may have deleted this timer.
				if (!this.entries.ContainsKey(entry.Id))
				{
					continue;
				}
				// With count 3 the timer runs three times, going 3 then 2 then 1, and is removed
				// on the third run. A negative count stays unchanged and repeats forever.
				if (entry.Count > 1 || entry.Count < 0)
				{
					if (entry.Count > 1)
					{
						--entry.Count;
					}
					// The next time is counted from the scheduled time rather than from now, so
					// late ticks don't make the timer drift.
					entry.Time += entry.Duration;
					this.heap.Enqueue(entry, (entry.Time, entry.Id));
				}
				else
				{
					this.entries.Remove(entry.Id);
				}

				try
				{
					// The timer is rescheduled before its callback runs, so calling Del inside the
					// callback stops any further runs.
					entry.Func?.Invoke();
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}
	}
}
