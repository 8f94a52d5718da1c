/*
 * Plays a button sound through the AudioManager in response to EventSystem pointer events. The
 * sound comes from the click and pointer-down handlers, and only when the configured trigger
 * matches that event. The type field picks the clip: "btn_press" for Nomal and "dialog_pop" for
 * PopDialog, both played as effects.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ETModel
{
    [AddComponentMenu("RenbeRio/Play Sound")]
    public class UIPlaySound : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, ISelectHandler, IUpdateSelectedHandler
    {
        public enum Trigger
        {
            OnClick,
            OnDown,
            OnEnter,
            OnExit,
            OnUp,
            OnSelect,
            OnBeginDrag,
            OnEndDrag,
        }

        public enum BtnSoundType
        {
            Nomal,
            PopDialog,
        }

        /// <summary>
        /// Defaults to OnDown, so a component added with default settings sounds on press rather
        /// than on click.
        /// </summary>
        public Trigger trigger = Trigger.OnDown;
        public BtnSoundType type = BtnSoundType.Nomal;

        public void OnPointerClick(PointerEventData eventData)
        {
            // With the OnClick trigger, the sound waits until the EventSystem reports a click,
            // meaning the press and release happened on the same object.
            if (trigger == Trigger.OnClick)
            {
                // The two type checks are separate ifs, but the field holds one value at a time,
                // so at most one clip plays per event.
                if (type == BtnSoundType.Nomal)
                {
                    Sunyou.Singleton<AudioManager>.Instance.Play("btn_press", SoundType.EFFECT);
                }
                if (type == BtnSoundType.PopDialog)
                {
                    Sunyou.Singleton<AudioManager>.Instance.Play("dialog_pop", SoundType.EFFECT);
                }

            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Fires as soon as the pointer goes down, before any click is known, so the sound
            // plays even if the press is later dragged off and released elsewhere.
            if (trigger == Trigger.OnDown)
            {
                if (type == BtnSoundType.Nomal)
                {
                    Sunyou.Singleton<AudioManager>.Instance.Play("btn_press", SoundType.EFFECT);
                }
                if (type == BtnSoundType.PopDialog)
                {
                    Sunyou.Singleton<AudioManager>.Instance.Play("dialog_pop", SoundType.EFFECT);
                }
            }

        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (trigger == Trigger.OnEnter)
            {

            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (trigger == Trigger.OnExit)
            {

            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (trigger == Trigger.OnUp)
            {

            }
        }

        public void OnSelect(BaseEventData eventData)
        {
            if (trigger == Trigger.OnSelect)
            {

            }
        }

        public void OnUpdateSelected(BaseEventData eventData)
        {
        }
        
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (trigger == Trigger.OnBeginDrag)
            {
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (trigger == Trigger.OnEndDrag)
            {
            }
        }

        public void OnDrag(PointerEventData data)
        {

        }
    }
}
