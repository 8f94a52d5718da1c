// Stand-in for the Spine runtime (spine-unity): the skeleton types the project names, with an animation
// state that records what is set on each track and raises Complete when a test or caller completes it.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        public string Name;
    }

    public class SkeletonData
    {
        public List<Animation> Animations = new List<Animation>();
    }

    public class Event
    {
    }

    public class TrackEntry
    {
        public int TrackIndex;
        public Animation Animation;
        public bool Loop;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public event TrackEntryDelegate Start, End, Complete;
        public event TrackEntryEventDelegate Event;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry { TrackIndex = trackIndex, Animation = new Animation { Name = animationName }, Loop = loop };
            tracks[trackIndex] = entry;
            Start?.Invoke(entry);
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        /// <summary>The animation on the track has played to its end.</summary>
        public void CompleteTrack(int trackIndex)
        {
            var entry = GetCurrent(trackIndex);
            if (entry == null) return;
            Complete?.Invoke(entry);
            if (!entry.Loop && GetCurrent(trackIndex) == entry)
            {
                tracks.Remove(trackIndex);
                End?.Invoke(entry);
            }
        }
    }
}

namespace Spine.Unity
{
    public interface ISkeletonAnimation
    {
    }

    public class MeshGeneratorBuffers
    {
    }

    public class SkeletonRendererInstruction
    {
    }

    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
    public delegate void MeshGeneratorDelegate(MeshGeneratorBuffers buffers);

    public class SkeletonRenderer : MonoBehaviour
    {
        public delegate void InstructionDelegate(SkeletonRendererInstruction instruction);
        public delegate void SkeletonRendererDelegate(SkeletonRenderer skeletonRenderer);
    }

    /// <summary>
    /// Starts startingAnimation on track 0 in Start, as the runtime does when the graphic comes up.
    /// </summary>
    public class SkeletonGraphic : MonoBehaviour, ISkeletonAnimation
    {
        public SkeletonData SkeletonData = new SkeletonData();
        public string startingAnimation;
        public bool startingLoop;

        public AnimationState AnimationState { get; } = new AnimationState();

        void Start()
        {
            if (!string.IsNullOrEmpty(startingAnimation))
                AnimationState.SetAnimation(0, startingAnimation, startingLoop);
        }
    }
}
