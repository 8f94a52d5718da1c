namespace ETModel
{
	/// <summary>
	/// WWW下载组件, 由WwwAsyncUpdateSystem每帧驱动. 项目中没有发起下载的地方(下载走UnityWebRequestAsync), 所以每帧无事可做
	/// </summary>
	public class WWWAsync : Component
	{
		public void Update()
		{
		}
	}
}
