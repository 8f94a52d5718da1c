/*
 * String keys for the root and two panels; panel values differ from constant names.
 */
namespace ETModel
{
	public static class UIType
	{
		public const string Root = "Root";
		
		public const string UIDownloading = "Panel_Downloading";
		public const string UIConfirm = "Panel_Confirm";
	}
}
