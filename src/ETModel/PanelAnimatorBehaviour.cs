/*
 * Turns animator state callbacks into one-shot hooks that panel code assigns from outside. Each
 * Unity override invokes its matching delegate, if one is set, and then clears it, so a hook fires
 * on the next such event only and must be assigned again to fire again. Fields ending in 1 serve
 * the plain overloads, and fields ending in 2 serve the overloads that also receive an
 * AnimatorControllerPlayable. A hook set on one field is therefore never triggered through the
 * other overload.
 */
using System;
using UnityEngine;
using UnityEngine.Animations;

namespace ETModel
{
    public class PanelAnimatorBehaviour : StateMachineBehaviour
    {
        /// <summary>
        /// These are plain delegate fields, so plain assignment replaces any earlier hook; use +=
        /// to attach several hooks to one event.
        /// </summary>
        public Action<Animator, AnimatorStateInfo, int> OnStateEnter1;
        public Action<Animator, AnimatorStateInfo, int, AnimatorControllerPlayable> OnStateEnter2;
        public Action<Animator, AnimatorStateInfo, int> OnStateExit1;
        public Action<Animator, AnimatorStateInfo, int, AnimatorControllerPlayable> OnStateExit2;
        public Action<Animator, int> OnStateMachineEnter1;
        public Action<Animator, int, AnimatorControllerPlayable> OnStateMachineEnter2;
        public Action<Animator, int> OnStateMachineExit1;
        public Action<Animator, int, AnimatorControllerPlayable> OnStateMachineExit2;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // The invoke happens before the clear, so a hook that assigns OnStateEnter1 again
            // inside itself is wiped by the next line; the same holds for every override here.
            OnStateEnter1?.Invoke(animator, stateInfo, layerIndex);
            OnStateEnter1 = null;
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorControllerPlayable controller)
        {
            OnStateEnter2?.Invoke(animator, stateInfo, layerIndex, controller);
            OnStateEnter2 = null;
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            OnStateExit1?.Invoke(animator, stateInfo, layerIndex);
            OnStateExit1 = null;
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorControllerPlayable controller)
        {
            OnStateExit2?.Invoke(animator, stateInfo, layerIndex, controller);
            OnStateExit2 = null;
        }

        public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
            OnStateMachineEnter1?.Invoke(animator, stateMachinePathHash);
            OnStateMachineEnter1 = null;
        }

        public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash, AnimatorControllerPlayable controller)
        {
            OnStateMachineEnter2?.Invoke(animator, stateMachinePathHash, controller);
            OnStateMachineEnter2 = null;
        }

        public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
        {
            OnStateMachineExit1?.Invoke(animator, stateMachinePathHash);
            OnStateMachineExit1 = null;
        }

        public override void OnStateMachineExit(Animator animator, int stateMachinePathHash, AnimatorControllerPlayable controller)
        {
            OnStateMachineExit2?.Invoke(animator, stateMachinePathHash, controller);
            OnStateMachineExit2 = null;
        }
    }
}
