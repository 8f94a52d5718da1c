/*
 * Checks the frame-driven job helpers by stepping EngineLoop frames. The tests cover HelperTimer
 * scheduling, killing and flag reuse, TaskManager pausing and nested coroutines, and
 * MessengerHelper clearing the shared Messenger table when its object is disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ETModel;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Core
{
	[Collection("Game")]
	public class FrameLoopJobsTests
	{
		[Fact]
		public void HelperTimerFiresOnceWhenDueAndNotWhenKilled()
		{
			// One timer falls due, one is killed straight after it is created, and one is set 300
			// seconds out so it cannot fire within the 5-second run.
			int fired = 0, killed = 0, far = 0;
			HelperTimer.Wait(0.05f, () => fired++);
			HelperTimer.Kill(HelperTimer.Wait(0.05f, () => killed++));
			HelperTimer.Wait(300f, () => far++);
			Assert.True(EngineLoop.RunUntil(() => fired > 0, 5f));
			// Extra frames after the first firing show that a due timer runs once, not once per
			// frame.
			EngineLoop.RunFrames(3);
			Assert.Equal(1, fired);
			Assert.Equal(0, killed);
			Assert.Equal(0, far);

			// one timer per flag: the second call reuses the first id
			uint first = HelperTimer.Wait(10f, () => { }, "core-flag", true);
			Assert.Equal(first, HelperTimer.Wait(10f, () => { }, "core-flag", true));
			HelperTimer.KillByFlag("core-flag");

			// a callback that waits again with its own flag is scheduled anew
			int ticks = 0;
			// tick starts as null so the lambda can capture the variable and call Wait on itself
			// from inside its own body.
			Action tick = null;
			tick = () => { if (++ticks < 2) HelperTimer.Wait(0.01f, tick, "core-again", true); };
			HelperTimer.Wait(0.01f, tick, "core-again", true);
			Assert.True(EngineLoop.RunUntil(() => ticks == 2, 5f));
		}

		private static IEnumerator Child(List<string> steps)
		{
			steps.Add("c1");
			yield return null;
			steps.Add("c2");
		}

		private static IEnumerator Parent(List<string> steps)
		{
			steps.Add("p1");
			// Yielding the child enumerator makes the parent resume only after c2, which gives the
			// expected order p1, c1, c2, p2.
			yield return Child(steps);
			steps.Add("p2");
			yield return null;
		}

		[Fact]
		public void TaskManagerRunsNestedCoroutinesAndHoldsThemWhilePaused()
		{
			List<string> steps = new List<string>();
			bool finished = false;
			// Pausing before CreatTask means not even the first step runs, which the empty list
			// after five frames checks.
			TaskManager.Instance.Pause = true;
			TaskManager.Task task = TaskManager.Instance.CreatTask(Parent(steps), true, () => finished = true);
			EngineLoop.RunFrames(5);
			Assert.Empty(steps);
			TaskManager.Instance.Pause = false;

			Assert.True(EngineLoop.RunUntil(() => finished, 5f));
			Assert.Equal(new[] { "p1", "c1", "c2", "p2" }, steps);
			Assert.True(task.IsStop());
		}

		[Fact]
		public void MessengerHelperClearsMessengerWhenDisabled()
		{
			GameObject go = new GameObject("MessengerHelper");
			go.AddComponent<MessengerHelper>();
			// A handler is written straight into the static table so that it is non-empty before
			// the object is disabled.
			Messenger.eventTable["core-test"] = () => { };
			go.SetActive(false);
			Assert.Empty(Messenger.eventTable);
		}
	}
}
