/*
 * Plays lobby music and effects through AudioManager and the ResourcePools object pools, stepping
 * frames with EngineLoop. A playing effect is found by clip name among the AudioSources under the
 * Audios object. The constructor clears the pools and ticks once, starts a new scene and stops all
 * sound. It also unmutes music and sets BG volume to 0.5 and effect volume to 1, which
 * VolumeAndMuteRules starts from. Returned players sit under the ResourcePools transform.
 */
using System;
using System.Linq;
using ETModel;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Hall.Tests.Plat
{
	/// <summary>Lobby music and effects through pooled players, button sounds, and the object pools.</summary>
	[Collection("Game")]
	public class AudioTests : IDisposable
	{
		private readonly AudioManager audio = AudioManager.Instance;

		public AudioTests()
		{
			EngineLoop.Reset();
			ResourcePools.Instance.ClearPools();
			// The tick lets the objects ClearPools destroyed actually go before the test starts.
			EngineLoop.Tick();
			CodeBundle.NewScene();
			Game.Scene.AddComponent<ResourcesComponent>();
			audio.Stop();
			audio.IsBgMusicMute = false;
			audio.SetVolume(SoundType.BG, 0.5f);
			audio.SetVolume(SoundType.EFFECT, 1f);
		}

		public void Dispose()
		{
			Game.Close();
			EngineLoop.Reset();
		}

		private static AudioSource Playing(string name)
		{
			GameObject parent = GameObject.Find("Audios");
			// Null when no Audios object exists yet.
			return parent == null ? null : parent.GetComponentsInChildren<AudioSource>().FirstOrDefault(s => s.clip != null && s.clip.name == name && s.isPlaying);
		}

		[Fact]
		public void EffectPlaysThroughAPooledPlayerThatGoesBackWhenTheClipEnds()
		{
			audio.Play("btn_press", SoundType.EFFECT);
			EngineLoop.Tick();
			AudioSource source = Playing("btn_press");
			Assert.NotNull(source);
			// The effect clip lasts 0.25 seconds.
			Assert.Equal(0.25f, source.clip.length, 3);
			Assert.Equal(1f, source.volume);
			Assert.False(source.loop);

			// After 20 frames the clip has ended, and the player is deactivated and back under the
			// pool.
			EngineLoop.RunFrames(20);
			Assert.False(source.gameObject.activeSelf);
			Assert.Same(ResourcePools.Instance.transform, source.transform.parent);
			Assert.Null(Playing("btn_press"));

			// the next effect reuses the returned player
			audio.Play("dialog_pop", SoundType.EFFECT);
			EngineLoop.Tick();
			// The pool hands the returned player out again.
			Assert.Same(source, Playing("dialog_pop"));

			// a looping effect played again replaces its earlier player, so one stop ends it
			audio.Play("btn_press", SoundType.EFFECT, "", true);
			EngineLoop.Tick();
			audio.Play("btn_press", SoundType.EFFECT, "", true);
			EngineLoop.Tick();
			// Two loops of one clip leave one player, so StopLoop ends the sound.
			audio.StopLoop();
			Assert.Null(Playing("btn_press"));

			// stopping everything returns that player to the pool once, not once per sound it played
			audio.Stop();
			// Had the player gone back to the pool twice, two gets could yield the same object;
			// they must differ.
			Assert.NotSame(ResourcePools.Instance.GetObjectFromPool("Audio", "Prefabs/UISlots/"), ResourcePools.Instance.GetObjectFromPool("Audio", "Prefabs/UISlots/"));
		}

		[Fact]
		public void LobbyMusicStartsPausesResumesAndStopsFromLuaAtTheVolumeLuaSets()
		{
			// Lua reaches the singleton that AudioController reads through AudioManager.Instance
			LuaManager lua = CodeBundle.Start(@"
				local audio = ETModel.AudioManager.Instance
				function Main() audio:SetVolume(0, 0.3) audio:StartPlayLobbyMusic() end
				function Pause(on) return audio:PauseLobbyMusic(on) end
				function Stop() return audio:StopLobbyMusic() end");
			// Main set the volume to 0.3 and started the music; one tick lets it begin.
			EngineLoop.Tick();
			AudioSource music = AudioManager.LobbyMusic.AudioSource;
			Assert.True(music.isPlaying);
			Assert.True(music.loop);
			Assert.Equal(0.3f, music.volume, 4);
			// The music source has no parent, so it is not one of the pooled players under Audios.
			Assert.Null(music.transform.parent);

			EngineLoop.RunFrames(150);
			Assert.True(music.isPlaying);
			// Pause(true) returns true, and 10 frames later the music has stopped playing.
			Assert.Equal(true, lua.Get("Pause(true)"));
			EngineLoop.RunFrames(10);
			Assert.False(music.isPlaying);
			Assert.Equal(true, lua.Get("Pause(false)"));
			Assert.True(music.isPlaying);
			// Stopping returns false and ends playback but leaves the clip set.
			Assert.Equal(false, lua.Get("Stop()"));
			Assert.False(music.isPlaying);
			Assert.Equal("hall_bm", music.clip.name);
		}

		[Fact]
		public void ButtonPlaysItsSoundOnPointerPress()
		{
			var button = new GameObject("Button").AddComponent<UIPlaySound>();
			var pop = new GameObject("Pop").AddComponent<UIPlaySound>();
			// pop plays the dialog sound and only on click, while button keeps the defaults, which
			// play on pointer down.
			pop.type = UIPlaySound.BtnSoundType.PopDialog;
			pop.trigger = UIPlaySound.Trigger.OnClick;
			var press = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
			ExecuteEvents.Execute(button.gameObject, press, ExecuteEvents.pointerDownHandler);
			ExecuteEvents.Execute(pop.gameObject, press, ExecuteEvents.pointerDownHandler);
			EngineLoop.Tick();
			Assert.NotNull(Playing("btn_press"));
			// Pointer down on pop plays nothing, since its trigger is OnClick.
			Assert.Null(Playing("dialog_pop"));

			ExecuteEvents.Execute(pop.gameObject, press, ExecuteEvents.pointerClickHandler);
			EngineLoop.Tick();
			Assert.NotNull(Playing("dialog_pop"));
		}

		[Fact]
		public void PoolsGiveTakeBackGrowAndClear()
		{
			ResourcePools pools = ResourcePools.Instance;
			// true hands the object out active; false, used below, leaves it inactive.
			GameObject first = pools.GetObjectFromPool("Audio", "Prefabs/UISlots/", true, 1);
			Assert.True(first.activeSelf);
			Assert.NotNull(first.GetComponent<AudioController>());
			GameObject second = pools.GetObjectFromPool("Audio", "Prefabs/UISlots/");
			// A second get while the first is out yields a new object, so the pool grows.
			Assert.NotSame(first, second);

			pools.ReturnObjectToPool(first);
			Assert.False(first.activeSelf);
			// The returned object is the one handed out next.
			Assert.Same(first, pools.GetObjectFromPool("Audio", "Prefabs/UISlots/", false));
			Assert.False(first.activeSelf);

			// an unknown pool without autoCreate gives nothing
			Assert.Null(pools.GetObjectFromPool("Missing", "Prefabs/UISlots/"));

			pools.ClearPools();
			EngineLoop.Tick();
			// After ClearPools and a tick both objects are destroyed, so Unity compares them equal
			// to null.
			Assert.True(first == null);
			Assert.True(second == null);
		}

		[Fact]
		public void VolumeAndMuteRules()
		{
			Assert.Equal(0.5f, audio.GetVolume(SoundType.BG));
			audio.StartPlayLobbyMusic();
			EngineLoop.Tick();
			AudioSource music = AudioManager.LobbyMusic.AudioSource;

			// a new volume reaches playing music only through AdjustMusicVolume
			audio.SetVolume(SoundType.BG, 0.2f);
			// Setting the BG volume leaves the playing music at 0.5 until AdjustMusicVolume
			// applies it.
			Assert.Equal(0.5f, music.volume);
			audio.AdjustMusicVolume();
			Assert.Equal(0.2f, music.volume);

			// muted lobby music is set up and stopped at once
			audio.IsBgMusicMute = true;
			audio.StartPlayLobbyMusic();
			EngineLoop.Tick();
			// Muted: the clip is set but the music does not play.
			Assert.False(music.isPlaying);
			Assert.Equal("hall_bm", music.clip.name);
		}
	}
}
