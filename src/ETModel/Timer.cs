/*
 * Struct holding an id, a time and a TaskCompletionSource<bool>; copies share only the tcs
 * reference.
 */
using System.Threading.Tasks;

namespace ETModel
{
	public struct Timer
	{
		private long id;
		
		public long Id { get => id; set => id = value; }

		private long time;
		
		public long Time { get => time; set => time = value; }
		
		public System.Threading.Tasks.TaskCompletionSource<bool> tcs;
	}
}
