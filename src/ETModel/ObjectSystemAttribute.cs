/*
 * Class-only marker attribute derived from BaseAttribute; AllowMultiple lets one class carry it
 * more than once.
 */
using System;

namespace ETModel
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class ObjectSystemAttribute: BaseAttribute
	{
	}
}
