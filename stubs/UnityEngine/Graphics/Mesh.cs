// Part of the stand-in for the Unity engine: a mesh holding the UI vertices and triangle indices.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Mesh : Object
    {
        internal readonly List<UIVertex> uiVerts = new List<UIVertex>();
        internal readonly List<int> uiIndices = new List<int>();

        public Vector3[] vertices
        {
            get { var r = new Vector3[uiVerts.Count]; for (int i = 0; i < r.Length; i++) r[i] = uiVerts[i].position; return r; }
        }

        public int[] triangles => uiIndices.ToArray();

        public void Clear()
        {
            uiVerts.Clear();
            uiIndices.Clear();
        }
    }
}
