namespace LORVITRA.Scripting
{
	using System;
	using System.Runtime.Serialization;
	
	/* Represents errors that occur during script running */
	[Serializable()]
	public class ScriptRunnerException : ApplicationException
	{
		
		/* Initializes a new instance of this Error with a reference to
		 * the Exception that is the root cause of this error.
		 * 
		 * <param name="message">Short text to display</param>
		 * <param name="innerException">Exception that is the reason for this error</param>
		 */
		public ScriptRunnerException(String message, Exception innerException) : 
			base(message, innerException)
		{
		}
		
		
		/* Initializes a new instance of this Error
		 * 
		 * <param name="message">Short text to display</param>
		 */
		public ScriptRunnerException(String message) : base(message)
		{
		}
		
		
		/* Initializes a new instance of this Error
		 */
		public ScriptRunnerException() { }

		/// <summary>
		/// Deserialization calls this constructor, and without it, restoring a serialized instance
		/// fails even though the class is marked Serializable; the base restores the message and
		/// inner exception.
		/// </summary>
		protected ScriptRunnerException(SerializationInfo info, StreamingContext
			context) : base(info, context)
		{
		}
	}
}
