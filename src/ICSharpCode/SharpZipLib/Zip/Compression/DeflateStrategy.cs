/*
 * Lists three deflate strategy values, numbered 0 to 2.
 */
namespace ICSharpCode.SharpZipLib.Zip.Compression
{
 public enum DeflateStrategy
 {
  Default = 0,
  Filtered = 1,
  HuffmanOnly = 2,
 }
}
