using System;
using System.IO;
using System.IO.Compression;

namespace LORVITRA.IO.Compression.Zip
{
  /// <summary>
  /// The data of one archive entry. As an IStreamSource it gives the bytes as they are stored in
  /// the archive, compressed when IsCompressed.
  /// </summary>
  public abstract class ZipArchiveEntrySource : IStreamSource
  {
    public abstract void ExtractToStream(Stream stream);
    public abstract Stream OpenForReading();
    public abstract void PrepareForEncoding();

    public abstract uint CompressedSize { get; }
    public abstract ZipFileFormatCompressionMethod CompressionMethod { get; }
    public abstract uint CRC32 { get; }
    public abstract bool IsCompressed { get; }
    public abstract DateTime LastModified { get; }
    public abstract uint UncompressedSize { get; }

    /// <summary>
    /// OpenForReading decompresses through a DeflateStream; the stored bytes are what it reads.
    /// </summary>
    public virtual Stream GetStream(StreamAccess access, StreamCapabilities capabilities)
    {
      PrepareForEncoding();
      Stream stream = OpenForReading();
      DeflateStream inflater = stream as DeflateStream;
      if (inflater != null)
      {
        return(inflater.BaseStream);
      }
      return(stream);
    }

    public virtual void Dispose()
    {
    }
  }

  /// <summary>
  /// The compression methods of the ZIP format, with their codes
  /// </summary>
  public enum ZipFileFormatCompressionMethod : ushort
  {
    None = 0,
    Deflate = 8
  }

  [Serializable]
  public class ZipFileFormatException : Exception
  {
    public ZipFileFormatException(string message) : base(message)
    {
    }
  }

  public delegate void ZipFileFormatEventHandler(object sender, ZipFileFormatEventArgs e);
  public delegate void ZipFileFormatCommentEventHandler(object sender, ZipFileFormatCommentEventArgs e);
  public delegate void ZipFileFormatDirectoryEntryEventHandler(object sender, ZipFileFormatDirectoryEntryEventArgs e);
  public delegate void ZipFileFormatGetDirectoryEntryEventHandler(object sender, ZipFileFormatGetDirectoryEntryEventArgs e);
  public delegate void ZipFileFormatGetArchiveCommentEventHandler(object sender, ZipFileFormatGetArchiveCommentEventArgs e);

  /// <summary>
  /// The archive comment found while decoding
  /// </summary>
  public class ZipFileFormatCommentEventArgs : ZipFileFormatEventArgs
  {
    public ZipFileFormatCommentEventArgs(Stream stream, uint position, string comment)
      : base(stream, position)
    {
      Comment = comment;
    }

    public string Comment { get; private set; }
  }

  /// <summary>
  /// One entry found while decoding; Position is where its stored data starts
  /// </summary>
  public class ZipFileFormatDirectoryEntryEventArgs : ZipFileFormatEventArgs
  {
    public ZipFileFormatDirectoryEntryEventArgs(Stream stream, uint position, string name, string comment,
      byte[] extraField, ZipFileFormatStructs.CentralDirectoryStructureFileHeader header)
      : base(stream, position)
    {
      Name = name;
      Comment = comment;
      ExtraField = extraField;
      Header = header;
    }

    public string Name { get; private set; }
    public string Comment { get; private set; }
    public byte[] ExtraField { get; private set; }
    /// <summary>
    /// The entry's central directory record: sizes, CRC, compression method, dates
    /// </summary>
    public ZipFileFormatStructs.CentralDirectoryStructureFileHeader Header { get; private set; }
  }

  /// <summary>
  /// Asks the listener for entry Index of the archive being written. A listener that leaves Name
  /// or CompressedStreamSource null ends the list of entries.
  /// </summary>
  public class ZipFileFormatGetDirectoryEntryEventArgs : ZipFileFormatEventArgs
  {
    public ZipFileFormatGetDirectoryEntryEventArgs(Stream stream, uint position, int index)
      : base(stream, position)
    {
      Index = index;
      Comment = String.Empty;
      LastModified = DateTime.Now;
    }

    public int Index { get; private set; }
    public string Name { get; set; }
    public IStreamSource CompressedStreamSource { get; set; }
    public uint CompressedSize { get; set; }
    public uint UncompressedSize { get; set; }
    public uint CRC32 { get; set; }
    public byte[] ExtraField { get; set; }
    public DateTime LastModified { get; set; }
    public ZipFileFormatCompressionMethod CompressionMethod { get; set; }
    public FileAttributes FileAttributes { get; set; }
    public string Comment { get; set; }
  }
}
