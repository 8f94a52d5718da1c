/*
 * Wraps one AudioSource that plays one named clip at a time and reports the end of a sound through
 * ReleaseAction. For non-looping sounds, Play replaces the clip and starts two end checks: a
 * countdown in Update and a DelayRelease coroutine. Each of these clears the clip and invokes
 * ReleaseAction. The stop, pause and resume methods take effect only when a clip is set. They
 * differ in whether they clear the clip and whether they call ReleaseAction.
 */
using System.Collections;
using Brivolio;
using Eldeto;
using UnityEngine;

namespace ETModel
{
    [LuaCallCS]
    public class AudioController : MonoBehaviour
    {
        public AudioSource AudioSource;
        private float      duration;

        public string AudioName;

        public SoundType SoundsType;

        public System.Action ReleaseAction;

        public bool NeedStopBeforePlay;

        private void Awake()
        {
            // Falls back to an AudioSource on the same GameObject when none was assigned.
            if (AudioSource == null)
            {
                AudioSource = GetComponent<AudioSource>();
            }
        }
      
        private void OnDisable()
        {
            // Clearing the clip on disable means a reused object never resumes its previous sound.
            AudioSource.Stop();
            AudioSource.clip = null;
        }

        private void OnDestroy()
        {
            AudioSource.clip = null;
            AudioSource      = null;
        }

        private void Update()
        {
            //播放中 并且不是循环音效并且播放的时候
            if (AudioSource.isPlaying == false)
            {
                return;
            }

            if (AudioSource.loop == true)
            {
                return;//不是循环音效自动回收
            }

            // Counts down only while the sound is playing and not looping, so a paused sound keeps
            // its remaining time. When the value drops below zero, StopAndRelease clears the clip
            // and calls ReleaseAction.
            duration -= Time.deltaTime;
            if (duration < 0)
            {
                duration = 0;
                StopAndRelease();
            }
        }

        /// <summary>
        /// 替换AudioClip并开始播放
        /// </summary>
        public void Play(string audioName, AudioClip clip, SoundType soundType, float volume = 1f, bool loop = false)
        {
            //尝试替换并开始播放
            if (AudioSource.clip != null && AudioSource.clip.name == audioName && AudioSource.isPlaying)
            {
                return;//正在播放这一个
            }

            // If the same name is still playing, the check above returns without restarting.
            // Otherwise every setting is overwritten, so a reused controller carries nothing over
            // from its last sound.
            SoundsType        = soundType;
            AudioName         = audioName;
            AudioSource.playOnAwake = true;
            AudioSource.enabled     = true;
            AudioSource.clip        = clip;
            AudioSource.loop        = loop;
            // In Unity, 0 is the highest priority and 255 the lowest, so these sounds are the
            // first to be virtualized when channels run out.
            AudioSource.priority    = 255;
            AudioSource.volume      = volume;
            AudioSource.Play();

            // clip must be non-null here because its length is read. For example, a 3.2 s clip
            // sets the Update countdown to 3.2.
            duration = AudioSource.clip.length;
            if (AudioSource.loop == false)
            {
                // Both this timer and the Update countdown can fire. Whichever fires first clears
                // the clip, and the clip checks in DelayRelease and StopAndRelease then keep
                // ReleaseAction from running a second time for that sound.
                StartCoroutine(DelayRelease(AudioSource.clip.length));
            }
        }

        private IEnumerator DelayRelease(float time)
        {
            yield return new WaitForSeconds(time);
            // Nothing happens if another clip is playing by then or if the clip was already
            // cleared.
            if (AudioSource.clip != null && AudioSource.isPlaying == false)
            {
                AudioSource.clip = null;
                ReleaseAction?.Invoke();
            }
        }

        /// <summary>
        /// Like Stop(), but also hands the controller back through ReleaseAction. Returns false
        /// when no clip is set or the GameObject is inactive.
        /// </summary>
        public bool StopAndRelease()
        {
            if (AudioSource.clip != null && gameObject.activeSelf == true)
            {
                AudioSource.Stop();
                AudioSource.clip = null;
                ReleaseAction?.Invoke();
                return true;
            }

            return false;
        }

        /// <summary>
        /// 仅停止 还在内存
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            // Clears the clip without calling ReleaseAction.
            if (AudioSource.clip != null && gameObject.activeSelf == true)
            {
                AudioSource.Stop();
                AudioSource.clip = null;
                return true;
            }

            return false;
        }

        public bool Stop(string audioName)
        {
            if (string.IsNullOrEmpty(audioName))
            {
                return false;
            }

            //正在播放这一个 停止
            if (AudioSource.clip != null && AudioSource.clip.name == audioName && AudioSource.isPlaying == true)
            {
                // Stops by name and still calls ReleaseAction, but unlike StopAndRelease it keeps
                // the clip.
                AudioSource.Stop();
                ReleaseAction?.Invoke();
                return true;
            }

            return false;
        }

        public bool Pause(string audioName)
        {
            if (string.IsNullOrEmpty(audioName))
            {
                return false;
            }

            if (AudioSource.clip != null && AudioSource.clip.name == audioName && AudioSource.isPlaying == true)
            {
                AudioSource.Pause();
                return true;
            }

            return false;
        }

        public bool UnPause(string audioName)
        {
            if (string.IsNullOrEmpty(audioName))
            {
                return false;
            }

            // Resuming requires the named clip to be set and not playing.
            if (AudioSource.clip != null && AudioSource.clip.name == audioName && AudioSource.isPlaying == false)
            {
                AudioSource.UnPause();
                return true;
            }

            return false;
        }

        public bool Pause(bool pause)
        {
            if (AudioSource.clip == null)
            {
                return false;
            }

            // Returns true whenever a clip is set, including when the source is already in the
            // requested state.
            if (pause && AudioSource.isPlaying)
            {
                AudioSource.Pause();
                return true;
            }
            else if (!pause && !AudioSource.isPlaying)
            {
                AudioSource.UnPause();
                return true;
            }

            return true;
        }

        /// <summary>
        /// 停止 且不回收AudioClip
        /// </summary>
        /// <returns></returns>
        public bool StopWithoutReleaseClip()
        {
            // Keeps the clip so that PlayWithClip can restart it.
            if (AudioSource.clip != null && gameObject.activeSelf == true)
            {
                AudioSource.Stop();
                return true;
            }

            return false;
        }

        public bool PlayWithClip()
        {
            if (AudioSource.clip != null && gameObject.activeSelf == true)
            {
                if (AudioSource.isPlaying)
                {
                    AudioSource.Stop();
                }

                // Volume comes from AudioManager's BgMusicVolume, not from the value last passed
                // to Play. Because of the Stop above, the sound starts again from the beginning.
                AudioSource.volume = AudioManager.Instance.BgMusicVolume;
                AudioSource.Play();
                return true;
            }

            return false;
        }
    }
}
