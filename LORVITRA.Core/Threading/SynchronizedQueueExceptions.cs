using System;

namespace LORVITRA.Threading
{
	/// <summary>
	/// Thrown when an item is taken from an empty synchronized queue
	/// </summary>
	[Serializable]
	public class SynchronizedQueueEmptyException : Exception
	{
		public SynchronizedQueueEmptyException(String message) : base(message)
		{
		}

		public SynchronizedQueueEmptyException(String message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// Thrown when an item is added to a full synchronized queue
	/// </summary>
	[Serializable]
	public class SynchronizedQueueFullException : Exception
	{
		public SynchronizedQueueFullException(String message) : base(message)
		{
		}

		public SynchronizedQueueFullException(String message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// Thrown when a synchronized queue is used after it was aborted
	/// </summary>
	[Serializable]
	public class SynchronizedQueueAbortedException : Exception
	{
		public SynchronizedQueueAbortedException(String message) : base(message)
		{
		}
	}
}
