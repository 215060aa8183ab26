using System.Runtime.InteropServices;

namespace Meltevio.Space
{
	/// <summary>
	/// Three floats, the N3F part of Vertex's interleaved layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Normal
	{
		public float X;
		public float Y;
		public float Z;
	}
}
