/*
 * Skins a button according to its ButtonType. Awake caches the Button and Image, plus the optional
 * LrhTextOutLine and TextVerticalGradientTwoColor found on the label text. OnSkinUI then copies
 * the sprite and colors for the current Type from skinData onto them. SetButtonType changes the
 * type and label and reapplies the skin.
 */
using System;
using ETModel;
using Brivolio;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
[RequireComponent(typeof(Image))]
[LuaCallCS]
public class FlexibleUIButton : FlexibleUI
{
	protected Image image;
	protected Button button;

	public Text text;
	private LrhTextOutLine outline;
	private TextVerticalGradientTwoColor gradient;

	public enum ButtonType
	{
		Default = 0,
		Confirm = 1,
		Decline = 2,
		Warning = 3,
	}

	[SerializeField] public ButtonType Type;

	/// <summary>
	/// Type is assigned before OnSkinUI runs so the skin switch picks the new sprite and colors.
	/// </summary>
	public void SetButtonType(ButtonType type, string content)
	{
		Type = type;
		text.SetText(content);
		OnSkinUI();
	}

	/// <summary>
	/// Replaces the base Awake without calling it, so OnSkinUI is not run from Awake; components
	/// are only cached here.
	/// </summary>
	protected override void Awake()
	{
		image = GetComponent<Image>();
		button = GetComponent<Button>();
		if (text != null)
		{
			outline = text.GetComponent<LrhTextOutLine>();
			gradient = text.GetComponent<TextVerticalGradientTwoColor>();
		}
	}

	/// <summary>
	/// Depends on Awake having cached image and button, and on skinData being set, since these are
	/// used unguarded; text, gradient and outline are each skipped when null. A Type outside the
	/// four cases only resets targetGraphic.
	/// </summary>
	protected override void OnSkinUI()
	{
		button.targetGraphic = image;
		switch (Type)
		{
			case ButtonType.Default:
				image.sprite = skinData.DefaultSprite;
				if (text != null)
					text.color = skinData.DefaultTextColor;
				if (gradient != null)
				{
					gradient.colorTop = skinData.ConfirmTopColor;
					gradient.colorBottom = skinData.ConfirmBottomColor;
				}
				if (outline != null)
					outline.effectColor = skinData.DefaultTextOutlineColor;
				break;
			case ButtonType.Confirm:
				image.sprite = skinData.ConfirmSprite;
				if (text != null)
					text.color = skinData.ConfirmTextColor;
				if (gradient != null)
				{
					gradient.colorTop = skinData.ConfirmTopColor;
					gradient.colorBottom = skinData.ConfirmBottomColor;
				}

				if (outline != null)
					outline.effectColor = skinData.ConfirmTextOutlineColor;
				break;
			case ButtonType.Decline:
				image.sprite = skinData.DeclineSprite;
				if (text != null)
					text.color = skinData.DeclineTextColor;
				if (gradient != null)
				{
					gradient.colorTop = skinData.DeclineTopColor;
					gradient.colorBottom = skinData.DeclineBottomColor;
				}
				if (outline != null)
					outline.effectColor = skinData.DeclineTextOutlineColor;
				break;
			case ButtonType.Warning:
				image.sprite = skinData.WarningSprite;
				if (text != null)
					text.color = skinData.WarningTextColor;
				if (gradient != null)
				{
					gradient.colorTop = skinData.ConfirmTopColor;
					gradient.colorBottom = skinData.ConfirmBottomColor;
				}
				if (outline != null)
					outline.effectColor = skinData.WarningTextOutlineColor;
				break;
		}
	}

}
