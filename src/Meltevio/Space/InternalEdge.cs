/*
 * Two int fields packed in field order, 8 bytes in all.
 */
using System.Runtime.InteropServices;

namespace Meltevio.Space
{
 [StructLayout(LayoutKind.Sequential, Pack = 1)]
 public struct InternalEdge
 {
  public int A;
  public int B;
 }
}
