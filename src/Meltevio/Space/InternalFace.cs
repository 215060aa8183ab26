/*
 * Three int fields packed in field order, 12 bytes in all.
 */
using System.Runtime.InteropServices;

namespace Meltevio.Space
{
 [StructLayout(LayoutKind.Sequential, Pack = 1)]
 public struct InternalFace
 {
  public int A;
  public int B;
  public int C;
 }
}
