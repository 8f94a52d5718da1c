// Stand-in for NGUI's ByteReader: reads the "key = value" config text.
using System;
using System.Collections.Generic;
using System.Text;

public class ByteReader
{
	private readonly string text;

	public ByteReader(byte[] bytes)
	{
		text = bytes == null ? "" : Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
	}

	/// <summary>
	/// One "key = value" pair per line; blank lines, lines without '=' and "//" comments are skipped.
	/// Key and value are trimmed, and "\n" in a value becomes a line break. A later key replaces an earlier one.
	/// </summary>
	public Dictionary<string, string> ReadDictionary()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.Trim();
			int eq = line.IndexOf('=');
			if (line.StartsWith("//", StringComparison.Ordinal) || eq <= 0)
			{
				continue;
			}
			dict[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
		return dict;
	}
}
