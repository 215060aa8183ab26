/*
 * Gives two compression methods the zip format's numeric codes, 0 and 8.
 */
namespace ICSharpCode.SharpZipLib.Zip
{
 public enum CompressionMethod
 {
  Stored = 0,
  Deflated = 8,
 }
}
