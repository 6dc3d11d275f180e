using LORVITRA.Text;

namespace LORVITRA.Text
{
	/// <summary>
	/// Flags for controling how quoted values should be supported by SmartSplit().
	/// </summary>
	[System.Flags]
	public enum SmartSplitOptions
	{
		None = 0,
		TrimStart = 1,
		TrimEnd = 2,
		Unquote = 4,
		/// <summary>
		/// Trim is TrimStart | TrimEnd (1 | 2), and Default is Trim | Unquote (3 | 4 = 7).
		/// </summary>
		Trim = 3,
		Default = 7
	}
}
