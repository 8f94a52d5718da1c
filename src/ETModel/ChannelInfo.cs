namespace ETModel
{
	/// <summary>
	/// 分包渠道信息
	/// </summary>
	public class ChannelInfo
	{
		/// <summary>
		/// Plain data with public fields. Nothing here validates or defaults them.
		/// </summary>
		public string name;
		public int channel;
		public string downUrl;
	}
}
