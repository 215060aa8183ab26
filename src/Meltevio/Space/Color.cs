using System.Runtime.InteropServices;

namespace Meltevio.Space
{
	/// <summary>
	/// Four floats R, G, B, A, packed so Vertex keeps its interleaved layout. A colour made from
	/// r, g, b is opaque; the default colour has alpha 0.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Color
	{
		public float R;
		public float G;
		public float B;
		public float A;

		public Color(float r, float g, float b) : this(r, g, b, 1)
		{}

		public Color(float r, float g, float b, float a)
		{
			R = r; G = g; B = b; A = a;
		}
	}
}
