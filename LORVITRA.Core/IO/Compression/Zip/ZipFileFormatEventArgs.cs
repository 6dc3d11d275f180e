using System;
using System.IO;

namespace LORVITRA.IO.Compression.Zip
{
	/// <summary>
	/// Event argument for Zip file format processing events
	/// </summary>
	public class ZipFileFormatEventArgs : EventArgs
	{
		#region Private Variables

		private Stream _Stream;
		/// <summary>
		/// The position is unsigned and 32 bits wide, so a position at or beyond 4 GiB cannot be
		/// represented here.
		/// </summary>
		private UInt32 _Position;

		#endregion

		#region Constructor

		/// <summary>
		/// Initialize a new ZipFileFormatEventArgs
		/// </summary>
		/// <param name="stream">The stream that is being processed</param>
		/// <param name="position">The position in the stream that is being processed</param>
		public ZipFileFormatEventArgs(Stream stream, UInt32 position)
		{
			// A null stream is rejected here, so the Stream property never returns null.
			if (stream == null) throw new ArgumentNullException("stream");
			if (position < 0) throw new ArgumentOutOfRangeException("position");

			_Stream = stream;
			_Position = position;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Stream that is processed
		/// </summary>
		public Stream Stream
		{
			get
			{
				return _Stream;
			}
		}

		/// <summary>
		/// Position in the stream that is processed
		/// </summary>
		public UInt32 Position
		{
			get
			{
				return _Position;
			}
		}

		#endregion
	}
}
