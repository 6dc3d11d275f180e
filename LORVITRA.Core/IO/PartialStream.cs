using System;
using System.IO;

using LORVITRA.Exceptions;

namespace LORVITRA.IO
{
	/// <summary>
	/// The partial stream allows any part of the inner stream to be accessed through the stream semantics
	/// </summary>
	public class PartialStream : WrapperStream
	{
		#region Private Fields

		private Int64 _StartPosition;
		private Int64 _Length;

		#endregion

		#region Constructor

		/// <summary>
		/// Initialize a new instance of the partialstream class
		/// </summary>
		/// <param name="innerStream">Inner stream to wrap as a partial stream</param>
		/// <param name="ownsInnerStream">True if this stream owns the inner stream, false otherwise</param>
		/// <param name="startPosition">Start position in the inner stream</param>
		/// <param name="length">Length of the partial stream</param>
		public PartialStream(Stream innerStream, Boolean ownsInnerStream, Int64 startPosition, Int64 length) : base(innerStream, ownsInnerStream)
		{
			// A start equal to the inner length passes this check but is then rejected below,
			// because length must be at least one.
			if (startPosition < 0 || startPosition > innerStream.Length) throw new ArgumentOutOfRangeException("startPosition");
			// The window must be non-empty and lie entirely inside the inner stream as it stands
			// at construction.
			if (length <= 0 || startPosition + length > innerStream.Length) throw new ArgumentOutOfRangeException("length");

			_StartPosition = startPosition;
			_Length = length;

			// The inner stream is moved to the window start, so the partial Position begins at
			// zero.
			InnerStream.Position = startPosition;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Retrieves the Length of the partial stream
		/// </summary>
		public override Int64 Length
		{
			get
			{
				return _Length;
			}
		}

		/// <summary>
		/// Retrieves or sets the Position within the partial stream
		/// </summary>
		public override long Position
		{
			get
			{
				// Positions are relative to the window. For example, with a start of 100, an inner
				// position of 130 is reported as 30.
				return InnerStream.Position - _StartPosition;
			}
			set
			{
				// Position may equal _Length, which is the end of the window. Positions beyond
				// that, or below zero, throw.
				if (value < 0 || value > _Length) throw new ArgumentOutOfRangeException("Position");

				InnerStream.Position = _StartPosition + value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Seek in the stream
		/// </summary>
		public override Int64 Seek(Int64 offset, SeekOrigin origin)
		{
			// Current is measured from the window position, not from the inner stream.
			Int64 NewPosition = Position;
			switch (origin)
			{
				case SeekOrigin.Begin:
					NewPosition = offset;
					break;
				case SeekOrigin.Current:
					NewPosition += offset;
					break;
				case SeekOrigin.End:
					// For example, with a length of 50, an offset of -10 seeks to 40.
					NewPosition = _Length + offset;
					break;
				default:
					throw new SwitchFallthroughException("Unable to handle SeekOrigin." + origin.ToString());
			}

			// Assigning through the Position setter applies its range check, so a seek outside the
			// window throws and leaves the position unchanged.
			Position = NewPosition;
			return Position;
		}

		/// <summary>
		/// Read from the stream
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			Int64 BytesAvailable = Length - Position;
			// The read is clamped to the bytes remaining in the window, so it never reaches past
			// the window end. At the end, count becomes zero and the method returns 0.
			if (BytesAvailable < count) count = (int)BytesAvailable;

			Int32 BytesRead = 0;
			if (count > 0)
			{
				BytesRead = InnerStream.Read(buffer, offset, count);
			}
			return BytesRead;
		}

		/// <summary>
		/// Write to the stream
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count)
		{
			Int64 SpaceAvailable = Length - Position;
			// A write that does not fit throws before anything is written, rather than writing
			// part of the block.
			if (SpaceAvailable < count) throw new IOException("Unable to write the complete block, not enough space left in the partial stream");

			InnerStream.Write(buffer, offset, count);
		}

		/// <summary>
		/// SetLength of the stream. Not supported on the partial stream
		/// </summary>
		public override void SetLength(long value)
		{
			// The window length is fixed at construction.
			throw new NotSupportedException("SetLength not supported on partial streams");
		}

		#endregion
	}
}
