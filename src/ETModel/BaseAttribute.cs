/*
 * Base for marker attributes; AttributeType takes the runtime type of the concrete attribute, so a
 * subclass instance reports its own type rather than BaseAttribute.
 */
using System;

namespace ETModel
{
	/// <summary>
	/// EventSystem按AttributeType把带这些特性的类归类
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class BaseAttribute: Attribute
	{
		public Type AttributeType { get; }

		public BaseAttribute()
		{
			this.AttributeType = this.GetType();
		}
	}
}
