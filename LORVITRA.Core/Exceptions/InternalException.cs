using System;

namespace LORVITRA.Exceptions
{
	/// <summary>
	/// Thrown when the library reaches a state its own code should never allow
	/// </summary>
	[Serializable]
	public class InternalException : Exception
	{
		public InternalException(String message) : base(message)
		{
		}
	}

	/// <summary>
	/// Thrown when a switch meets a value none of its cases handles
	/// </summary>
	[Serializable]
	public class SwitchFallthroughException : InternalException
	{
		public SwitchFallthroughException(String message) : base(message)
		{
		}
	}
}
