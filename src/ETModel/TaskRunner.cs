/*
 * Holds at most one task: Run stops the previous one, then builds and starts a TaskManager.Task
 * that is never added to TaskManager's list. Stop clears the reference so IsRunning reports false.
 */
using System;
using System.Collections;

namespace ETModel
{
	/// <summary>
	/// 单个协程任务的运行器, 新任务会停止旧任务
	/// </summary>
	public class TaskRunner
	{
		private TaskManager.Task mTask;

		public void Run(IEnumerator coroutine, Action finish = null)
		{
			this.Stop();
			this.mTask = new TaskManager.Task(coroutine, finish);
			this.mTask.Start();
		}

		public void Stop()
		{
			if (this.mTask != null)
			{
				this.mTask.Stop();
				this.mTask = null;
			}
		}

		public bool IsRunning()
		{
			return this.mTask != null && this.mTask.IsRunning();
		}
	}
}
