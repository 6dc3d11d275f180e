using System.IO;

namespace LORVITRA.IO.Compression.Zip
{
  /// <summary>
  /// The archive comment found while decoding
  /// </summary>
  public class ZipFileFormatCommentEventArgs : ZipFileFormatEventArgs
  {
    /// <summary>
    /// The comment is kept exactly as given. Null and empty strings are stored unchanged.
    /// </summary>
    public ZipFileFormatCommentEventArgs(Stream stream, uint position, string comment)
      : base(stream, position)
    {
      _Comment = comment;
    }

    public string Comment
    {
      get
      {
        return _Comment;
      }
    }

    private string _Comment;
  }
}
