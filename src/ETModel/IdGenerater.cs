using System.Threading;

namespace ETModel
{
	/// <summary>
	/// 生成进程内唯一的Id, 不会为0, 可在任意线程调用
	/// </summary>
	public static class IdGenerater
	{
		private static long value;

		public static long GenerateId()
		{
			return Interlocked.Increment(ref value);
		}
	}
}
