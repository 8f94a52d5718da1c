/*
 * Switches a button between a usable and a greyed-out state in one call. SetInteractable toggles
 * the Button and enables or disables any EventTriggerListener or UGUIOnClick on the same object.
 * It also sets HelperSetGray to the opposite flag and shows exactly one of the two labels.
 */
using ETModel;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 控制按钮可交互性
/// </summary>
[RequireComponent(typeof(Button))]
[RequireComponent(typeof(HelperSetGray))]
public class ButtonEnableEffect : MonoBehaviour
{
    /// <summary>
    /// 按钮文本
    /// </summary>
    public Text Content;
    public Text GrayContent;
    public void SetInteractable(bool isInterActive)
    {
        this.GetComponent<Button>().interactable = isInterActive;
        EventTriggerListener listnter = this.GetComponent<EventTriggerListener>();
        if (listnter != null)
        {
            listnter.enabled = isInterActive;
        }
        UGUIOnClick uointlistenter = this.GetComponent<UGUIOnClick>();
        if (uointlistenter != null)
        {
            uointlistenter.OnLinsten = isInterActive;
        }

        HelperSetGray gray = this.GetComponent<HelperSetGray>();
        if (gray)
        {
            gray.Gray = !isInterActive;
        }

        if (Content)
        {
            Content.gameObject.SetActive(isInterActive);
        }

        if (GrayContent)
        {
            if (Content)
            {
                // Copies the live label's text first, so the grey label shows the same wording
                // when it takes that label's place.
                GrayContent.text = Content.text;
            }
            GrayContent.gameObject.SetActive(!isInterActive);
        }
    }
}
