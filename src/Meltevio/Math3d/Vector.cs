using System;
using System.Runtime.InteropServices;

namespace Meltevio.Math3d
{
	/// <summary>
	/// Four floats X, Y, Z, W in that order, 16 bytes, so arrays of vectors can be handed to
	/// OpenGL with a 16-byte stride. W is 1 for a point and 0 for a direction; + and - work on all
	/// four components, so a point less a point gives a direction.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Vector
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector(float x, float y, float z)
		{
			X = x; Y = y; Z = z; W = 1;
		}

		public Vector(float x, float y, float z, float w)
		{
			X = x; Y = y; Z = z; W = w;
		}

		public Vector(float w)
		{
			X = 0; Y = 0; Z = 0; W = w;
		}

		public float this[int i]
		{
			get
			{
				switch (i)
				{
					case 0: return X;
					case 1: return Y;
					case 2: return Z;
					default: throw new IndexOutOfRangeException();
				}
			}
		}

		public static Vector operator +(Vector a, Vector b)
		{
			return new Vector(a.X + b.X, a.Y + b.Y, a.Z + b.Z, a.W + b.W);
		}

		public static Vector operator -(Vector a, Vector b)
		{
			return new Vector(a.X - b.X, a.Y - b.Y, a.Z - b.Z, a.W - b.W);
		}

		public static Vector operator -(Vector a)
		{
			return new Vector(-a.X, -a.Y, -a.Z, -a.W);
		}

		public static Vector operator *(Vector a, float f)
		{
			return new Vector(a.X * f, a.Y * f, a.Z * f, a.W * f);
		}

		public static Vector operator /(Vector a, float f)
		{
			return new Vector(a.X / f, a.Y / f, a.Z / f, a.W / f);
		}

		/// <summary>
		/// Cross product taken as b x a, a direction: Z * Y gives X, which is the order
		/// Matrix.LookAt builds its axes in, and for a face A, B, C wound counter-clockwise
		/// (C - A) * (B - A) points out of its front, as Mesh.CalcNormals takes it.
		/// </summary>
		public static Vector operator *(Vector a, Vector b)
		{
			return new Vector(b.Y * a.Z - b.Z * a.Y, b.Z * a.X - b.X * a.Z, b.X * a.Y - b.Y * a.X, 0);
		}

		/// <summary>
		/// Scales X, Y and Z to length 1 and keeps W.
		/// </summary>
		public Vector Normalize()
		{
			float fLength = (float)Math.Sqrt(X * X + Y * Y + Z * Z);
			return new Vector(X / fLength, Y / fLength, Z / fLength, W);
		}
	}
}
