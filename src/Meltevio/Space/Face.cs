using Meltevio.Math3d;

namespace Meltevio.Space
{
	/// <summary>
	/// A triangle of three vertex indices. Normal is filled in by Mesh.CalcNormals.
	/// </summary>
	public class Face
	{
		public int A;
		public int B;
		public int C;
		public Vector Normal;

		public Face(int a, int b, int c)
		{
			A = a; B = b; C = c;
		}
	}
}
