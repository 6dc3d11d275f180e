using System;
using System.Collections.Generic;
using System.IO;

namespace LORVITRA.Text
{
	/// <summary>
	/// String helpers
	/// </summary>
	public static class StringUtils
	{
		/// <summary>
		/// Returns the lines of the text, split at CR LF, LF or CR; null gives no lines
		/// </summary>
		public static IEnumerable<String> SplitLines(String text)
		{
			if (text == null) yield break;

			using (StringReader reader = new StringReader(text))
			{
				String line;
				while ((line = reader.ReadLine()) != null)
				{
					yield return line;
				}
			}
		}
	}
}
