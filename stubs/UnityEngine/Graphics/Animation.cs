// Part of the stand-in for the Unity engine: Animator, Animation, StateMachineBehaviour (nothing is animated).
using UnityEngine.Animations;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
    }

    public partial struct AnimatorStateInfo
    {
    }

    public abstract partial class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorControllerPlayable controller) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorControllerPlayable controller) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash, AnimatorControllerPlayable controller) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash, AnimatorControllerPlayable controller) { }
    }

    /// <summary>Plays its clip by name; with no clip data, playing only sets isPlaying.</summary>
    public partial class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// This always returns true, whereas Unity returns false when there is no clip to play.
        /// </summary>
        public bool Play() { isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
    }

    public partial class ParticleSystem : Component
    {
    }

    public partial class Renderer : Component
    {
        private Material m_Material;

        public Material sharedMaterial;

        /// <summary>This renderer's own copy of the shared material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (m_Material == null)
                    m_Material = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null);
                return m_Material;
            }
            // Here sharedMaterial is left unchanged, whereas in Unity the assigned material also
            // becomes what sharedMaterial returns.
            set { m_Material = value; }
        }
    }
}

namespace UnityEngine.Animations
{
    public partial struct AnimatorControllerPlayable
    {
    }
}
