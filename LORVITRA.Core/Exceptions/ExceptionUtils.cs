using System;
using System.Collections.Generic;

using LORVITRA.Text;

namespace LORVITRA.Exceptions
{
	/// <summary>
	/// Helpers for reporting exceptions
	/// </summary>
	public static class ExceptionUtils
	{
		/// <summary>
		/// Returns the lines describing the exception: its type, message and stack trace, followed
		/// by the same for each inner exception when includeInnerExceptions is true
		/// </summary>
		public static IEnumerable<String> GetExceptionInformation(Exception exception, Boolean includeInnerExceptions)
		{
			List<String> lines = new List<String>();
			for (Exception current = exception; current != null; current = includeInnerExceptions ? current.InnerException : null)
			{
				if (current != exception)
				{
					lines.Add(String.Empty);
					lines.Add("Inner exception:");
				}
				lines.Add(current.GetType().FullName + ": " + current.Message);
				lines.AddRange(StringUtils.SplitLines(current.StackTrace));
			}
			return lines;
		}
	}
}
