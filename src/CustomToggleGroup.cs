/*
 * Keeps a list of CustomToggle members and changes them through their IsOn property.
 * RegisterToggle and UnregisterToggle keep the list free of duplicates. NotifyToggleOn turns every
 * other member off, and the query methods read IsOn across the list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[AddComponentMenu("UI/CustomToggleGroup", 32), DisallowMultipleComponent]
[RequireComponent(typeof(RectTransform))]
public class CustomToggleGroup : MonoBehaviour
{
    [SerializeField, Tooltip("至少有一个被选中")]
    private bool m_AllowSwitchOff;

    [Tooltip("这个Group的成员")]
    public List<CustomToggle> m_Toggles = new List<CustomToggle>();
    public bool allowSwitchOff
    {
        get
        {
            return this.m_AllowSwitchOff;
        }
        set
        {
            this.m_AllowSwitchOff = value;
        }
    }

    public void NotifyToggleOn(CustomToggle toggle)
    {
        // Each other member is switched off through IsOn, so each runs its own Set; the passed
        // toggle is never touched, even if it is not in the list.
        this.m_Toggles.ForEach(delegate (CustomToggle m)
        {
            if (m != toggle)
            {
                m.IsOn = false;
            }
        });
    }


    public void UnregisterToggle(CustomToggle toggle)
    {
        if (this.m_Toggles.Contains(toggle))
        {
            this.m_Toggles.Remove(toggle);
        }
    }


    public void RegisterToggle(CustomToggle toggle)
    {
        if (!this.m_Toggles.Contains(toggle))
        {
            this.m_Toggles.Add(toggle);
        }
    }

    public bool AnyTogglesOn()
    {
        return this.m_Toggles.Find((CustomToggle x) => x.IsOn) != null;
    }

    public IEnumerable<CustomToggle> ActiveToggles()
    {
        return this.m_Toggles.Where((CustomToggle x) => x.IsOn);
    }

    public void SetAllTogglesOff()
    {
        // The flag is forced to true while members are turned off and then restored, so anything
        // reading allowSwitchOff during the loop sees switching off as allowed.
        bool allowSwitchOff = this.m_AllowSwitchOff;
        this.m_AllowSwitchOff = true;
        this.m_Toggles.ForEach(delegate (CustomToggle m)
        {
            m.IsOn = false;
        });
        this.m_AllowSwitchOff = allowSwitchOff;
    }

}
