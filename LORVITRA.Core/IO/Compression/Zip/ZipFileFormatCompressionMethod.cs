namespace LORVITRA.IO.Compression.Zip
{
  /// <summary>
  /// The compression methods of the ZIP format, with their codes
  /// </summary>
  public enum ZipFileFormatCompressionMethod : ushort
  {
    None = 0,
    Deflate = 8
  }
}
