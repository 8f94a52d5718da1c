/*
 * Plays, stops, pauses and tracks game audio. Play loads a clip from the "Sounds/" resources and
 * schedules PlayAudioClip through TaskManager; that coroutine waits for the clip to load, then
 * hands it to the private Play overload. That overload takes a pooled "Audio" object, parents it
 * under a shared "Audios" object and registers its AudioController in mAudioDic by name.
 * Background music is also held in the static music field, and a new BG sound first stops and
 * releases the one stored there. Stop methods write true into mNeedStopAudioDic, which a
 * still-loading PlayAudioClip checks before it starts. Lobby music is a separate persistent
 * controller kept outside mAudioDic.
 */
using Eldeto.ResourceLoader;

namespace ETModel
{
    using System.Collections;
    using System.Collections.Generic;
    using CodeStage.AntiCheat.ObscuredTypes;
    using DG.Tweening;
    using Eldeto;
    using UnityEngine;
    using Brivolio;

    /// <summary>
    /// 音频管理
    /// </summary>
    [LuaCallCS]
    public class AudioManager : Singleton<AudioManager>
    {
        /// <summary>
        /// Returns the lobby controller created by PlayLobbyMusicAudioClip; it stays null until
        /// lobby music is first started.
        /// </summary>
        public static AudioController LobbyMusic { get { return lobbyMusic; } }

        /// <summary>
        /// Keyed by audio name, so two plays under one name cannot both be tracked. The lobby
        /// controller is never added here, so Stop, PauseAll and the loop filters leave it alone.
        /// </summary>
        private Dictionary<string, AudioController> mAudioDic = new Dictionary<string, AudioController>();
        /// <summary>
        /// Scratch list reused by Stop(bool) to hold names found during enumeration, so they can be
        /// removed once the loop is over.
        /// </summary>
        private List<string> mNeedDeleteAudioList = new List<string>();
        /// <summary>
        /// Per-name cancel flags: stop calls write true, PlayAudioClip writes false when it begins,
        /// and a true flag seen after loading makes the pending play return without sound.
        /// </summary>
        private Dictionary<string, bool> mNeedStopAudioDic = new Dictionary<string, bool>();
        private const string KEY_BG = "KEY.AudioManager.MusicVolume";
        private const string KEY_EFFECT = "KEY.AudioManager.SoundVolume";
        private const string KEY_BG_BEFORE_MUTE = "AudioManager.BgMusicBeforeMute";
        private const string KEY_EFFECT_BEFORE_MUTE = "AudioManager.EffectBeforeMute";

        /// <summary>
        /// Current background controller from Play with SoundType.BG; cleared by its release action
        /// and by the Stop methods, and replaced when another BG sound starts.
        /// </summary>
        public static AudioController music;

        private static AudioController lobbyMusic;
        /// <summary>
        /// Created lazily on the first play and reactivated on every play, so pooled audio objects
        /// are parented under an active object.
        /// </summary>
        GameObject AudiosParent;
        //UI界面静音标志
        public bool IsBgMusicMute = false;
        //UI界面音效静音标志
        public bool IsEffectMute = false;
        /// <summary>
        /// 背景音乐音量
        /// </summary>
        public float BgMusicVolume;
        /// <summary>
        /// 音效音量
        /// </summary>
        public float EffectVolume;
        /// <summary>
        /// 静音前背景音乐音量
        /// </summary>
        float BgMusicVolumeBeforeMute
        {
            get
            {
                // Stored through ObscuredPrefs; 0.5 is returned when nothing has been saved yet.
                return ObscuredPrefs.GetFloat(KEY_BG_BEFORE_MUTE, 0.5f);
            }
            set
            {
                ObscuredPrefs.SetFloat(KEY_BG_BEFORE_MUTE, value);
            }
        }
        /// <summary>
        /// 静音前音效音量
        /// </summary>
        float EffectVolumeBeforeMute
        {
            get
            {
                // Same storage pattern as the background value, with its own key and the same 0.5
                // default.
                return ObscuredPrefs.GetFloat(KEY_EFFECT_BEFORE_MUTE, 0.5f);
            }
            set
            {
                ObscuredPrefs.SetFloat(KEY_EFFECT_BEFORE_MUTE, value);
            }
        }

        /// <summary>
        /// 显示并开始播一个音效
        /// </summary>
        /// <param name="key">音效key</param>
        /// <param name="type">音效类型</param>
        /// <param name="abName">音效在哪个AB包里</param>
        /// <param name="loop">是否循环</param>
        public void Play(string key, SoundType type,string abName="", bool loop = false)
        {
            // The clip is looked up by key under the "Sounds/" path; a missing clip makes the call
            // return without playing anything.
            AudioClip clip = Game.Scene.GetComponent<ResourcesComponent>().GetAsset<AudioClip>(key, "Sounds/");
            if (clip == null)
            {
                return;
            }

            // Playback runs as a TaskManager coroutine because the clip may still be loading, so
            // this call returns before any sound starts.
            TaskManager.Instance.CreatTask(PlayAudioClip(key, clip, type, loop));
        }

        private IEnumerator PlayAudioClip(string key, AudioClip clip, SoundType type, bool loop = false)
        {
            AudioController lastController;
            mAudioDic.TryGetValue(key, out lastController);
            // Clears an earlier stop request for this key, so a stop issued before this play does
            // not cancel it; a stop issued during the load below still can.
            if (mNeedStopAudioDic.ContainsKey(key))
            {
                mNeedStopAudioDic[key] = false;
            }

            // Waits one frame at a time while the clip data loads; if loading ends in any state
            // other than Loaded, nothing plays.
            while (clip.loadState == AudioDataLoadState.Loading)
            {
                yield return null;
            }
            if (clip.loadState == AudioDataLoadState.Loaded)
            {
                // StopMusic, StopAudio or Stop called while the clip was loading sets this flag,
                // and the play is then dropped.
                if (mNeedStopAudioDic.ContainsKey(key) && mNeedStopAudioDic[key])
                {
                    yield break;
                }
                if (type == SoundType.BG)
                {
                    // The old background controller is stopped and released before the new one is
                    // stored. For example, starting BG "b" while "a" plays leaves only "b" in
                    // music.
                    if (music != null)
                    {
                        music.StopAndRelease();
                    }
                    music = Play(key, clip, type, GetVolume(type), loop);
                }
                else
                {
                    Play(key, clip, type, GetVolume(type), loop);
                }
            }
        }

        AudioController Play(string audioName, AudioClip clip, SoundType soundType, float volume = 1f, bool loop = false)
        {
            // Each call takes a fresh object from the pool; it goes back through
            // ReleaseAudioPrefab, either from the release action or when replaced or stopped.
            GameObject objAudio  = ResourcePools.Instance.GetObjectFromPool("Audio", "Prefabs/UISlots/",true,3);
            if (AudiosParent == null)
            {
                AudiosParent = new UnityEngine.GameObject("Audios");
            }
            AudiosParent.SetActive(true);
            objAudio.transform.SetParent(AudiosParent.transform);
            objAudio.name = audioName;
            // Relies on the pooled prefab carrying an AudioController; otherwise GetComponent
            // returns null and the lines below throw.
            AudioController controller = objAudio.GetComponent<AudioController>();
            // Releasing a controller also drops its entry (when it is still this controller's) and,
            // for background music, clears music so they do not point to a pooled object.
            controller.ReleaseAction = () =>
            {
                ReleaseAudioPrefab(controller, mAudioDic.TryGetValue(audioName, out var current) && current == controller, audioName);
                if (soundType == SoundType.BG)
                {
                    music = null;
                    mAudioDic.Remove(audioName);
                }
            };
            controller.Play(audioName, clip, soundType, volume, loop);

            // A key already in the dictionary has its previous controller stopped and returned
            // to the pool before the entry is overwritten.
            AudioController previous;
            // A previous controller whose AudioName no longer equals this key is neither stopped
            // nor released here; only its dictionary entry is overwritten.
            if (mAudioDic.TryGetValue(audioName, out previous) && previous != null && previous != controller && previous.AudioName == audioName)
            {
                previous.Stop();
                ReleaseAudioPrefab(previous, false);
            }
            mAudioDic[audioName] = controller;
            return controller;
        }

        public void StartPlayLobbyMusic()
        {
                // Lobby music always uses the "hall_bm" clip; a missing clip leaves the lobby
                // controller untouched.
                AudioClip clip = Game.Scene.GetComponent<ResourcesComponent>().GetAsset<AudioClip>("hall_bm", "Sounds/");
                if (clip == null)
                {
                    return;
                }

                TaskManager.Instance.CreatTask(PlayLobbyMusicAudioClip("hall_bm", clip));
        }

        private IEnumerator PlayLobbyMusicAudioClip(string audioName,AudioClip clip)
        {
            // The lobby controller is created only once, detached from any parent and given
            // DontDestoryMe, then reused by every later start.
            if (lobbyMusic == null)
            {
                GameObject go = ResourcePools.Instance.GetObjectFromPool("Audio", "Prefabs/UISlots/", true, 3);
                go.name = audioName;
                go.transform.SetParent(null);
                go.GetOrAdd<DontDestoryMe>();
                lobbyMusic = go.GetComponent<AudioController>();
            }

            while (clip.loadState == AudioDataLoadState.Loading)
            {
                yield return null;
            }

            if (clip.loadState == AudioDataLoadState.Loaded)
            {
                // Plays looped at the stored background volume. When the UI mute flag is set, it
                // is stopped right away through StopLobbyMusic.
                lobbyMusic.Play(audioName, clip, SoundType.BG, BgMusicVolume, true);
                if (IsBgMusicMute)
                {
                    StopLobbyMusic();
                }
            }
        }

        /// <summary>
        /// 暂停大厅音乐
        /// </summary>
        public bool PauseLobbyMusic(bool pause)
        {
            // Returns true only when a lobby controller exists and its Pause call reports success.
            if (lobbyMusic != null && lobbyMusic.Pause(pause))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 停止大厅音乐
        /// </summary>
        public bool StopLobbyMusic()
        {
            if (lobbyMusic != null)
            {
                lobbyMusic.StopWithoutReleaseClip();
            }
            // The result is false on every path, whether or not lobby music existed.
            return false;
        }

        public void StopMusic()
        {
            if (music != null)
            {
                // The current name is flagged first, so a PlayAudioClip still waiting on the same
                // key drops its play.
                mNeedStopAudioDic[music.AudioName] = true;
                music.StopAndRelease();
            }
        }
        /// <summary>
        /// 停止音效
        /// </summary>
        public void StopAudio(string audioName)
        {
            AudioController controller;
            // Unknown names are ignored, and the cancel flag is set only when a controller is
            // tracked for the name. The entry is removed only when Stop(audioName) returns true.
            mAudioDic.TryGetValue(audioName, out controller);

            if (controller != null)
            {
                if (controller.Stop(audioName))
                {
                    mAudioDic.Remove(audioName);
                }
                mNeedStopAudioDic[audioName] = true;
            }
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public void Stop()
        {
            // Every tracked controller is stopped, pooled and its name flagged. The dictionary is
            // then emptied with one Clear after the loop.
            var tIter = mAudioDic.GetEnumerator();
            while (tIter.MoveNext())
            {
                tIter.Current.Value.Stop();
                ReleaseAudioPrefab(tIter.Current.Value);
                if (tIter.Current.Value == music)
                {
                    music = null;
                }
                mNeedStopAudioDic[tIter.Current.Value.AudioName] = true;
            }
            mAudioDic.Clear();
            tIter.Dispose();
        }

        /// <summary>
        /// 只停止播放单次
        /// </summary>
        public void StopNotLoop()
        {
            Stop(false);
        }

        public void StopLoop()
        {
            Stop(true);
        }

        void Stop(bool stopLoop)
        {
            mNeedDeleteAudioList.Clear();
            var tIter = mAudioDic.GetEnumerator();
            while (tIter.MoveNext())
            {
                // Selects by the AudioSource loop flag: StopNotLoop passes false and stops
                // one-shot sounds, StopLoop passes true and stops looping ones, including looped
                // BG music.
                if (tIter.Current.Value.AudioSource.loop == stopLoop)
                {
                    tIter.Current.Value.Stop();
                    ReleaseAudioPrefab(tIter.Current.Value);
                    if (tIter.Current.Value == music)
                    {
                        music = null;
                    }
                    mNeedStopAudioDic[tIter.Current.Value.AudioName] = true;
                    mNeedDeleteAudioList.Add(tIter.Current.Value.AudioName);
                }
            }

            // Removal waits until enumeration is over, because changing a Dictionary while
            // enumerating it makes MoveNext throw InvalidOperationException.
            for (int i = 0; i < mNeedDeleteAudioList.Count; ++i)
            {
                mAudioDic.Remove(mNeedDeleteAudioList[i]);
            }

            tIter.Dispose();
        }

        /// <summary>
        /// 暂停播放
        /// </summary>
        public void Pause(string audioName, bool pause = false)
        {
            AudioController controller;
            mAudioDic.TryGetValue(audioName, out controller);
            if (controller == null)
            {
                return;
            }
            // The default pause=false resumes the named sound; only an explicit true pauses it.
            if (!pause)
            {
                controller.UnPause(audioName);
            }
            else
            {
                controller.Pause(audioName);
            }
        }

        /// <summary>
        /// 暂停播放
        /// </summary>
        public void PauseAll(bool pause = false)
        {
            Dictionary<string, AudioController>.Enumerator tIter = mAudioDic.GetEnumerator();
            while (tIter.MoveNext())
            {
                // Reaches only controllers in mAudioDic, so lobby music is paused separately
                // through PauseLobbyMusic.
                tIter.Current.Value.Pause(pause);
            }
            tIter.Dispose();
        }

        public float GetVolume(SoundType type)
        {
            // Types other than BG and EFFECT fall through to a volume of 1.
            float volume = 1f;
            switch (type)
            {
                case SoundType.BG:
                    volume = BgMusicVolume;
                    break;
                case SoundType.EFFECT:
                    volume = EffectVolume;
                    break;
            }

            return volume;
        }

        public void SetVolume(SoundType type, float volume)
        {
            // Only stores the value; playing controllers keep their volume, and for background
            // music AdjustMusicVolume applies the stored value to music and lobbyMusic.
            switch (type)
            {
                case SoundType.BG:
                    BgMusicVolume = volume;
                    break;
                case SoundType.EFFECT:
                    EffectVolume = volume;
                    break;
            }
        }

        /// <summary>
        /// 调节音乐音量
        /// </summary>
        public void AdjustMusicVolume()
        {
            if (music != null)
            {
                music.AudioSource.volume = GetVolume(SoundType.BG);
            }
            if (lobbyMusic != null)
            {
                lobbyMusic.AudioSource.volume = GetVolume(SoundType.BG);
            }
        }
        /// <summary>
        /// 释放音效物体
        /// </summary>
        void ReleaseAudioPrefab(AudioController go, bool removeFromDic = true,string audioName="")
        {
            // The object goes back to the pool first; with removeFromDic set, the entry named
            // audioName is then removed from mAudioDic.
            ResourcePools.Instance.ReturnObjectToPool(go.gameObject);
            if (removeFromDic)
                this.mAudioDic.Remove(audioName);
        }
    }
}
