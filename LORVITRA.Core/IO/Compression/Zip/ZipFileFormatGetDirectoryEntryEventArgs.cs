using System;
using System.IO;

namespace LORVITRA.IO.Compression.Zip
{
  /// <summary>
  /// Asks the listener for entry Index of the archive being written. A listener that leaves Name
  /// or CompressedStreamSource null ends the list of entries.
  /// </summary>
  public class ZipFileFormatGetDirectoryEntryEventArgs : ZipFileFormatEventArgs
  {
    public ZipFileFormatGetDirectoryEntryEventArgs(Stream stream, uint position, int index)
      : base(stream, position)
    {
      // Index is fixed at creation. Only the listener-facing values below can be set.
      _Index = index;
      // Comment starts empty rather than null, so a listener that sets nothing still yields an
      // empty comment.
      _Comment = String.Empty;
      // Defaults to the local time when the args are created, not to any file time.
      _LastModified = DateTime.Now;
    }

    public int Index
    {
      get
      {
        return _Index;
      }
    }

    public string Name
    {
      get
      {
        return _Name;
      }
      set
      {
        _Name = value;
      }
    }

    public IStreamSource CompressedStreamSource
    {
      get
      {
        return _CompressedStreamSource;
      }
      set
      {
        _CompressedStreamSource = value;
      }
    }

    /// <summary>
    /// CompressedSize, UncompressedSize and CRC32 are uint, so no size above uint.MaxValue can be
    /// reported.
    /// </summary>
    public uint CompressedSize
    {
      get
      {
        return _CompressedSize;
      }
      set
      {
        _CompressedSize = value;
      }
    }

    public uint UncompressedSize
    {
      get
      {
        return _UncompressedSize;
      }
      set
      {
        _UncompressedSize = value;
      }
    }

    public uint CRC32
    {
      get
      {
        return _CRC32;
      }
      set
      {
        _CRC32 = value;
      }
    }

    /// <summary>
    /// Null unless the listener sets it.
    /// </summary>
    public byte[] ExtraField
    {
      get
      {
        return _ExtraField;
      }
      set
      {
        _ExtraField = value;
      }
    }

    public DateTime LastModified
    {
      get
      {
        return _LastModified;
      }
      set
      {
        _LastModified = value;
      }
    }

    /// <summary>
    /// Defaults to None, the enum's zero value, when the listener does not set it.
    /// </summary>
    public ZipFileFormatCompressionMethod CompressionMethod
    {
      get
      {
        return _CompressionMethod;
      }
      set
      {
        _CompressionMethod = value;
      }
    }

    /// <summary>
    /// Defaults to no attribute bits set.
    /// </summary>
    public FileAttributes FileAttributes
    {
      get
      {
        return _FileAttributes;
      }
      set
      {
        _FileAttributes = value;
      }
    }

    public string Comment
    {
      get
      {
        return _Comment;
      }
      set
      {
        _Comment = value;
      }
    }

    private int _Index;
    private string _Name;
    private IStreamSource _CompressedStreamSource;
    private uint _CompressedSize;
    private uint _UncompressedSize;
    private uint _CRC32;
    private byte[] _ExtraField;
    private DateTime _LastModified;
    private ZipFileFormatCompressionMethod _CompressionMethod;
    private FileAttributes _FileAttributes;
    private string _Comment;
  }
}
