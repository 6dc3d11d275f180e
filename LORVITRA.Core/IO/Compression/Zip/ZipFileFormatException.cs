using System;

namespace LORVITRA.IO.Compression.Zip
{
  [Serializable]
  public class ZipFileFormatException : Exception
  {
    /// <summary>
    /// Only a message is carried. No inner exception is recorded.
    /// </summary>
    public ZipFileFormatException(string message) : base(message)
    {
    }
  }
}
