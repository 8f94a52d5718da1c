/*
 * Adds a GameObject IsNull extension using Unity's overloaded == null comparison.
 */
using UnityEngine;

namespace ETModel
{
    public static class UnityEngineObjectExtensionForLua
    {
        public static bool IsNull(this GameObject target)
        {
            return null == target;
        }
    }
}
