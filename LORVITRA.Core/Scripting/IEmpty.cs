namespace LORVITRA.Scripting
{
	/// <summary>
	/// An interface with no members
	/// </summary>
	public interface IEmpty
	{
	}
}
