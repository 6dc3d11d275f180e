using System;
using System.Runtime.InteropServices;

namespace LORVITRA.IO.Compression.Zip
{
	/// <summary>
	/// Contains C# structures that map to binary structures within the PkWare (www.pkware.com) zip file format.
	/// </summary>
	public static class ZipFileFormatStructs
	{
		// It is important that these structures are packed using 1-byte boundries

		// Notes to consider when seeking the end of central directory
		// http://www.pkware.com/documents/casestudies/APPNOTE.TXT

		// Structure:
		// http://www.pkware.com/documents/casestudies/APPNOTE.TXT
		// 4.3 Zip files:
		// [local header 1] [encryption header 1] 
		// [file data 1] [data descriptor 1] . . .
		// [local header n][encryption header n] [file data n][data descriptor n] 
		// [archive decryption header] [archive extra data record] 
		// [central directory header 1] . . . [central directory header n] 
		// [zip64 end of central directory record] [zip64 end of central directory locator] 
		// [end of central directory record]

		// Local File Header
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct LocalFileHeader
		{
			// signature
			public const uint StandardSignature = 0x04034b50;
			/// <summary>
			/// Total of the fields below with one-byte packing: four 4-byte and seven 2-byte fields
			/// give 16 + 14 = 30. The name and extra field follow the header and are not counted.
			/// </summary>
			public const int Size = 30;
			#region Fields
			/// <summary>
			/// The value read here has to equal StandardSignature before the rest of the header is
			/// trusted as a local header.
			/// </summary>
			public uint Signature;
			public ushort VersionNeeded;
			public ushort BitFlag;
			public ushort CompressionMethod;
			public ushort LastModFileTime;
			public ushort LastModFileDate;
			/// <summary>
			/// CRC32 and both sizes may be zero when the bit flag shows that a data descriptor
			/// follows the file data and holds the real values.
			/// </summary>
			public uint CRC32;
			public uint CompressedSize;
			public uint UncompressedSize;
			/// <summary>
			/// NameLength and ExtraFieldLength give the byte counts that follow the fixed 30 bytes,
			/// so the file data starts at 30 + NameLength + ExtraFieldLength.
			/// </summary>
			public ushort NameLength;
			public ushort ExtraFieldLength;
			#endregion
		}

		// Data Descriptor
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct DataDescriptor
		{
			/// <summary>
			/// Three 4-byte fields give 12. This struct has no signature field, so any signature
			/// before the descriptor has to be read separately.
			/// </summary>
			public const int Size = 12;
			#region Fields 
			public uint CRC32;
			public uint CompressedSize;
			public uint UncompressedSize;
			#endregion
		}

		// Central Directory Structure File Header
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct CentralDirectoryStructureFileHeader
		{
			// standard signature - central directory structure file header
			public const uint StandardSignature = 0x02014b50;
			/// <summary>
			/// Four single bytes, six 4-byte fields and eleven 2-byte fields give 4 + 24 + 18 = 46.
			/// The name, extra field and comment follow and are not counted.
			/// </summary>
			public const int Size = 46;
			#region Fields 
			public uint Signature;
			/// <summary>
			/// The two-byte version fields are split into single bytes here, so the order of these
			/// four fields has to match the byte order on disk.
			/// </summary>
			public byte VersionMadeBy;
			public byte HostOperatingSystem;
			public byte VersionNeeded;
			public byte OperatingSystemNeeded;
			public ushort BitFlag;
			public ushort CompressionMethod;
			public ushort LastModFileTime;
			public ushort LastModFileDate;
			public uint CRC32;
			public uint CompressedSize;
			public uint UncompressedSize;
			public ushort NameLength;
			public ushort ExtraFieldLength;
			public ushort CommentLength;
			public ushort DiskNumberStart;
			public ushort InternalFileAttributes;
			public UInt32 ExternalFileAttributes;
			/// <summary>
			/// This offset points back to this entry's LocalFileHeader.
			/// </summary>
			public uint RelativeOffsetOfLocalHeader;
			#endregion
		}

		// Storing the End of Central Directory information

		// The End of Central Directory Record is the final entry of the Central Directory. There is an exception to this when data has been
		//   appended to the end of the ZIP file that is not referred to by the Central Directory. TO FIND THE END OF THE CENTRAL DIRECTORY WITH 
		//   CERTAINTY, YOU MUST SEEK IT FROM THE END OF THE FILE.
		// [signature] 4 bytes
		// [disk number] 2 bytes
		// [ Disk number of start of central directory] 2 bytes
		// [ Number of central directory entries on this disk] 2 bytes
		// [ number of central directory entries in file] 2 bytes
		// [ Size of central directory] 4 bytes
		// [ Offset to start of central directory record] 4 bytes
		// [ Comment Length] 2 bytes
		// [ comment ]

		// End of Central Directory
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct EndOfCentralDirectoryRecord
		{
			// standard signature - end of central directory
			public const uint StandardSignature = 0x06054b50;
			/// <summary>
			/// Five 2-byte and three 4-byte fields give 10 + 12 = 22. The comment of CommentLength
			/// bytes comes after, so this record begins at least 22 bytes before the end of the
			/// file.
			/// </summary>
			public const int Size = 22;
			#region Fields 
			public uint Signature;
			public ushort DiskNumber;
			public ushort CentralDirectoryStartDisk;
			public ushort CentralDirectoryEntryCountThisDisk;
			public ushort CentralDirectoryEntryCount;
			public uint CentralDirectorySize;
			public uint CentralDirectoryStart;
			/// <summary>
			/// Because a comment can follow, scanning backwards from the end of the file for
			/// StandardSignature finds this record.
			/// </summary>
			public ushort CommentLength;
			#endregion
		}
	}
}
