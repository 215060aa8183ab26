/*
 * Packs a Coord, Color, Normal and Vector in field order, with no padding between them.
 */
using System.Runtime.InteropServices;
using Meltevio.Math3d;

namespace Meltevio.Space
{
 [StructLayout(LayoutKind.Sequential, Pack = 1)]
 public struct Vertex
 {
  public Coord Coord;
  public Color Color;
  public Normal Normal;
  public Vector Vector;
 }
}
