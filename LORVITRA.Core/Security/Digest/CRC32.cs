using System;

namespace LORVITRA.Security.Digest
{
	/// <summary>
	/// The CRC-32 checksum of ZIP and zlib (polynomial 0xEDB88320, reflected)
	/// </summary>
	public class CRC32
	{
		private static readonly UInt32[] _Table = CreateTable();
		private UInt32 _Register;

		public CRC32()
		{
			Reset();
		}

		private static UInt32[] CreateTable()
		{
			UInt32[] table = new UInt32[256];
			for (UInt32 n = 0; n < 256; n++)
			{
				UInt32 c = n;
				for (int k = 0; k < 8; k++)
				{
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				}
				table[n] = c;
			}
			return table;
		}

		/// <summary>
		/// Starts a new checksum
		/// </summary>
		public void Reset()
		{
			_Register = 0xFFFFFFFF;
		}

		/// <summary>
		/// Adds count bytes of buffer, from offset on, to the checksum
		/// </summary>
		public void Process(Byte[] buffer, Int32 offset, Int32 count)
		{
			for (int i = offset; i < offset + count; i++)
			{
				_Register = _Table[(_Register ^ buffer[i]) & 0xFF] ^ (_Register >> 8);
			}
		}

		/// <summary>
		/// The checksum of the bytes processed since the last Reset
		/// </summary>
		public UInt32 Checksum
		{
			get
			{
				return _Register ^ 0xFFFFFFFF;
			}
		}
	}
}
