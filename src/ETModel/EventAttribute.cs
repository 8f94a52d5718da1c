/*
 * Marks a class as a handler for the named event; AllowMultiple lets one class handle several
 * names, and each name gets its own instance.
 */
using System;

namespace ETModel
{
	/// <summary>
	/// 标记多播事件的处理类, Type是事件名
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class EventAttribute: BaseAttribute
	{
		public string Type { get; }

		public EventAttribute(string type)
		{
			this.Type = type;
		}
	}
}
