// Part of the stand-in for the Unity engine: an audio source that keeps its play state over game time (no sound output).
namespace UnityEngine
{
    public sealed partial class AudioSource : Behaviour
    {
        public AudioClip clip
        {
            get { return mClip; }
            set { mClip = value; Stop(); }
        }
        public bool loop;
        public float volume = 1f;
        public int priority = 128;
        public bool playOnAwake = true;

        AudioClip mClip;
        bool playing;
        bool paused;
        float position;
        float startTime;

        // seconds played of the clip
        float Played()
        {
            if (!playing || mClip == null) return position;
            // Play time follows the scaled Time.time, so Time.timeScale speeds it up or slows it
            // down, unlike Unity's audio, which plays at its own rate whatever the timeScale.
            float t = position + Time.time - startTime;
            return loop && mClip.length > 0f ? t % mClip.length : Mathf.Min(t, mClip.length);
        }

        public bool isPlaying
        {
            get { return playing && mClip != null && (loop || position + Time.time - startTime < mClip.length); }
        }

        public void Play()
        {
            if (mClip == null) return;
            position = 0f;
            startTime = Time.time;
            playing = true;
            paused = false;
            Debug.Log($"[audio] play {mClip.name} vol {volume} loop {loop}");
        }

        public void Pause()
        {
            if (!isPlaying) return;
            position = Played();
            playing = false;
            paused = true;
        }

        public void UnPause()
        {
            if (!paused) return;
            startTime = Time.time;
            playing = true;
            paused = false;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            position = 0f;
        }
    }
}
