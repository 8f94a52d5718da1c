/*
 * Provides get-or-add component helpers, active and font setters, and a string-keyed event bus
 * attached to GameObjects. AddEventCallback stores callbacks in the static sGameObjectEventMap and
 * adds a GameObjectEventHolder to the object. When the object is destroyed, the holder's OnDestroy
 * calls _ClearEventCallback, which drops every callback registered for that object.
 * RunEventCallback invokes one object's callbacks for one event name in registration order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Diagnostics;

namespace ETModel
{
internal class GameObjectEventHolder : MonoBehaviour
{
    void OnDestroy()
    {
        // Removes this object's whole entry from the static map so its callbacks do not stay
        // registered after the object is gone.
        UtilGameObject._ClearEventCallback(gameObject);
    }
}

public static class UtilGameObject {
    /// <summary>
    /// Maps each GameObject to event names and their callback lists. Entries are created on demand
    /// by AddEventCallback and removed only by _ClearEventCallback.
    /// </summary>
    static private Dictionary<GameObject, Dictionary<string, List<System.Action<object[]>>>> sGameObjectEventMap = new Dictionary<GameObject, Dictionary<string, List<System.Action<object[]>>>>();
    public static T GetOrAdd<T>(this GameObject obj) where T : MonoBehaviour
    {
        T ret = obj.GetComponent<T>();
        if (ret == null)
        {
            ret = obj.AddComponent<T>();
        }
        return ret;
    }
    public static T GetOrAddComponent<T>(this GameObject obj) where T :UnityEngine.Component
    {
        T ret = obj.GetComponent<T>();
        if (ret == null)
        {
            ret = obj.AddComponent<T>();
        }
        return ret;
    }

    public static T GetOrAdd<T>(this MonoBehaviour behaviour) where T : MonoBehaviour
    {
        // Unlike the GameObject overload, a null behaviour returns null before GetComponent is
        // reached.
        if (behaviour == null)
            return null;
        T ret = behaviour.GetComponent<T>();
        if (ret == null)
        {
            ret = behaviour.gameObject.AddComponent<T>();
        }
        return ret;
    }
	/// <summary>
	/// 设置自身的显示，不含子节点的
	/// </summary>
	public static void SetActiveself(this GameObject target, bool active)
	{
		if (target == null)
			return;
		// SetActive is called only when the object's own flag differs, so parent activity plays no
		// part and redundant calls are skipped.
		if (target.activeSelf != active)
			target.SetActive(active);

	}

    public static void SetFont(this GameObject obj, string fontName)
    {
        if (null == obj)
        {
            Log.Error(string.Format("SetFont({0}) error: gameobject is null\n {1}", fontName, new StackTrace()));
            return;
        }

        // The true argument includes inactive children. Only Text components with no font assigned
        // receive fontName, so fonts already set are kept.
        var texts = obj.GetComponentsInChildren<Text>(true);
        foreach (var text in texts)
        {
            if(text.font == null)
                text.SetFont(fontName);
        }

        Text self = obj.GetComponent<Text>();
        if (self != null && self.font == null)
            self.SetFont(fontName);
    }

	public static void SetFont(this GameObject obj, EM_FontType type)
	{
		// ZZGF is also the result for any enum value not listed below.
		string finalname = "ZZGF";
		switch (type)
		{
			case EM_FontType.ZZGF:
				finalname = "ZZGF";
				break;
			case EM_FontType.MINISIMPLE_LIGHT:
				finalname = "MiniSimpleRegularYuan";
				break;
			case EM_FontType.MINISIMPLE_BOLD:
				finalname = "MiniSimple";
				break;
		}

		SetFont(obj, finalname);
	}

    public static void AddEventCallback(this GameObject obj, string eventName, System.Action<object[]> cb)
    {
        // The holder must exist so that destroying the object clears its map entry; GetOrAdd adds
        // it only once.
        obj.GetOrAdd<GameObjectEventHolder>();
        Dictionary<string, List<System.Action<object[]>>> eventMap = null;
        List<System.Action<object[]>> callbacks = null;
        if (false ==  sGameObjectEventMap.TryGetValue(obj, out eventMap))
        {
            eventMap = new Dictionary<string, List<System.Action<object[]>>>();
            sGameObjectEventMap.Add(obj, eventMap);
        }
        if (false == eventMap.TryGetValue(eventName, out callbacks))
        {
            callbacks = new List<System.Action<object[]>>();
            eventMap.Add(eventName, callbacks);
        }

        // A delegate already registered for this event is not added again, so it runs at most once
        // per RunEventCallback.
        if (callbacks.Contains(cb) == false)
            callbacks.Add(cb);
    }

    public static void RemoveEventCallback(this GameObject obj, string eventName, System.Action<object[]> cb)
    {
        Dictionary<string, List<System.Action<object[]>>> eventMap = null;
        List<System.Action<object[]>> callbacks = null;

        if (false == sGameObjectEventMap.TryGetValue(obj, out eventMap))
        {
            return;
        }
        if (false == eventMap.TryGetValue(eventName, out callbacks))
        {
            return;
        }
        if (callbacks.Contains(cb))
            callbacks.Remove(cb);
    }
    public static void RemoveEventCallbackAll(this GameObject obj, string eventName)
    {
        Dictionary<string, List<System.Action<object[]>>> eventMap = null;
        List<System.Action<object[]>> callbacks = null;

        if (false == sGameObjectEventMap.TryGetValue(obj, out eventMap))
        {
            return;
        }
        if (false == eventMap.TryGetValue(eventName, out callbacks))
        {
            return;
        }
        // The emptied list and the object's entry remain in the map until the object is destroyed.
        callbacks.Clear();
    }
    
    static internal void _ClearEventCallback(this GameObject obj) {
        sGameObjectEventMap.Remove(obj);
	}
    
    public static void RunEventCallback(this GameObject obj, string eventName, params object[] args)
    {
        Dictionary<string, List<System.Action<object[]>>> eventMap = null;
        List<System.Action<object[]>> callbacks = null;

        if (false == sGameObjectEventMap.TryGetValue(obj, out eventMap))
        {
            return;
        }
        if (false == eventMap.TryGetValue(eventName, out callbacks))
        {
            return;
        }
        // Count is read on each pass, so a callback added for this event during the run is also
        // invoked in this same pass.
        for (int i=0;i<callbacks.Count; i++)
        {
            callbacks[i](args);
        }
    }

}
}
