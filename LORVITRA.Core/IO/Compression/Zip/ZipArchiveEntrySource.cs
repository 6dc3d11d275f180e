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

  public delegate void ZipFileFormatEventHandler(object sender, ZipFileFormatEventArgs e);
  public delegate void ZipFileFormatCommentEventHandler(object sender, ZipFileFormatCommentEventArgs e);
  public delegate void ZipFileFormatDirectoryEntryEventHandler(object sender, ZipFileFormatDirectoryEntryEventArgs e);
  public delegate void ZipFileFormatGetDirectoryEntryEventHandler(object sender, ZipFileFormatGetDirectoryEntryEventArgs e);
  public delegate void ZipFileFormatGetArchiveCommentEventHandler(object sender, ZipFileFormatGetArchiveCommentEventArgs e);
}
