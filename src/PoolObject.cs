/*
 * Tags a GameObject with its pool name and pooled flag; only one is allowed per object, and it is
 * hidden from the Add Component menu.
 */
using UnityEngine;

[AddComponentMenu("")]
[DisallowMultipleComponent]
public class PoolObject : MonoBehaviour
{
    public string poolName;
    public bool isPooled;
}
