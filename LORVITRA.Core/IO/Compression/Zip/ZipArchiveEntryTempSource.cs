/*
 * Holds one zip entry's data in a temporary file, either raw or deflate-compressed, while a caller
 * writes it. GetWriteStream wraps the file stream in an EventWrapperStream whose AfterWrite
 * handler feeds each written block to a CRC32 and adds its length to the uncompressed size, and
 * whose AfterClose handler drops the stream reference. Until that close has happened, extraction,
 * reading, encoding preparation and the size, CRC and date properties throw
 * InvalidOperationException. After closing, the data is read back from the file, inflated when
 * compression was chosen, and Dispose deletes the file.
 */
using System;
using System.IO;
using System.IO.Compression;

using LORVITRA.Security.Digest;

namespace LORVITRA.IO.Compression.Zip
{
  public class ZipArchiveEntryTempSource : ZipArchiveEntrySource, IDisposable
  {
    /// <summary>
    /// Path.GetTempFileName creates the empty temporary file here; compress selects deflate for
    /// both writing and reading back.
    /// </summary>
    public ZipArchiveEntryTempSource(bool compress)
    {
      _Filename = Path.GetTempFileName();
      _Compress = compress;
      _Stream = null;
    }

    public Stream GetWriteStream()
    {
      Stream  dest;
      Stream  underlyingStream;

      // Returns the stream that is already open on repeated calls. A new call after closing
      // recreates the file and resets the CRC and size.
      if (_Stream == null)
      {
        // FileMode.Create truncates any data left from an earlier write.
        underlyingStream = new FileStream(_Filename, FileMode.Create, FileAccess.Write);
        if (!_Compress)
        {
          _Stream = new EventWrapperStream(underlyingStream, true);
        }
        else
        {
          // DeflateStream gets leaveOpen false, so closing it also closes the file stream under
          // it.
          dest = new DeflateStream(underlyingStream, CompressionMode.Compress, false);
          _Stream = new EventWrapperStream(dest, true);
        }
        _Stream.AfterClose += new EventWrapperStreamEventHandler(AfterClose);
        _Stream.AfterWrite += new ReadWriteEventHandler(AfterWrite);
        _UncompressedSize = 0;
        _CRC32.Reset();
      }
      return(_Stream);
    }

    public override void ExtractToStream(Stream stream)
    {
      Stream    source;

      if (stream == null)
      {
        throw new ArgumentNullException("stream");
      }
      if (_Stream != null)
      {
        throw new InvalidOperationException("Stream still open, cannot extract until stream has been closed");
      }
      using (source = new FileStream(_Filename, FileMode.Open, FileAccess.Read))
      {
        if (!_Compress)
        {
          // Uncompressed data is copied unchanged from the start of the newly opened file to its
          // end.
          StreamUtils.Copy(source, stream, StreamCopyMethod.RestOfStream);
        }
        else
        {
          // Compressed data is inflated into the target; the using block closes the file stream in
          // both cases.
          Zlib.Decompress(source, stream);
        }
      }
    }

    public override Stream OpenForReading()
    {
      Stream    source;

      if (_Stream != null)
      {
        throw new InvalidOperationException("Stream still open, cannot open for reading until stream has been closed");
      }
      // The caller owns the returned stream and must close it; in the compressed case closing the
      // DeflateStream also closes the file, since leaveOpen defaults to false.
      source = new FileStream(_Filename, FileMode.Open, FileAccess.Read);
      if (!_Compress)
      {
        return(source);
      }
      return(new DeflateStream(source, CompressionMode.Decompress));
    }

    /// <summary>
    /// Nothing is prepared beyond checking that writing has finished, as the data already sits in
    /// the temporary file.
    /// </summary>
    public override void PrepareForEncoding()
    {
      if (_Stream != null)
      {
        throw new InvalidOperationException("Stream still open, cannot prepare for encoding until stream has been closed");
      }
    }

    /// <summary>
    /// Runs after the wrapper closes; clearing _Stream is what lets the other members read the
    /// finished data.
    /// </summary>
    private void AfterClose(object sender, EventWrapperStreamEventArgs e)
    {
      if (_Stream != null)
      {
        _Stream.Close();
        _Stream = null;
      }
    }

    private void AfterWrite(object sender, ReadWriteEventArgs e)
    {
      byte[]  buffer;

      // A block that does not start at index zero is copied to a fresh array so the CRC sees only
      // the written bytes, e.g. Offset 4 and Count 10 copy Buffer[4] through Buffer[13].
      if (e.Offset > 0)
      {
        buffer = new byte[e.Count];
        Array.Copy(e.Buffer, e.Offset, buffer, 0, e.Count);
        _CRC32.Process(buffer, 0, e.Count);
      }
      else
      {
        _CRC32.Process(e.Buffer, 0, e.Count);
      }
      // The wrapper sits above any DeflateStream, so these counts are the caller's uncompressed
      // bytes.
      _UncompressedSize += (uint)e.Count;
    }

    public override uint CompressedSize
    {
      get
      {
        if (_Stream != null)
        {
          throw new InvalidOperationException("Stream still open, cannot obtain compressed size until stream has been closed");
        }
        FileInfo  info = new FileInfo(_Filename);
        // The file length is the stored size: deflated bytes when compressing, otherwise the same
        // as UncompressedSize.
        return((uint)info.Length);
      }
    }

    public override ZipFileFormatCompressionMethod CompressionMethod
    {
      get
      {
        if (!_Compress)
        {
          return(ZipFileFormatCompressionMethod.None);
        }
        return(ZipFileFormatCompressionMethod.Deflate);
      }
    }

    public override uint CRC32
    {
      get
      {
        if (_Stream != null)
        {
          throw new InvalidOperationException("Stream still open, cannot obtain CRC32 checksum until stream has been closed");
        }
        // The checksum covers the uncompressed bytes reported through AfterWrite.
        return(_CRC32.Checksum);
      }
    }

    public override bool IsCompressed
    {
      get
      {
        if (!_Compress)
        {
          return(false);
        }
        return(true);
      }
    }

    public override DateTime LastModified
    {
      get
      {
        if (_Stream != null)
        {
          throw new InvalidOperationException("Stream still open, cannot get last modification date until stream has been closed");
        }
        FileInfo  info = new FileInfo(_Filename);
        // FileInfo.LastWriteTime gives the local time of the last write to the temporary file.
        return(info.LastWriteTime);
      }
    }

    public override uint UncompressedSize
    {
      get
      {
        if (_Stream != null)
        {
          throw new InvalidOperationException("Stream still open, cannot get uncompressed size until stream has been closed");
        }
        return(_UncompressedSize);
      }
    }

    /// <summary>
    /// A write stream still open is closed, then the file is deleted before the base class runs
    /// its own clean-up.
    /// </summary>
    public override void Dispose()
    {
      if (_Stream != null)
      {
        _Stream.Close();
      }
      File.Delete(_Filename);
      base.Dispose();
    }

    private string          _Filename;
    private bool            _Compress;
    private EventWrapperStream  _Stream;
    private CRC32           _CRC32 = new CRC32();
    private uint            _UncompressedSize;
  }
}
