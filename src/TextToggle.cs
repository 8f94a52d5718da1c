/*
 * Extends the standard Toggle so that the label and outline colors follow the on or off state.
 * Awake registers a listener on onValueChanged. That listener sets Des to the on or off color and
 * applies the matching outline color to whichever Outline or LrhTextOutLine it has. Missing
 * outline references are looked up from Des when the value changes.
 */
using ETHotfix;
using Brivolio;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

[LuaCallCS]
public class TextToggle : Toggle
{
	[FormerlySerializedAs("m_Des")] [SerializeField]
	private Text m_Des;

	[FormerlySerializedAs("m_OutlineEffect")] [SerializeField]
	private Outline m_OutlineEffect;

	[FormerlySerializedAs("m_LOutlineEffect")] [SerializeField]
	private LrhTextOutLine m_LOutlineEffect;

	/// <summary>
	/// Defaults are channel values divided by 255; serialized Inspector values take precedence over
	/// them.
	/// </summary>
	[FormerlySerializedAs("m_DesOffColor")] [SerializeField]
	private Color m_DesOffColor = new Color(0xff / 255f, 0xFD / 255f, 0xd6 / 255f);

	[FormerlySerializedAs("m_DesOnColor")] [SerializeField]
	private Color m_DesOnColor = new Color(0xe4 / 255f, 0xf8 / 255f, 0xff / 255f);

	[FormerlySerializedAs("m_DesOutlineOffColor")] [SerializeField]
	private Color m_DesOutlineOffColor = new Color(206 / 255f, 83 / 255f, 59 / 255f);

	[FormerlySerializedAs("m_DesOutlineOnColor")] [SerializeField]
	private Color m_DesOutlineOnColor = new Color(54 / 255f, 104 / 255f, 185 / 255f);

	public Text Des { get { return m_Des; } set { m_Des = value; } }
	public Outline OutlineEffect { get { return m_OutlineEffect; } set { m_OutlineEffect = value; } }
	public LrhTextOutLine LOutlineEffect { get { return m_LOutlineEffect; } set { m_LOutlineEffect = value; } }
	public Color DesOffColor { get { return m_DesOffColor; } set { m_DesOffColor = value; } }
	public Color DesOnColor { get { return m_DesOnColor; } set { m_DesOnColor = value; } }
	public Color DesOutlineOffColor { get { return m_DesOutlineOffColor; } set { m_DesOutlineOffColor = value; } }
	public Color DesOutlineOnColor { get { return m_DesOutlineOnColor; } set { m_DesOutlineOnColor = value; } }

	protected override void Awake()
	{
		base.Awake();
		AddColorListener();
	}
	/// <summary>
	/// 外部需要动态设置toggle的情况下，记得清掉 不然不生效
	/// </summary>
	public void AddColorListener()
	{
		// Each call adds a separate listener. onValueChanged only fires on a change, so nothing is
		// recolored at registration, and the starting colors are whatever the scene set.
		onValueChanged.AddListener((bool on) =>
		{
			if (Des != null)
				Des.color = on ? m_DesOnColor : m_DesOffColor;
			// A found outline is kept for later changes; if Des has none, GetComponent is tried
			// again on every change.
			if (OutlineEffect == null && Des != null)
				OutlineEffect = Des.GetComponent<Outline>();
			if (LOutlineEffect == null && Des != null)
				LOutlineEffect = Des.GetComponent<LrhTextOutLine>();
			// Both outline kinds share the same on and off colors.
			if (OutlineEffect != null)
				OutlineEffect.effectColor = on ? m_DesOutlineOnColor : m_DesOutlineOffColor;
			if (LOutlineEffect != null)
				LOutlineEffect.effectColor = on ? m_DesOutlineOnColor : m_DesOutlineOffColor;
		});
	}
}
