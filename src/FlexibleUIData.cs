using UnityEngine;

/// <summary>
/// Skin of the FlexibleUI buttons: the sprite, label colour, outline colour and gradient colours of
/// each button type.
/// </summary>
public class FlexibleUIData : ScriptableObject
{
	public Sprite DefaultSprite;
	public Sprite ConfirmSprite;
	public Sprite DeclineSprite;
	public Sprite WarningSprite;

	public Color DefaultTextColor = Color.white;
	public Color ConfirmTextColor = Color.white;
	public Color DeclineTextColor = Color.white;
	public Color WarningTextColor = Color.white;

	public Color DefaultTextOutlineColor = Color.black;
	public Color ConfirmTextOutlineColor = Color.black;
	public Color DeclineTextOutlineColor = Color.black;
	public Color WarningTextOutlineColor = Color.black;

	public Color ConfirmTopColor = Color.white;
	public Color ConfirmBottomColor = Color.white;
	public Color DeclineTopColor = Color.white;
	public Color DeclineBottomColor = Color.white;
}
