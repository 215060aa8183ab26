/*
 * Represents a 4x4 float transform in which rows 0-2 are the X, Y and Z axes and row 3 is the
 * position, and vectors are treated as rows multiplied on the left. Builders either fill a result
 * matrix the caller supplies or, in their shorter overloads, a newly allocated one. Every matrix
 * product goes through Mult, which is ordered so that (a * b) * v equals a * (b * v). Rotate
 * borrows one static scratch matrix that all instances share.
 */
using System;

namespace Meltevio.Math3d
{
	public class Matrix
	{
		public enum Axis
		{
			X = 1,
			Y = 2,
			Z = 3
		};

		public static Matrix New()
		{
			return new Matrix(1);
		}

		/// <summary>
		/// Scratch matrix for Rotate, shared by all instances and overwritten on every call.
		/// </summary>
		static Matrix oMatrix = New();
		public float[,] m = new float[4, 4];
		/// <summary>
		/// The int argument is ignored; the result is the identity.
		/// </summary>
		public Matrix(int i)
		{
			Identity();
		}

		public Matrix()
		{
			Identity();
		}

		public Matrix(Matrix oMatrix)
		{
			for (int iX = 0; iX < 4; iX++)
				for (int iY = 0; iY < 4; iY++)
					m[iY, iX] = oMatrix.m[iY, iX];
		}

		public float this[int x, int y]
		{
			get
			{
				return m[x, y];
			}
			set
			{
				m[x, y] = value;
			}
		}

		public Vector X
		{
			get
			{
				return new Vector(m[0, 0], m[0, 1], m[0, 2], 0);
			}
			set
			{
				// Axes need W = 0, and column 3 of the row is not written.
				if (value.W != 0)
					throw new Exception("Axis must be normal, not vertex.");
				m[0, 0] = value.X; m[0, 1] = value.Y; m[0, 2] = value.Z;
			}
		}

		public Vector Y
		{
			get
			{
				return new Vector(m[1, 0], m[1, 1], m[1, 2], 0);
			}
			set
			{
				if (value.W != 0)
					throw new Exception("Axis must be normal, not vertex.");
				m[1, 0] = value.X; m[1, 1] = value.Y; m[1, 2] = value.Z;
			}
		}

		public Vector Z
		{
			get
			{
				return new Vector(m[2, 0], m[2, 1], m[2, 2], 0);
			}
			set
			{
				if (value.W != 0)
					throw new Exception("Axis must be normal, not vertex.");
				m[2, 0] = value.X; m[2, 1] = value.Y; m[2, 2] = value.Z;
			}
		}

		public Vector Position
		{
			get
			{
				return new Vector(m[3, 0], m[3, 1], m[3, 2], 1);
			}
			set
			{
				if (value.W != 1)
					throw new Exception("Position must be vertex, not normal.");
				m[3, 0] = value.X; m[3, 1] = value.Y; m[3, 2] = value.Z;
			}
		}

		public void Identity()
		{
			for (int iX = 0; iX < 4; iX++)
				for (int iY = 0; iY < 4; iY++)
					if (iY == iX) m[iY, iX] = 1.0f;
					else m[iY, iX] = 0.0f;
		}

		/// <summary>
		/// Computes r = b·this, where r[c,x] is the sum of b[c,k]·this[k,x]. Entries of r are
		/// written while this and b are still being read, so r must be a third matrix.
		/// </summary>
		public void Mult(Matrix b, Matrix r)
		{
			int c;
			for (c = 0; c < 4; c++)
				for (int x = 0; x < 4; x++)
					r.m[c, x] = this.m[0, x] * b.m[c, 0] +
						this.m[1, x] * b.m[c, 1] +
						this.m[2, x] * b.m[c, 2] +
						this.m[3, x] * b.m[c, 3];
		}

		/// <summary>
		/// Mult puts b on the left, so b is applied to a vector before a.
		/// </summary>
		public static Matrix operator*(Matrix a, Matrix b)
		{
			Matrix r = Matrix.New();
			a.Mult(b, r);
			return r;
		}

		/// <summary>
		/// The row-3 translation is added only when W is exactly 1. With identity axes and position
		/// (5,0,0), the point (1,2,3) maps to (6,2,3), while a direction (1,2,3) stays (1,2,3).
		/// </summary>
		public static Vector operator*(Matrix a, Vector b)
		{
			Vector r = new Vector(b.W);
			r.X = a.m[0, 0] * b.X + a.m[1, 0] * b.Y + a.m[2, 0] * b.Z;
			r.Y = a.m[0, 1] * b.X + a.m[1, 1] * b.Y + a.m[2, 1] * b.Z;
			r.Z = a.m[0, 2] * b.X + a.m[1, 2] * b.Y + a.m[2, 2] * b.Z;
			if (b.W == 1)
			{
				r.X += a.m[3, 0];
				r.Y += a.m[3, 1];
				r.Z += a.m[3, 2];
			}
			return r;
		}

		/// <summary>
		/// Places a rotation of angle radians in the scratch matrix and applies it before this
		/// transform, so r must differ from this. For Z at π/2 (a = 1, b = 0) the X row becomes
		/// (0,1,0) and the Y row (-1,0,0), so with an identity this, (1,0,0) maps to (0,1,0).
		/// </summary>
		public void Rotate(Matrix.Axis axis, float angle, Matrix r)
		{
			int a, b;
			switch (axis)
			{
				case Matrix.Axis.X:
					a = 2;
					b = 1;
					break;
				case Matrix.Axis.Y:
					a = 0;
					b = 2;
					break;
				case Matrix.Axis.Z:
					a = 1;
					b = 0;
					break;
				default:
					throw new Exception("Invalid axis!");
			}
			oMatrix.Identity();
			oMatrix.m[a, b] = (float)-Math.Sin(angle);
			oMatrix.m[a, a] = (float)+Math.Cos(angle);
			oMatrix.m[b, b] = (float)+Math.Cos(angle);
			oMatrix.m[b, a] = (float)+Math.Sin(angle);
			this.Mult(oMatrix, r);
		}

		public Matrix Rotate(Matrix.Axis axis, float angle)
		{
			Matrix r = Matrix.New();
			Rotate(axis, angle, r);
			return r;
		}

		/// <summary>
		/// Equals diag(x,y,z,1)·this: rows 0-2 are scaled along the local axes and row 3 is copied.
		/// Each entry reads only its own source entry, so r may be this.
		/// </summary>
		internal void Scale(float x, float y, float z, Matrix r)
		{
			r.m[0, 0] = this.m[0, 0] * x;
			r.m[0, 1] = this.m[0, 1] * x;
			r.m[0, 2] = this.m[0, 2] * x;
			r.m[0, 3] = this.m[0, 3] * x;
			r.m[1, 0] = this.m[1, 0] * y;
			r.m[1, 1] = this.m[1, 1] * y;
			r.m[1, 2] = this.m[1, 2] * y;
			r.m[1, 3] = this.m[1, 3] * y;
			r.m[2, 0] = this.m[2, 0] * z;
			r.m[2, 1] = this.m[2, 1] * z;
			r.m[2, 2] = this.m[2, 2] * z;
			r.m[2, 3] = this.m[2, 3] * z;
			r.m[3, 0] = this.m[3, 0];
			r.m[3, 1] = this.m[3, 1];
			r.m[3, 2] = this.m[3, 2];
			r.m[3, 3] = this.m[3, 3];
		}

		internal void Scale(Vector v, Matrix r)
		{
			this.Scale(v.X, v.Y, v.Z, r);
		}

		internal Matrix Scale(Vector v)
		{
			Matrix r = Matrix.New();
			this.Scale(v.X, v.Y, v.Z, r);
			return r;
		}

		public void Translate(Vector v, Matrix r)
		{
			r.m[0, 0] = this.m[0, 0];
			r.m[0, 1] = this.m[0, 1];
			r.m[0, 2] = this.m[0, 2];
			r.m[0, 3] = this.m[0, 3];
			r.m[1, 0] = this.m[1, 0];
			r.m[1, 1] = this.m[1, 1];
			r.m[1, 2] = this.m[1, 2];
			r.m[1, 3] = this.m[1, 3];
			r.m[2, 0] = this.m[2, 0];
			r.m[2, 1] = this.m[2, 1];
			r.m[2, 2] = this.m[2, 2];
			r.m[2, 3] = this.m[2, 3];
			r.m[3, 0] = this.m[0, 0] * v.X + this.m[1, 0] * v.Y + this.m[2, 0] * v.Z + this.m[3, 0];
			r.m[3, 1] = this.m[0, 1] * v.X + this.m[1, 1] * v.Y + this.m[2, 1] * v.Z + this.m[3, 1];
			r.m[3, 2] = this.m[0, 2] * v.X + this.m[1, 2] * v.Y + this.m[2, 2] * v.Z + this.m[3, 2];
			r.m[3, 3] = this.m[0, 3] * v.X + this.m[1, 3] * v.Y + this.m[2, 3] * v.Z + this.m[3, 3];
		}

		/// <summary>
		/// Row 3 becomes (x,y,z,1)·this, so the offset is taken along this matrix's axes. With X
		/// row (0,1,0) and zero position, (2,0,0) moves the position to (0,2,0).
		/// </summary>
		public void Translate(float x, float y, float z, Matrix r)
		{
			r.m[0, 0] = this.m[0, 0];
			r.m[0, 1] = this.m[0, 1];
			r.m[0, 2] = this.m[0, 2];
			r.m[0, 3] = this.m[0, 3];
			r.m[1, 0] = this.m[1, 0];
			r.m[1, 1] = this.m[1, 1];
			r.m[1, 2] = this.m[1, 2];
			r.m[1, 3] = this.m[1, 3];
			r.m[2, 0] = this.m[2, 0];
			r.m[2, 1] = this.m[2, 1];
			r.m[2, 2] = this.m[2, 2];
			r.m[2, 3] = this.m[2, 3];
			r.m[3, 0] = this.m[0, 0] * x + this.m[1, 0] * y + this.m[2, 0] * z + this.m[3, 0];
			r.m[3, 1] = this.m[0, 1] * x + this.m[1, 1] * y + this.m[2, 1] * z + this.m[3, 1];
			r.m[3, 2] = this.m[0, 2] * x + this.m[1, 2] * y + this.m[2, 2] * z + this.m[3, 2];
			r.m[3, 3] = this.m[0, 3] * x + this.m[1, 3] * y + this.m[2, 3] * z + this.m[3, 3];
		}

		public Matrix Translate(float x, float y, float z)
		{
			Matrix r = Matrix.New();
			this.Translate(x, y, z, r);
			return r;
		}

		public Matrix Translate(Vector v)
		{
			Matrix r = Matrix.New();
			this.Translate(v, r);
			return r;
		}

		/// <summary>
		/// Transposes the 3x3 block and sets the position to minus the old position times that
		/// transpose, which is the exact inverse only when the block is orthonormal and has no
		/// scale. Identity axes at (2,3,0) give position (-2,-3,0). r must not be this, because the
		/// transpose overwrites entries before they are read.
		/// </summary>
		public void Invert(Matrix r)
		{
			for (int x = 0; x < 3; x++)
				for (int y = 0; y < 3; y++)
					r.m[y, x] = this.m[x, y];
			r.m[3, 0] = -this.m[3, 0] * r.m[0, 0] - this.m[3, 1] * r.m[1, 0] - this.m[3, 2] * r.m[2, 0];
			r.m[3, 1] = -this.m[3, 0] * r.m[0, 1] - this.m[3, 1] * r.m[1, 1] - this.m[3, 2] * r.m[2, 1];
			r.m[3, 2] = -this.m[3, 0] * r.m[0, 2] - this.m[3, 1] * r.m[1, 2] - this.m[3, 2] * r.m[2, 2];
			r.m[0, 3] = 0.0f;
			r.m[1, 3] = 0.0f;
			r.m[2, 3] = 0.0f;
			r.m[3, 3] = 1.0f;
		}

		public Matrix Invert()
		{
			Matrix r = Matrix.New();
			this.Invert(r);
			return r;
		}

		/// <summary>
		/// The Z axis points from the target to the eye. X and Y come from Vector products with up
		/// and with Z, and Build normalises them.
		/// </summary>
		public void LookAt(Vector eye, Vector center, Vector up)
		{
			center = eye - center;
			Vector r = center * up;
			up = r * center;
			Build(r, up, center, eye);
		}

		public void Build(Vector x, Vector y, Vector z, Vector pos)
		{
			x = x.Normalize();
			y = y.Normalize();
			z = z.Normalize();
			this.Identity();
			this.m[0, 0] = x[0];
			this.m[0, 1] = x[1];
			this.m[0, 2] = x[2];
			this.m[1, 0] = y[0];
			this.m[1, 1] = y[1];
			this.m[1, 2] = y[2];
			this.m[2, 0] = z[0];
			this.m[2, 1] = z[1];
			this.m[2, 2] = z[2];
			this.m[3, 0] = pos[0];
			this.m[3, 1] = pos[1];
			this.m[3, 2] = pos[2];
		}

		/// <summary>
		/// The positive-trace branch derives W first. For the identity, a trace of 3 gives scale 2,
		/// W = 1, and zero X, Y and Z.
		/// </summary>
		public Quaternion ToQuaternion()
		{
			float trace, scale;
			Quaternion r = new Quaternion();
			trace = m[0, 0] + m[1, 1] + m[2, 2];
			if (trace > 0.0f)
			{
				scale = (float)Math.Sqrt(trace + 1);
				r.W = 0.5f * scale;
				scale = 0.5f / scale;
				r.X = (m[1, 2] - m[2, 1]) * scale;
				r.Y = (m[2, 0] - m[0, 2]) * scale;
				r.Z = (m[0, 1] - m[1, 0]) * scale;
			}
			else
			{
				// Starting from the largest diagonal entry keeps the square-root argument positive
				// and scale away from zero. j and k follow i cyclically.
				int[] nxt = { 1, 2, 0 };
				int i = 0;
				int j, k;
				if (m[1, 1] > m[0, 0]) i = 1;
				if (m[2, 2] > m[i, i]) i = 2;
				j = nxt[i];
				k = nxt[j];
				scale = (float)Math.Sqrt(m[i, i] - m[j, j] - m[k, k] + 1);
				r[i] = 0.5f * scale;
				scale = 0.5f / scale;
				r.W = (m[j, k] - m[k, j]) * scale;
				r[j] = (m[i, j] + m[j, i]) * scale;
				r[k] = (m[i, k] + m[k, i]) * scale;
			}
			return r;
		}

		/// <summary>
		/// Each output line prints one column of m, so the position appears as the last column.
		/// </summary>
		public override string ToString()
		{
			string s = "";
			for (int i = 0; i < 4; i++)
				s += "|" + m[0, i] + ", " + m[1, i] + ", " + m[2, i] + ", " + m[3, i] + "|\n";
			return s;
		}
	}
}
