using UnityEngine;

/// <summary>
/// Sits on the root canvas and publishes the screen's safe area for the adapting components:
/// SafeRect in screen pixels (x, y are the left and bottom insets), AdaptedSafeRect and the
/// adapted width and height in canvas units (screen pixels divided by the canvas scale factor).
/// </summary>
[RequireComponent(typeof(Canvas))]
public class SetCanvasBounds : MonoBehaviour
{
	public static Rect SafeRect;
	public static Rect AdaptedSafeRect;
	public static float AdaptedWidth;
	public static float AdaptedHeight;

	void Awake()
	{
		Refresh();
	}

	void Update()
	{
		// The screen may turn and the canvas scaler may change the factor after Awake.
		Refresh();
	}

	void Refresh()
	{
		Canvas canvas = GetComponent<Canvas>();
		float scale = canvas != null && canvas.scaleFactor > 0 ? canvas.scaleFactor : 1f;
		SafeRect = Screen.safeArea;
		AdaptedSafeRect = new Rect(SafeRect.x / scale, SafeRect.y / scale, SafeRect.width / scale, SafeRect.height / scale);
		AdaptedWidth = Screen.width / scale;
		AdaptedHeight = Screen.height / scale;
	}
}
