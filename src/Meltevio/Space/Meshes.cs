using Meltevio.Math3d;

namespace Meltevio.Space
{
	/// <summary>
	/// A cube with edges of the given length, centred on the origin. Faces wind counter-clockwise
	/// seen from outside, and Line holds its twelve edges.
	/// </summary>
	public class Cube : Mesh
	{
		private static readonly int[] m_nFaces =
		{
			0, 2, 3,  0, 3, 1,  4, 5, 7,  4, 7, 6,
			0, 1, 5,  0, 5, 4,  2, 6, 7,  2, 7, 3,
			0, 4, 6,  0, 6, 2,  1, 3, 7,  1, 7, 5,
		};

		public Cube(Scene oScene, float fSize) : base(oScene)
		{
			float h = fSize / 2;
			CreateVertices(8);
			// Bits 0, 1 and 2 of the index pick the +X, +Y and +Z side.
			for (int i = 0; i < 8; i++)
			{
				m_oVector[i] = new Vector((i & 1) != 0 ? h : -h, (i & 2) != 0 ? h : -h, (i & 4) != 0 ? h : -h);
				for (int nBit = 1; nBit < 8; nBit <<= 1)
				{
					if ((i & nBit) == 0) Line.Add(new Edge(i, i | nBit));
				}
			}
			for (int i = 0; i < m_nFaces.Length; i += 3)
			{
				Face.Add(new Face(m_nFaces[i], m_nFaces[i + 1], m_nFaces[i + 2]));
			}
		}
	}

	/// <summary>
	/// A regular tetrahedron whose corners lie at the given distance from the origin.
	/// </summary>
	public class TetraHedron : Mesh
	{
		public TetraHedron(Scene oScene, float fSize) : base(oScene)
		{
			float f = fSize / (float)System.Math.Sqrt(3);
			CreateVertices(4);
			m_oVector[0] = new Vector(f, f, f);
			m_oVector[1] = new Vector(f, -f, -f);
			m_oVector[2] = new Vector(-f, f, -f);
			m_oVector[3] = new Vector(-f, -f, f);
			Face.Add(new Face(0, 1, 2));
			Face.Add(new Face(0, 3, 1));
			Face.Add(new Face(0, 2, 3));
			Face.Add(new Face(1, 3, 2));
			for (int i = 0; i < 4; i++)
			{
				for (int j = i + 1; j < 4; j++) Line.Add(new Edge(i, j));
			}
		}
	}

	/// <summary>
	/// A dandelion: nCount seeds spread evenly from the centre out to a sphere of radius fSize.
	/// Each seed is a line from the centre (vertex 0) to its tip and a thin triangle along it.
	/// </summary>
	public class Pampeliska : Mesh
	{
		public Pampeliska(Scene oScene, int nCount, float fSize) : base(oScene)
		{
			CreateVertices(1 + 2 * nCount);
			m_oVector[0] = new Vector(0, 0, 0);
			for (int i = 0; i < nCount; i++)
			{
				// A golden-angle spiral from pole to pole spreads the tips evenly.
				float z = 1 - 2 * (i + 0.5f) / nCount;
				float r = (float)System.Math.Sqrt(1 - z * z);
				double fAngle = i * 2.399963;
				float fCos = (float)System.Math.Cos(fAngle);
				float fSin = (float)System.Math.Sin(fAngle);
				float fWidth = fSize * 0.08f;
				m_oVector[1 + 2 * i] = new Vector(r * fCos * fSize, r * fSin * fSize, z * fSize);
				m_oVector[2 + 2 * i] = new Vector(r * fCos * fSize - fSin * fWidth, r * fSin * fSize + fCos * fWidth, z * fSize);
				Face.Add(new Face(0, 1 + 2 * i, 2 + 2 * i));
				Line.Add(new Edge(0, 1 + 2 * i));
			}
		}
	}
}
