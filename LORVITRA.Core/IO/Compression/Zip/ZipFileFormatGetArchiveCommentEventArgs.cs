/*
 * Event data through which a handler supplies the archive comment; it starts empty and a null
 * assignment is stored as an empty string, so Comment never returns null.
 */
using System;

namespace LORVITRA.IO.Compression.Zip
{
  public class ZipFileFormatGetArchiveCommentEventArgs : EventArgs
  {
    public ZipFileFormatGetArchiveCommentEventArgs()
    {
      _Comment = String.Empty;
    }

    public string Comment
    {
      get
      {
        return _Comment;
      }
      set
      {
        if (value == null)
        {
          _Comment = String.Empty;
        }
        else
        {
          _Comment = value;
        }
      }
    }

    private string _Comment;
  }
}
