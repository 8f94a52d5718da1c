// Part of the stand-in for the Unity engine: UnityEngine.UI.VertexHelper, the vertex list a Graphic fills.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public partial class VertexHelper : IDisposable
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public VertexHelper() { }

        public VertexHelper(Mesh m)
        {
            m_Verts.AddRange(m.uiVerts);
            m_Indices.AddRange(m.uiIndices);
        }

        public int currentVertCount => m_Verts.Count;

        public void Clear()
        {
            m_Verts.Clear();
            m_Indices.Clear();
        }

        public void FillMesh(Mesh mesh)
        {
            // Unity's FillMesh throws an ArgumentException at 65000 vertices or more; this stub
            // has no limit.
            mesh.Clear();
            mesh.uiVerts.AddRange(m_Verts);
            mesh.uiIndices.AddRange(m_Indices);
        }

        public void Dispose() { Clear(); }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            var v = UIVertex.simpleVert;
            v.position = position;
            v.color = color;
            v.uv0 = uv0;
            m_Verts.Add(v);
        }

        public void AddVert(UIVertex v) { m_Verts.Add(v); }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }

        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = currentVertCount;
            for (int i = 0; i < 4; i++) AddVert(verts[i]);
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            if (verts == null) return;
            int start = currentVertCount;
            m_Verts.AddRange(verts);
            for (int i = 0; i < verts.Count; i++) m_Indices.Add(start + i);
        }

        /// <summary>The triangle stream: three vertices per triangle, in index order.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            if (stream == null) return;
            stream.Clear();
            foreach (int i in m_Indices) stream.Add(m_Verts[i]);
        }
    }
}
