// Part of the stand-in for the Unity engine: UnityEngine.UI.StencilMaterial and the UnityEngine.Rendering enums it takes.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum StencilOp { Keep, Zero, Replace, IncrementSaturate, DecrementSaturate, Invert, IncrementWrap, DecrementWrap }

    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }

    [System.Flags]
    public enum ColorWriteMask { Alpha = 1, Blue = 2, Green = 4, Red = 8, All = 15 }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Shared stencil copies of base materials: equal requests get the same copy and count a use;
    /// Remove gives one use back and forgets the copy after the last.
    /// </summary>
    public static partial class StencilMaterial
    {
        private static readonly Dictionary<(Material, int, StencilOp, CompareFunction, ColorWriteMask, int, int), Material> s_Copies =
            new Dictionary<(Material, int, StencilOp, CompareFunction, ColorWriteMask, int, int), Material>();
        private static readonly Dictionary<Material, int> s_Uses = new Dictionary<Material, int>();

        public static Material Add(Material baseMat, int stencilID, StencilOp operation, CompareFunction compareFunction, ColorWriteMask colorWriteMask)
        {
            return Add(baseMat, stencilID, operation, compareFunction, colorWriteMask, 255, 255);
        }

        public static Material Add(Material baseMat, int stencilID, StencilOp operation, CompareFunction compareFunction, ColorWriteMask colorWriteMask, int readMask, int writeMask)
        {
            // Unity's Add also returns baseMat itself, making no copy, when stencilID is zero or
            // less with an All mask, or when the shader lacks the stencil properties; this stub
            // copies in every case but null.
            if (baseMat == null) return null;
            var key = (baseMat, stencilID, operation, compareFunction, colorWriteMask, readMask, writeMask);
            Material m;
            if (!s_Copies.TryGetValue(key, out m))
            {
                m = new Material(baseMat);
                m.SetInt("_Stencil", stencilID);
                m.SetInt("_StencilOp", (int)operation);
                m.SetInt("_StencilComp", (int)compareFunction);
                m.SetInt("_StencilReadMask", readMask);
                m.SetInt("_StencilWriteMask", writeMask);
                m.SetInt("_ColorMask", (int)colorWriteMask);
                s_Copies[key] = m;
                s_Uses[m] = 0;
            }
            s_Uses[m]++;
            return m;
        }

        public static void Remove(Material customMat)
        {
            int uses;
            if (customMat == null || !s_Uses.TryGetValue(customMat, out uses)) return;
            if (uses > 1) { s_Uses[customMat] = uses - 1; return; }
            // Unity destroys the copy after its last use; this stub only forgets it.
            s_Uses.Remove(customMat);
            foreach (var kv in s_Copies)
                if (kv.Value == customMat) { s_Copies.Remove(kv.Key); break; }
        }

        public static void ClearAll()
        {
            s_Copies.Clear();
            s_Uses.Clear();
        }
    }
}
