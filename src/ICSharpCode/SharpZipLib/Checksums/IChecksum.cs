/*
 * Declares a checksum interface: a long Value, Reset, and three Update overloads taking an int, a
 * byte array or an array slice.
 */
namespace ICSharpCode.SharpZipLib.Checksums
{
 public interface IChecksum
 {
  long Value
  {
   get;
  }

  void Reset();

  void Update(int bval);

  void Update(byte[] buffer);

  void Update(byte[] buf, int off, int len);
 }
}
