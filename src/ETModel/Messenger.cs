/*
 * Holds one process-wide table of delegates keyed by event name, which Cleanup empties.
 */
using System;
using System.Collections.Generic;

namespace ETModel
{
	/// <summary>
	/// 全局的字符串事件表, Cleanup清空所有监听
	/// </summary>
	public static class Messenger
	{
		public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

		public static void Cleanup()
		{
			eventTable.Clear();
		}
	}
}
