using System;
using System.Threading;

namespace LORVITRA.Threading
{
	/// <summary>
	/// A common interface that should be implemented to any class that wish to execute a method asynchronously.
	/// </summary>
	public interface IAsyncProcedure
	{
		/// <summary>
		/// Gets or sets a value that indicates which thread priority to be used when invoking the delegate.
		/// </summary>
		ThreadPriority Priority
		{
			// Priority is expected to be set before Start, so that it applies to the thread that
			// runs the delegate.
			get;
			set;
		}

		/// <summary>
		/// Invokes the start of the async procedure.
		/// </summary>
		/// <returns>Returns a reference to the current object, or null.</returns>
		IAsyncProcedure Start();

		/// <summary>
		/// Waits for the procedure to complete.
		/// </summary>
		void WaitFor();

		/// <summary>
		/// Waits for the specified period of time for the delegate to complete execution.
		/// </summary>
		/// <param name="timeout"></param>
		/// <returns>
		/// Returns true if the delegate completed execution before the specified period of time elapsed, else returns false
		/// </returns>
		/// <remarks>
		/// Infinite (-1) and zero are valid timeout values.  An infinite timeout (-1) is hanled by calling WaitFor()
		/// before the method returns.
		/// </remarks>
		bool WaitFor(TimeSpan timeout);

		/// <summary>
		/// Waits for the specified period of time for the delegate to complete execution.
		/// </summary>
		/// <param name="millisecondsTimeout">The number of milliseconds to wait for</param>
		/// <returns>
		/// Returns true if the delegate completed execution before the specified period of time elapsed, else returns false
		/// </returns>
		bool WaitFor(int millisecondsTimeout);
	}
}
