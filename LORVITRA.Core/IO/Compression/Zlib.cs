using System;
using System.IO;
using System.IO.Compression;

namespace LORVITRA.IO.Compression
{
	/// <summary>
	/// Raw deflate data, as DeflateStream writes it and ZIP archives hold it
	/// </summary>
	public static class Zlib
	{
		/// <summary>
		/// Decompresses the rest of source into destination
		/// </summary>
		public static void Decompress(Stream source, Stream destination)
		{
			using (DeflateStream inflater = new DeflateStream(source, CompressionMode.Decompress, true))
			{
				inflater.CopyTo(destination);
			}
		}
	}
}
