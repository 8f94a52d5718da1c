/*
 * Holds the references of one tab entry and lets callers set its title text and toggle its
 * red-point marker.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ETModel;

[Brivolio.LuaCallCS]
public class UICommonTabItem : MonoBehaviour
{
    public TextToggle Toggle;
    public Text Title;
    public string PartId;
    public string Id;
    public GameObject RedPoint;

    public int Index;

    /// <summary>
    /// 设置标签名
    /// </summary>
    /// <param name="name"></param>
    public void SetTabName(string name)
    {
        Title.text = name;
    }
    public void ShowRedPoint(bool show)
    {
        // The null-conditional call skips the marker when RedPoint is null, which makes the marker
        // optional.
        RedPoint?.SetActive(show);
    }

}
