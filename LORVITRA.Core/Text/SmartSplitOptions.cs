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
		Trim = TrimStart | TrimEnd,
		Default = Trim | Unquote
	}
}
