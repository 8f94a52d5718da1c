using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    /// <summary>
    /// Extension helpers for Unity UI; progress updates are meant to be called once per frame so
    /// the lerp converges over several frames.
    /// </summary>
    public  static class UIExtention
    {
		/// <summary>
		/// 平缓过渡
		/// </summary>
		public static void SmoothValue(this Slider slider, float progress, float smooth)
		{
			if (slider == null)
			{
				Log.Error("Slider is null!" + new StackTrace());
				return;
			}
			// Lerp factor is deltaTime*smooth, so the bar eases toward progress; with smooth 10 at
			// 60 fps it moves about a sixth of the remaining gap per frame, and never overshoots
			// once the factor reaches 1.
			slider.value = Mathf.Lerp(slider.value, progress, Time.deltaTime * smooth);
		}
		/// <summary>
		/// 平缓过渡
		/// </summary>
		public static void SmoothValue(this Slider slider, float progress, float smooth, Text tip, string content, params object [] args)
		{
			if (slider == null)
			{
				Log.Error("Slider is null!" + new StackTrace());
				return;
			}
			slider.value = Mathf.Lerp(slider.value, progress, Time.deltaTime * smooth);
			if (tip == null)
				return;
			// Text is formatted from the caller's content and args, not from the slider value.
			tip.SetText(content, args);
		}

		/// <summary>
		/// 进度条用百分比显示
		/// </summary>
		/// <param name="progressIsPercent">值是不是百分比 ,true:1value = 100% false:1value=1% default(false) </param>
		public static void SmoothValue(this Slider slider, float progress, float smooth, Text tip, string content, bool progressIsPercent = false)
		{
			if (slider == null)
			{
				Log.Error("Slider is null!" + new StackTrace());
				return;
			}
			// By default progress is given on a 0..100 scale and is scaled to the slider's 0..1;
			// for example 45 becomes 0.45.
			if(!progressIsPercent)
				progress *= 0.01f;
			slider.value = Mathf.Lerp(slider.value, progress, Time.deltaTime * smooth);
			// Text updates are skipped while the label is hidden, which saves formatting work
			// every frame.
			if (tip == null || !tip.gameObject.activeInHierarchy)
				return;
			// Rounding up means any partial fill shows at least 1, and 0.451 shows as 46.
			tip.SetText(content, Mathf.CeilToInt(slider.value * 100));
		}

		public static void SmoothValue(this Image image, float progress, float smooth, Text tip,bool textPositive)
		{
			if(image == null)
			{
				Log.Error("Image is null!" + new StackTrace());
				return;
			}
			// Image progress is always taken as a 0..1 fill amount, with no percent scaling.
			image.fillAmount = Mathf.Lerp(image.fillAmount, progress, Time.deltaTime * smooth);
			if (tip == null || !tip.gameObject.activeInHierarchy)
				return;
			// textPositive shows the filled share; otherwise it shows the remaining share (1 -
			// fill), as for a countdown.
			if (textPositive)
			{
				// The "####" format prints nothing for zero, so zero is written out as "0%"
				// explicitly.
				if (image.fillAmount*100 <= 0)
				{
					tip.text = "0%";
					return;
				}
				tip.SetText( string.Format("{0:####}%",  (image.fillAmount * 100)));
			}
			else
			{
				if ((1-image.fillAmount) * 100 <= 0)
				{
					tip.text = "0%";
					return;
				}
				tip.SetText(string.Format("{0:####}%", (1 - image.fillAmount) * 100));
			}
		}
		public static void SetOffsetMin(this RectTransform trans,float x,float y)
		{
			trans.offsetMin = new Vector2(x, y);
		}
		public static void SetOffsetMax(this RectTransform trans, float x, float y)
		{
			trans.offsetMax = new Vector2(x, y);
		}

		public static void SetSizeDelta(this RectTransform trans, float x, float y)
		{
			trans.sizeDelta = new Vector2(x, y);
		}

		public static void SetFont(this Text text, string fontName)
		{
			if (null == text)
			{
				Log.Error(string.Format("SetFont: Text is null. {0}", new StackTrace()));
				return;
			}

			// The font is loaded through ResourcesComponent by name; if it is not found, an error
			// is logged and the current font is kept.
			Font ft = ETModel.Game.Scene.GetComponent<ResourcesComponent>().LoadFont(fontName);
			if (null == ft)
			{
				Log.Error(string.Format("SetFont{0} error: font({1}) is null. {2}", text.name, fontName, new StackTrace()));
				return;
			}

			text.font = ft;
		}
		/// <summary>
		/// Return the Image component of obj, or null.
		/// </summary>
		public static Image GetImage(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<Image>();
		}

		/// <summary>
		/// Return the Text component of obj, or null.
		/// </summary>
		public static Text GetText(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<Text>();
		}

		/// <summary>
		/// Return the Toggle component of obj, or null.
		/// </summary>
		public static Toggle GetToggle(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<Toggle>();
		}
		/// <summary>
		/// Return the ToggleGroup component of obj, or null.
		/// </summary>
		public static ToggleGroup GetToggleGroup(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<ToggleGroup>();
		}

		/// <summary>
		/// Return the Slider component of obj, or null.
		/// </summary>
		public static Slider GetSlider(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<Slider>();
		}
		
		/// <summary>
		/// Return the HorizontalLayoutGroup component of obj, or null.
		/// </summary>
		public static HorizontalLayoutGroup GetHLayoutGroup(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<HorizontalLayoutGroup>();
		}

		/// <summary>
		/// Return the VerticalLayoutGroup component of obj, or null.
		/// </summary>
		public static VerticalLayoutGroup GetVLayoutGroup(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<VerticalLayoutGroup>();
		}
		/// <summary>
		/// Return the LayoutGroup component of obj, or null.
		/// </summary>
		public static LayoutGroup GetLayoutGroup(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<LayoutGroup>();
		}

		/// <summary>
		/// Return the GridLayoutGroup component of obj, or null.
		/// </summary>
		public static GridLayoutGroup GetGridLayoutGroup(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<GridLayoutGroup>();
		}

		/// <summary>
		/// Return the ScrollRect component of obj, or null.
		/// </summary>
		public static ScrollRect GetScrollRect(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<ScrollRect>();
		}
		

		/// <summary>
		/// Return the InputField component of obj, or null.
		/// </summary>
		public static InputField GetInputField(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<InputField>();
		}
		
		/// <summary>
		/// Return the Button component of obj, or null.
		/// </summary>
		public static Button GetButton(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<Button>();
		}
		/// <summary>
		/// Return the Canvas component of obj, or null.
		/// </summary>
		public static Canvas GetCanvas(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<Canvas>();
		}

		/// <summary>
		/// Return the RectTransform component of obj, or null.
		/// </summary>
		public static RectTransform GetRectTransform(this GameObject obj)
		{
			if (obj == null) return null;
			return obj.GetComponent<RectTransform>();
		}
    }
}
