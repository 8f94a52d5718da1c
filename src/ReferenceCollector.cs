/*
 * Component that stores key/object pairs in a serialized list. After each deserialization it
 * copies them into a private dictionary that the three getters query, and a missing key returns
 * null. The comparer orders entries by key using ordinal comparison.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ReferenceCollectorData
{
    public string key;
    public UnityEngine.Object gameObject;
}

public class ReferenceCollectorDataComparer : IComparer<ReferenceCollectorData>
{
    public int Compare(ReferenceCollectorData x, ReferenceCollectorData y)
    {
        return String.Compare(x.key, y.key, StringComparison.Ordinal);
    }
}

[Brivolio.LuaCallCS]
public class ReferenceCollector : MonoBehaviour, ISerializationCallbackReceiver
{
    [SerializeField]
    public List<ReferenceCollectorData> data = new List<ReferenceCollectorData>();
    /// <summary>
    /// Only OnAfterDeserialize fills this, so runtime changes to data stay invisible to the getters
    /// until the next deserialization.
    /// </summary>
    private readonly Dictionary<string, UnityEngine.Object> dict = new Dictionary<string, UnityEngine.Object>();

    public T Get<T>(string key) where T:class
    {
        UnityEngine.Object obj;
        if (!this.dict.TryGetValue(key, out obj))
        {
            return null;
        }
        // Also returns null when the stored object is not a T.
        return obj as T;
    }
    public GameObject GetObj(string key)
    {
        UnityEngine.Object obj;
        if (!this.dict.TryGetValue(key, out obj))
        {
            return null;
        }
        return obj as GameObject;
    }
	public UnityEngine.Object GetObject(string key)
	{
		UnityEngine.Object obj;
		if (!this.dict.TryGetValue(key, out obj))
		{
			return null;
		}
		return obj;
	}

    public void OnBeforeSerialize()
    {
    }

    public void OnAfterDeserialize()
    {
        this.dict.Clear();
        foreach (ReferenceCollectorData transform in data)
        {
            // On duplicate keys the first list entry wins and later ones are ignored.
            if (!dict.ContainsKey(transform.key)) { dict.Add(transform.key, transform.gameObject); }
        }
    }
}
