/*
 * Four floats packed in field order with no padding, 16 bytes in all.
 */
using System.Runtime.InteropServices;

namespace Meltevio.Space
{
 [StructLayout(LayoutKind.Sequential, Pack = 1)]
 public struct Coord
 {
  public float S;
  public float T;
  public float R;
  public float Q;
 }
}
