/*
 * Builds a Hashtable from alternating keys and values; an unpaired last key is dropped, and a
 * repeated key keeps its later value.
 */
using System.Collections;

namespace Eldeto.Util
{
	public static class UtilHashtable
	{
		/// <summary>
		/// 由交替的键, 值组成Hashtable
		/// </summary>
		public static Hashtable Hash(params object[] args)
		{
			Hashtable hashtable = new Hashtable(args.Length / 2);
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				hashtable[args[i]] = args[i + 1];
			}
			return hashtable;
		}
	}
}
