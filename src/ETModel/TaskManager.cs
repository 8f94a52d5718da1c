/*
 * Runs IEnumerator coroutines as tasks that can be paused and stopped, hosted on a hidden
 * persistent GameObject. Each Task starts its Circle coroutine in the constructor, but Circle only
 * steps after Start or UnPause. IEnumerators yielded by a coroutine run in place through a stack,
 * so a child finishes before its parent resumes. The manager-wide Pause flag freezes every task's
 * stepping. When a task ends or is stopped, Circle invokes the finish callback and then
 * RemoveTask.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ETModel
{
	/// <summary>
	/// 协程任务管理
	/// </summary>
	public class TaskManager : Eldeto.Singleton<TaskManager>
	{
		private List<Task> mTasks = new List<Task>();

		public bool Pause { get; set; }

		public Task CreatTask(IEnumerator coroutine, bool autoStart = true, Action finish = null)
		{
			Task task = new Task(coroutine, finish);
			this.mTasks.Add(task);
			if (autoStart)
			{
				task.Start();
			}
			return task;
		}

		public void RemoveTask(Task task)
		{
			// Tasks not in the list, such as those TaskRunner creates directly, are left alone.
			int index = this.mTasks.FindIndex(t => t == task);
			if (index >= 0)
			{
				task.Stop();
				this.mTasks.RemoveAt(index);
			}
		}

		/// <summary>
		/// Stop only clears each task's flag. Their Circle coroutines exit on their next step, run
		/// finish and call RemoveTask, which finds nothing because the list is already cleared.
		/// </summary>
		public void StopAllTask()
		{
			for (int i = 0; i < this.mTasks.Count; i++)
			{
				if (this.mTasks[i] != null)
				{
					this.mTasks[i].Stop();
				}
			}
			this.mTasks.Clear();
		}

		protected override void OnCreate()
		{
			this.Pause = false;
		}

		public class Task
		{
			private bool mInCircle;
			private bool mPaused;
			private IEnumerator mRunner;
			private Action mFinish;
			/// <summary>
			/// Suspended parent enumerators; the top one resumes when the current runner finishes.
			/// </summary>
			private Stack<IEnumerator> mStandbyers = new Stack<IEnumerator>();

			public Task(IEnumerator coroutine, Action finish = null)
			{
				this.mFinish = finish;
				this.mInCircle = true;
				this.mPaused = true;
				this.mStandbyers.Push(coroutine);
				// Stepping is scheduled immediately, but mPaused starts true, so no coroutine code
				// runs until Start is called.
				TTaskRunner.Run(this.Circle());
			}

			public void Start()
			{
				this.mPaused = false;
			}

			public void Stop()
			{
				this.mInCircle = false;
			}

			public bool IsRunning()
			{
				return this.mInCircle && !this.mPaused;
			}

			public bool IsPause()
			{
				return this.mInCircle && this.mPaused;
			}

			public bool IsStop()
			{
				return !this.mInCircle;
			}

			public void Pause()
			{
				this.mPaused = true;
			}

			public void UnPause()
			{
				this.mPaused = false;
			}

			private IEnumerator Circle()
			{
				while (this.mInCircle)
				{
					// While the global pause holds, per-task state is not checked, but a stopped
					// task still exits at the next loop test.
					if (TaskManager.Instance.Pause)
					{
						yield return null;
						continue;
					}

					if (this.mPaused)
					{
						yield return null;
					}
					else
					{
						if (this.mRunner == null)
						{
							if (this.mStandbyers.Count > 0)
							{
								this.mRunner = this.mStandbyers.Pop();
							}
							else
							{
								// No runner and nothing stacked means the whole chain has
								// finished, so the loop ends normally.
								this.mInCircle = false;
								break;
							}
						}

						// Example: outer yields enumerator E, so outer is pushed and E becomes the
						// runner without waiting a frame. When E's MoveNext returns false, the
						// runner is cleared and the next pass pops outer. Other yielded values,
						// such as null or wait objects, go to Unity.
						if (this.mRunner != null && this.mRunner.MoveNext())
						{
							IEnumerator child = this.mRunner.Current as IEnumerator;
							if (child == null)
							{
								yield return this.mRunner.Current;
							}
							else
							{
								this.mStandbyers.Push(this.mRunner);
								this.mRunner = child;
							}
						}
						else
						{
							this.mRunner = null;
						}
					}
				}

				if (this.mFinish != null)
				{
					this.mFinish();
				}
				TaskManager.Instance.RemoveTask(this);
			}

			private static class TTaskRunner
			{
				private static Runner mRunner;

				/// <summary>
				/// Runs once, on first use of TTaskRunner; DontDestroyOnLoad keeps the coroutines
				/// alive across scene loads.
				/// </summary>
				static TTaskRunner()
				{
					mRunner = new GameObject("TaskRunner").AddComponent<Runner>();
					UnityEngine.Object.DontDestroyOnLoad(mRunner.gameObject);
				}

				public static void Run(IEnumerator coroutine)
				{
					mRunner.StartCoroutine(coroutine);
				}

				private class Runner : MonoBehaviour
				{
				}
			}
		}
	}
}
