/*
 * Extension methods let callers attach plain System.Action delegates to UGUI button, input field,
 * toggle, dropdown and CustomDropdown events. Two more helpers subscribe callbacks to Unity's
 * scene load and unload notifications. Each UGUI Add forwards to AddListener and each Remove to
 * RemoveListener on the same event object, so a listener stays attached for as long as that event
 * object exists. The scene helpers wrap each callback in a new lambda on the static SceneManager
 * events.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using Object = UnityEngine.Object;
using CString;
using Brivolio;

namespace ETModel
{
    [LuaCallCS]
    public static class ActionHelper
    {
        #region UGUITools - Event
        /// <summary>
        /// Add and Remove pass action.Invoke, which compares equal for the same action, so Remove
        /// takes off what Add put on. Adding the same action twice makes it run twice per event.
        /// </summary>
        public static void Add(this Button.ButtonClickedEvent buttonClickedEvent, Action action)
        {
            buttonClickedEvent.AddListener(action.Invoke);
        }

        public static void Remove(this Button.ButtonClickedEvent buttonClickedEvent, Action action)
        {
            buttonClickedEvent.RemoveListener(action.Invoke);
        }

        public static void Add(this InputField.SubmitEvent inputFieldValueChangedEvent, Action<string> action)
        {
            inputFieldValueChangedEvent.AddListener(action.Invoke);
        }

        public static void Remove(this InputField.SubmitEvent inputFieldValueChangedEvent, Action<string> action)
        {
            inputFieldValueChangedEvent.RemoveListener(action.Invoke);
        }

        public static void Add(this Toggle.ToggleEvent buttonClickedEvent, Action<bool> action)
        {
            buttonClickedEvent.AddListener(action.Invoke);
        }

        public static void Remove(this Toggle.ToggleEvent buttonClickedEvent, Action<bool> action)
        {
            buttonClickedEvent.RemoveListener(action.Invoke);
        }

        public static void Add(this InputField.OnChangeEvent buttonClickedEvent, Action<string> action)
        {
            // Unlike the other Add overloads, this one wraps the action in a fresh lambda, so a
            // RemoveListener given action.Invoke would not match it, and this event type has no
            // Remove overload here.
            buttonClickedEvent.AddListener((string arg) => { action(arg); });
        }

        public static void Add(this Dropdown.DropdownEvent dropDownEvent, Action<int> action)
        {
            dropDownEvent.AddListener(action.Invoke);
        }
        public static void Remove(this Dropdown.DropdownEvent dropDownEvent, Action<int> action)
        {
            dropDownEvent.RemoveListener(action.Invoke);
        }

        //自定义代理
        public static void Add(this CustomDropdown.CustomDropdownEvent customDropdownEvent, Action<int> action)
        {
            customDropdownEvent.AddListener(action.Invoke);
        }
        public static void Remove(this CustomDropdown.CustomDropdownEvent customDropdownEvent, Action<int> action)
        {
            customDropdownEvent.RemoveListener(action.Invoke);
        }
        #endregion

        #region Scene
        public static void SceneLoaded(Action<UnityEngine.SceneManagement.Scene, LoadSceneMode> action)
        {
            // The wrapping lambda is not stored, so it cannot be unsubscribed later; every call
            // adds one more handler that fires on each later scene load.
            SceneManager.sceneLoaded += (arg1, arg2) => { action(arg1, arg2); };
        }

        public static void SceneUnLoaded(Action<UnityEngine.SceneManagement.Scene> action)
        {
            SceneManager.sceneUnloaded += (arg1) => { action(arg1); };
        }
        #endregion
    }
}
