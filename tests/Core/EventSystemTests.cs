/*
 * Drives the ETModel event system through a probe component and two event handlers. Each of the
 * probe's five [ObjectSystem] classes appends a tag to its Calls list, so the lifecycle order can
 * be read off that one list. Two handlers are registered under one event name: one throws and one
 * records into a static list. Each test first registers the engine's assembly as Model and this
 * assembly as Hotfix, so the attributed systems and handlers declared here are picked up. The Game
 * collection keeps these tests from running alongside others that share the static Game scene.
 */
using System;
using System.Collections.Generic;
using ETModel;
using Xunit;

namespace Hall.Tests.Core
{
	public class CoreProbe : Component
	{
		/// <summary>
		/// Filled by the lifecycle systems below in call order; the first test compares it against
		/// whole expected sequences.
		/// </summary>
		public readonly List<string> Calls = new List<string>();
	}

	[ObjectSystem]
	public class CoreProbeAwakeSystem : AwakeSystem<CoreProbe>
	{
		public override void Awake(CoreProbe self) { self.Calls.Add("awake"); }
	}

	[ObjectSystem]
	public class CoreProbeStartSystem : StartSystem<CoreProbe>
	{
		public override void Start(CoreProbe self) { self.Calls.Add("start"); }
	}

	[ObjectSystem]
	public class CoreProbeUpdateSystem : UpdateSystem<CoreProbe>
	{
		public override void Update(CoreProbe self) { self.Calls.Add("update"); }
	}

	[ObjectSystem]
	public class CoreProbeLateUpdateSystem : LateUpdateSystem<CoreProbe>
	{
		public override void LateUpdate(CoreProbe self) { self.Calls.Add("late"); }
	}

	[ObjectSystem]
	public class CoreProbeDestroySystem : DestroySystem<CoreProbe>
	{
		public override void Destroy(CoreProbe self) { self.Calls.Add("destroy"); }
	}

	[Event("CoreTestEvent")]
	public class CoreThrowingEvent : AEvent<string>
	{
		public override void Run(string a) { throw new InvalidOperationException(a); }
	}

	[Event("CoreTestEvent")]
	public class CoreRecordingEvent : AEvent<string>
	{
		/// <summary>
		/// Static, so it outlives each handler instance and each test; the test clears it before
		/// running the event.
		/// </summary>
		public static readonly List<string> Got = new List<string>();
		public override void Run(string a) { Got.Add(a); }
	}

	[Collection("Game")]
	public class EventSystemTests
	{
		private static void Register()
		{
			// Model takes the assembly holding Game; Hotfix takes this test assembly, where the
			// probe systems and the event handlers are declared.
			Game.EventSystem.Add(DLLType.Model, typeof(Game).Assembly);
			Game.EventSystem.Add(DLLType.Hotfix, typeof(EventSystemTests).Assembly);
		}

		[Fact]
		public void ComponentLifeCycleRunsThroughSystems()
		{
			Register();
			CoreProbe probe = Game.Scene.AddComponent<CoreProbe>();
			Assert.Same(Game.Scene, probe.Parent);
			Assert.Same(probe, Game.Scene.GetComponent<CoreProbe>());
			// AddComponent runs Awake at once, before any Update.
			Assert.Equal(new[] { "awake" }, probe.Calls);

			Game.EventSystem.Update();
			Game.EventSystem.LateUpdate();
			Game.EventSystem.Update();
			// Start runs on the first Update, just before that Update; the second Update does not
			// repeat Start, and LateUpdate fires once between the two.
			Assert.Equal(new[] { "awake", "start", "update", "late", "update" }, probe.Calls);

			// a second component of the same type is refused
			Assert.ThrowsAny<Exception>(() => Game.Scene.AddComponent<CoreProbe>());

			// a disposed component goes back to the pool and comes out again with a new InstanceId
			CoreProbe pooled = ComponentFactory.Create<CoreProbe>();
			// The id is kept to show that reuse from the pool issues a fresh InstanceId rather
			// than the old one.
			long id = pooled.InstanceId;
			pooled.Dispose();
			Assert.True(pooled.IsDisposed);
			CoreProbe again = ComponentFactory.Create<CoreProbe>();
			Assert.Same(pooled, again);
			Assert.False(again.IsDisposed);
			Assert.NotEqual(id, again.InstanceId);

			// Closing the game disposes the scene's components, so the probe's Destroy system runs
			// and its tag ends the list.
			Game.Close();
			Assert.True(probe.IsDisposed);
			Assert.Equal("destroy", probe.Calls[probe.Calls.Count - 1]);
		}

		[Fact]
		public void NamedEventReachesEveryHandlerEvenWhenOneThrows()
		{
			Register();
			CoreRecordingEvent.Got.Clear();
			// CoreThrowingEvent throws for the same name, yet the recording handler still gets the
			// argument.
			Game.EventSystem.Run("CoreTestEvent", "a");
			Assert.Equal(new[] { "a" }, CoreRecordingEvent.Got);

			// a name with no handler and a call with the wrong argument count do nothing
			Game.EventSystem.Run("CoreNoSuchEvent");
			Game.EventSystem.Run("CoreTestEvent", "a", "b");
			// Still one entry: neither call reached the recording handler.
			Assert.Single(CoreRecordingEvent.Got);
		}
	}
}
