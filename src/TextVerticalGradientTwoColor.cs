/*
 * Mesh effect for a UI Text that gives each glyph a two-color vertical gradient, painting colorTop
 * on its upper vertices and colorBottom on its lower ones.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

[RequireComponent(typeof(UnityEngine.UI.Text))]
[Brivolio.LuaCallCS]
public class TextVerticalGradientTwoColor : BaseMeshEffect
{
	/// <summary>  
	/// 上边的颜色  
	/// </summary> 
	public Color colorTop = Color.red;
	/// <summary>  
	/// 下边的颜色  
	/// </summary> 
	public Color colorBottom = Color.green;
	protected TextVerticalGradientTwoColor()
	{
	}
	static void setColor(List<UIVertex> verts, int index, Color32 c)
	{
		var v = verts[index];
		v.color = c;
		verts[index] = v;
	}

	private void ModifyVertices(List<UIVertex> verts)
	{
		// Walks the triangle stream six vertices per glyph quad, where positions 0, 1 and 5 are
		// top corners and 2, 3 and 4 are bottom ones. The count must be a multiple of six.
		for (int i = 0; i < verts.Count; i += 6)
		{
				setColor(verts, i + 0, colorTop);
				setColor(verts, i + 1, colorTop);
				setColor(verts, i + 2, colorBottom);
				setColor(verts, i + 3, colorBottom);
				setColor(verts, i + 4, colorBottom);
				setColor(verts, i + 5, colorTop);
		}
	}
	[LuaInterface.NoToLua]
	public override void ModifyMesh(VertexHelper vh)
	{
		// An inactive effect leaves the mesh untouched.
		if (!this.IsActive())
		{
			return;
		}
		var vertices = new List<UIVertex>(vh.currentVertCount);
		vh.GetUIVertexStream(vertices);

		ModifyVertices(vertices);

		// The mesh is rebuilt from the edited triangle list, replacing the original vertices.
		vh.Clear();
		vh.AddUIVertexTriangleStream(vertices);
	}
}
