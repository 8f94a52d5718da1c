/*
 * Plays the loading Spine animation only in the Launch scene: the one-shot "in" clip runs on track
 * 0, and once it completes, the "loop" clip runs on track 1.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

namespace ETModel
{
    public class LoadingAnimController : MonoBehaviour
    {
        private SkeletonGraphic m_SkeletonGraphic;

        private Scene m_Scene;

        private void Awake()
        {
            m_SkeletonGraphic = gameObject.GetComponentInChildren<SkeletonGraphic>();
        }

        void Start()
        {
            SetAnim();
        }

        private void SetAnim()
        {
            if (m_SkeletonGraphic == null) return;

            if (SceneManager.GetActiveScene().name == "Launch")
            {
                // Skips all setup when the skeleton data or its animation list is missing, so the
                // graphic keeps its configured state.
                if (m_SkeletonGraphic.SkeletonData?.Animations != null)
                {
                    m_SkeletonGraphic.startingAnimation = "in";
                    m_SkeletonGraphic.startingLoop = false;
                    m_SkeletonGraphic.AnimationState.SetAnimation(0, "in", false);
                    // Removing the handler before adding it keeps a single subscription even if
                    // SetAnim runs more than once.
                    m_SkeletonGraphic.AnimationState.Complete -= SkeletonOnComplete;
                    m_SkeletonGraphic.AnimationState.Complete += SkeletonOnComplete;
                }
            }
        }

        private void SkeletonOnComplete(TrackEntry trackEntry)
        {
            // Runs after each completion on any track, including every cycle of the looping clip,
            // and each run restarts "loop" on track 1 above the finished "in".
            m_SkeletonGraphic.AnimationState.SetAnimation(1, "loop", true);
        }
    }
}
