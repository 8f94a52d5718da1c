/*
 * Adds a string extension that formats with string.Format and falls back to the input unchanged.
 */
namespace ETModel
{
	public static class StringHelper
	{
		/// <summary>
		/// 用参数填充{0}{1}..., 没有参数或格式不符时返回原文
		/// </summary>
		public static string Get(this string str, params object[] args)
		{
			if (string.IsNullOrEmpty(str) || args == null || args.Length == 0)
			{
				return str;
			}
			try
			{
				// For example, "{0}-{1}".Get(1, 2) gives "1-2", while "{2}".Get(1) throws
				// FormatException and returns "{2}".
				return string.Format(str, args);
			}
			catch (System.FormatException)
			{
				return str;
			}
		}
	}
}
