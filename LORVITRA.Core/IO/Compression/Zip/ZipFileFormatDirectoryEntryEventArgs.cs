using System.IO;

namespace LORVITRA.IO.Compression.Zip
{
  /// <summary>
  /// One entry found while decoding; Position is where its stored data starts
  /// </summary>
  public class ZipFileFormatDirectoryEntryEventArgs : ZipFileFormatEventArgs
  {
    public ZipFileFormatDirectoryEntryEventArgs(Stream stream, uint position, string name, string comment,
      byte[] extraField, ZipFileFormatStructs.CentralDirectoryStructureFileHeader header)
      : base(stream, position)
    {
      _Name = name;
      _Comment = comment;
      _ExtraField = extraField;
      _Header = header;
    }

    public string Name
    {
      get
      {
        return _Name;
      }
    }

    public string Comment
    {
      get
      {
        return _Comment;
      }
    }

    public byte[] ExtraField
    {
      get
      {
        return _ExtraField;
      }
    }

    /// <summary>
    /// The entry's central directory record: sizes, CRC, compression method, dates
    /// </summary>
    public ZipFileFormatStructs.CentralDirectoryStructureFileHeader Header
    {
      get
      {
        return _Header;
      }
    }

    private string _Name;
    private string _Comment;
    private byte[] _ExtraField;
    private ZipFileFormatStructs.CentralDirectoryStructureFileHeader _Header;
  }
}
