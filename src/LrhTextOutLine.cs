/*
 * Rebuilds a UI graphic's mesh so each triangle is pushed outward by effectDistance, and packs the
 * outline colour, UV bounds and UV offsets into spare vertex channels for the effect material.
 * OnEnable installs effectMat on the graphic and OnDisable clears it; Update marks the vertices
 * dirty when the world scale changes, which makes Unity call ModifyMesh again. ModifyMesh derives
 * a scale factor from the root Canvas and its CanvasScaler, edits the vertex stream one triangle
 * at a time, then replaces the mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/LrhTextOutLine", 16)]
[Brivolio.LuaCallCS]
public class LrhTextOutLine : BaseMeshEffect
{
	/// <summary>
	/// Scratch buffer shared by every instance; ModifyMesh refills it from the VertexHelper on each
	/// call.
	/// </summary>
	static List<UIVertex> output = new List<UIVertex>();

	public Material effectMat;

	[SerializeField]
	private Color m_effectColor = new Color(0f, 0f, 0f, 1f);

	/// <summary>
	/// Assigning through this property marks the vertices dirty so the colour is written into the
	/// mesh again; writing m_effectColor directly would not.
	/// </summary>
	public Color effectColor
	{

		get
		{
			return m_effectColor;
		}
		set
		{
			m_effectColor = value;
			graphic.SetVerticesDirty();
		}
	}
	public float effectDistance = 1f;

	public bool isWillChangeLossyScale = true;

	protected override void OnEnable()
	{
		base.OnEnable();
		if (effectMat != null)
		{
			if (graphic.material != effectMat)
			{
				graphic.material = effectMat;
			}
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		// 置空材质球引用
		graphic.material = null;
	}

	/// <summary>
	/// Starts at one, so the first Update on an object whose world scale is not one triggers a
	/// rebuild; ResetLastLossyScale returns it to that state.
	/// </summary>
	Vector3 lastLossyScale = Vector3.one;

	void Update()
	{
		if (isWillChangeLossyScale && lastLossyScale != transform.lossyScale)
		{
			// 当有效缩放系数不相等的时候赋脏强制重新计算，保证调整大小的时候矢量线始终是恒定的宽度
			graphic.SetVerticesDirty();
			lastLossyScale = transform.lossyScale;
		}
	}

	public void ResetLastLossyScale()
	{
		lastLossyScale = Vector3.one;
	}

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive())
		{
			return;
		}

		vh.GetUIVertexStream(output);

        float Transform_Modify = 1f;

		//处理缩放适配
		float resolutionX = 1f;
		float resolutionY = 1f;
		// 获取所有父级中Canvas组件缩写所得系数
		Transform node = transform.parent;
		Canvas canvas = null;
		CanvasScaler canvasScaler = null;
		while (node != null)
		{
			canvas = node.GetComponent<Canvas>();
			if (canvas != null)
			{
				canvas = canvas.rootCanvas;
				canvasScaler = canvas.GetComponent<CanvasScaler>();
				// Without a scaler the loop stops with canvasScaler null, so later branches use
				// unscaled values; with no Canvas at all the factor stays 1.
				if (canvasScaler == null)
				{
					break;
				}

				float currentResolution = (float)Screen.width / (float)Screen.height;//屏幕比
				float referenceResolution = canvasScaler.referenceResolution.x / canvasScaler.referenceResolution.y;//设计比例
																												   //水平对齐时的缩放系数
				resolutionX = canvasScaler.referenceResolution.x / Screen.width;
				//垂直对齐时的缩放系数
				resolutionY = canvasScaler.referenceResolution.y / Screen.height;
				// Example with a 1920x1080 reference: a 2400x1080 screen is wider than the
				// reference, so the factor is 1080/1080 = 1; a 1280x1024 screen is narrower, so it
				// is 1920/1280 = 1.5.
				if (currentResolution >= referenceResolution)
				{
                    Transform_Modify = resolutionY;
                    break;
				}
				else
				{
                    Transform_Modify = resolutionX;
                    break;
                }
			}
			node = node.parent;
		}

		// 获取矩阵
		for (int i = 0; i <= output.Count - 3; i += 3)
		{
			var v1 = output[i];
			var v2 = output[i + 1];
			var v3 = output[i + 2];
			var pos1 = new Vector2(v1.position.x, v1.position.y);
			var pos2 = new Vector2(v2.position.x, v2.position.y);
			var pos3 = new Vector2(v3.position.x, v3.position.y);
			var dir1 = (pos2 - pos1).normalized;
			var dir2 = (pos3 - pos2).normalized;
			Vector2 uvDir1, uvDir2, posDir1, posDir2;
			//求采样uv，简单理解需要求方向建，可通过点积方式判断
			if (Mathf.Abs(Vector2.Dot(dir1, Vector2.right)) > Mathf.Abs(Vector2.Dot(dir2, Vector2.right)))
			{
				posDir1 = pos2 - pos1;
				posDir2 = pos3 - pos2;
				uvDir1 = v2.uv0 - v1.uv0;
				uvDir2 = v3.uv0 - v2.uv0;
			}
			else
			{
				posDir1 = pos3 - pos2;
				posDir2 = pos2 - pos1;
				uvDir1 = v3.uv0 - v2.uv0;
				uvDir2 = v2.uv0 - v1.uv0;
			}

			//遍历三个点获取最小和最大点用于矩阵传参修正处理缩放
			Vector2 vMin = Min(v1.uv0, v2.uv0, v3.uv0);
			Vector2 vMax = Max(v1.uv0, v2.uv0, v3.uv0);
			float minX = Min(v1.position.x, v2.position.x, v3.position.x);
			float minY = Min(v1.position.y, v2.position.y, v3.position.y);
			float maxX = Max(v1.position.x, v2.position.x, v3.position.x);
			float maxY = Max(v1.position.y, v2.position.y, v3.position.y);
			Vector2 v11 = new Vector2(minX, minY);
			Vector2 v22 = new Vector2(maxX, maxY);

			float uvMinX = 0;
			float uvMinY = 0;
			float uvMaxX = 0;

			//处理开启了ui缩放模式会导致描边失真
			//需要以缩放系数的倒数放大，结合在主画布脚本setResolution缩放retio1,2,对应修改缩放系数，使显示效果不会出现描边问题
			if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize)
			{
				if (canvas.renderMode == RenderMode.ScreenSpaceOverlay)
				{
					uvMinX = vMin.x / transform.lossyScale.x / Transform_Modify;
					uvMinY = vMin.y / transform.lossyScale.y / Transform_Modify;
					uvMaxX = vMax.x / transform.lossyScale.x / Transform_Modify;
				}
				else
				{
					uvMinX = vMin.x / transform.lossyScale.x * canvas.transform.localScale.x;
					uvMinY = vMin.y / transform.lossyScale.y * canvas.transform.localScale.y;
					uvMaxX = vMax.x / transform.lossyScale.x * canvas.transform.localScale.x;
				}
			}
			else if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ConstantPixelSize)
			{
				uvMinX = vMin.x / transform.lossyScale.x;
				uvMinY = vMin.y / transform.lossyScale.y;
				uvMaxX = vMax.x / transform.lossyScale.x;
			}
			else
			{
				uvMinX = vMin.x;
				uvMinY = vMin.y;
				uvMaxX = vMax.x;
			}
			float uvMaxY = vMax.y;
			Vector4 tangent = new Vector4(uvMinX, uvMinY, uvMaxX, uvMaxY);
			Vector2 maxPos = (v11 + v22) * 0.5f;
			float distance1 = posDir1.magnitude;
			float distance2 = posDir2.magnitude;
			//描边纠偏，用于计算偏移方向以及区分三角面顶点，修改距离
			for (int j = 0; j < 3; j++)
			{
				UIVertex v = output[i + j];
				var pos = new Vector2(v.position.x, v.position.y);
				// Each vertex moves effectDistance away from the triangle's bounding-box centre on
				// both axes: with x spanning 0 to 10 and effectDistance 1 the centre is 5, so a
				// vertex at 10 goes to 11 and one at 0 to -1.
				float disPosX = v.position.x > maxPos.x ? effectDistance : -effectDistance;
				float disPosY = v.position.y > maxPos.y ? effectDistance : -effectDistance;
				float disUVX = Vector2.Dot(posDir1, Vector2.right) > 0 ? 1 : -1;
				float disUVY = Vector2.Dot(posDir2, Vector2.up) > 0 ? 1 : -1;
				pos.x += disPosX;
				pos.y += disPosY;
				v.position = new Vector3(pos.x, pos.y, 0f);

				Vector2 uv = v.uv0;
				// UV moves by the UV change per unit of edge length times the position shift,
				// negated when the edge does not point right or up; e.g. posDir1 (10,0), uvDir1
				// (0.1,0) and a +1 shift add 0.01 to uv.x.
				v.uv0 += uvDir1 / distance1 * disPosX * disUVX;
				v.uv0 += uvDir2 / distance2 * disPosY * disUVY;
				v.tangent = tangent;

				//处理开启了ui缩放模式会导致描边失真
				//需要以缩放系数的倒数放大，结合在主画布脚本setResolution缩放retio1,2,对应修改缩放系数，使显示效果不会出现描边问题
				if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize)
				{
					// The outline colour's RGB goes into the normal, divided by the same scale
					// factors used for the tangent's UV bounds.
					if (canvas.renderMode == RenderMode.ScreenSpaceOverlay)
					{
						v.normal.x = m_effectColor.r / transform.lossyScale.x / Transform_Modify;
						v.normal.y = m_effectColor.g / transform.lossyScale.y / Transform_Modify;
						v.normal.z = m_effectColor.b / transform.lossyScale.z / Transform_Modify;
					}
					else
					{
						v.normal.x = m_effectColor.r / transform.lossyScale.x * canvas.transform.localScale.x;
						v.normal.y = m_effectColor.g / transform.lossyScale.y * canvas.transform.localScale.y;
						v.normal.z = m_effectColor.b / transform.lossyScale.z * canvas.transform.localScale.z;
					}
				}
				else if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ConstantPixelSize)
				{
					v.normal.x = m_effectColor.r / transform.lossyScale.x;
					v.normal.y = m_effectColor.g / transform.lossyScale.y;
					v.normal.z = m_effectColor.b / transform.lossyScale.z;
				}
				else
				{
					v.normal.x = m_effectColor.r;
					v.normal.y = m_effectColor.g;
					v.normal.z = m_effectColor.b;
				}

				v.uv1 = v.uv0 - uv;
				//描边过细使用描边渲染区分
				v.uv1.x = Mathf.Abs(v.uv1.x);
				v.uv1.y = Mathf.Abs(v.uv1.y);
				// Packs both absolute offsets into one float: the integer part is the x offset in
				// millionths and the fraction the y offset, e.g. 0.0123 and 0.0045 give 12300 +
				// 0.0045; uv1.y then takes the alpha.
				var param = (int)(1000000 * v.uv1.x) + v.uv1.y;
				v.uv1.x = param;
				v.uv1.y = m_effectColor.a;
				output[i + j] = v;
			}
		}
		// Clearing before adding replaces the mesh instead of appending to it, so only the
		// enlarged triangles remain.
		vh.Clear();
		vh.AddUIVertexTriangleStream(output);
	}

	/// <summary>
	/// 最小值
	/// </summary>
	/// <param name="_a"></param>
	/// <param name="_b"></param>
	/// <param name="_c"></param>
	/// <returns></returns>
	static float Min(float _a, float _b, float _c)
	{
		return Mathf.Min(_a, Mathf.Min(_b, _c));
	}

	/// <summary>
	/// 最大值
	/// </summary>
	/// <param name="_a"></param>
	/// <param name="_b"></param>
	/// <param name="_c"></param>
	/// <returns></returns>
	static float Max(float _a, float _b, float _c)
	{
		return Mathf.Max(_a, Mathf.Max(_b, _c));
	}

	/// <summary>
	/// 求三点某轴向最小值
	/// </summary>
	/// <param name="_a"></param>
	/// <param name="_b"></param>
	/// <param name="_c"></param>
	/// <returns></returns>
	static Vector2 Min(Vector2 _a, Vector2 _b, Vector2 _c)
	{
		return new Vector2(Min(_a.x, _b.x, _c.x), Min(_a.y, _b.y, _c.y));
	}

	/// <summary>
	///  求三点某轴向最大值
	/// </summary>
	/// <param name="_a"></param>
	/// <param name="_b"></param>
	/// <param name="_c"></param>
	/// <returns></returns>
	static Vector2 Max(Vector2 _a, Vector2 _b, Vector2 _c)
	{
		return new Vector2(Max(_a.x, _b.x, _c.x), Max(_a.y, _b.y, _c.y));
	}
}
