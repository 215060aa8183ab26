using System;
using Meltevio.Math3d;
using Xunit;

namespace Meltevio.Tests
{
	public class MathTests
	{
		private static void Near(float fExpected, float fActual)
		{
			Assert.InRange(fActual, fExpected - 1e-4f, fExpected + 1e-4f);
		}

		private static Track NewTrack(string strType)
		{
			return (Track)Activator.CreateInstance(typeof(Track).Assembly.GetType("Meltevio.Math3d." + strType), true);
		}

		[Fact]
		public void KeyTracksBlendStepAndLoop()
		{
			// Keys one and two seconds apart on a line: the curve through them stays on it.
			Track oFloat = NewTrack("FloatTrack");
			oFloat.Add(0, 0f); oFloat.Add(1, 1f); oFloat.Add(3, 3f); oFloat.Add(4, 4f);
			oFloat.Init();
			Near(2, (float)oFloat.Interpolate(2));

			// A step track holds each key's value until the next key, and the last one past the end.
			Track oInt = NewTrack("IntTrack");
			oInt.Add(0, 5); oInt.Add(1, 6); oInt.Add(2, 7);
			oInt.Init();
			Assert.Equal(6, oInt.Interpolate(1.5f));
			Assert.Equal(7, oInt.Interpolate(3));

			// Looped, the last key holds until the loop's end, then the first key's value again.
			oInt = NewTrack("IntTrack");
			oInt.Add(0, 5); oInt.Add(1, 6); oInt.Add(4);
			oInt.Init();
			Assert.Equal(6, oInt.Interpolate(2.5f));
			Assert.Equal(5, oInt.Interpolate(4.5f));
		}

		[Fact]
		public void RotateTurnsAxesCounterClockwise()
		{
			Vector v = Matrix.New().Rotate(Matrix.Axis.Z, (float)Math.PI / 2) * new Vector(1, 0, 0);
			Near(0, v.X); Near(1, v.Y); Near(0, v.Z);
			v = Matrix.New().Rotate(Matrix.Axis.X, (float)Math.PI / 2) * new Vector(0, 1, 0);
			Near(0, v.Y); Near(1, v.Z);
			v = Matrix.New().Rotate(Matrix.Axis.Y, (float)Math.PI / 2) * new Vector(0, 0, 1);
			Near(1, v.X); Near(0, v.Z);
		}

		[Fact]
		public void TranslateMovesPointsButNotDirections()
		{
			Matrix m = Matrix.New().Rotate(Matrix.Axis.Z, (float)Math.PI / 2).Translate(2, 0, 0);
			// The offset is taken along the rotated X axis, which now points along world Y.
			Vector p = m * new Vector(0, 0, 0);
			Near(0, p.X); Near(2, p.Y); Near(1, p.W);
			Vector d = m * new Vector(1, 0, 0, 0);
			Near(0, d.X); Near(1, d.Y); Near(0, d.W);
		}

		[Fact]
		public void InvertUndoesARigidTransform()
		{
			Matrix m = Matrix.New().Rotate(Matrix.Axis.X, 0.7f).Rotate(Matrix.Axis.Z, 1.3f).Translate(3, -2, 5);
			Vector p = new Vector(1.5f, -4, 2);
			Vector q = m.Invert() * (m * p);
			Near(p.X, q.X); Near(p.Y, q.Y); Near(p.Z, q.Z);
			Matrix i = m * m.Invert();
			for (int x = 0; x < 4; x++)
				for (int y = 0; y < 4; y++)
					Near(x == y ? 1 : 0, i[x, y]);
		}

		[Fact]
		public void LookAtBuildsARightHandedViewOfTheCentre()
		{
			Matrix m = new Matrix();
			m.LookAt(new Vector(0, 0, 10), new Vector(0, 0, 0), new Vector(0, 1, 0, 0));
			Matrix view = m.Invert();
			// The centre lies straight ahead down -Z, world +X to the right and +Y up.
			Vector c = view * new Vector(0, 0, 0);
			Near(0, c.X); Near(0, c.Y); Near(-10, c.Z);
			Vector r = view * new Vector(1, 1, 0);
			Near(1, r.X); Near(1, r.Y);
			Vector x = new Vector(0, 0, 1, 0) * new Vector(0, 1, 0, 0);
			Near(1, x.X); Near(0, x.W);
		}

		[Fact]
		public void ToQuaternionCoversBothBranches()
		{
			Quaternion q = Matrix.New().Rotate(Matrix.Axis.Z, 1.0f).ToQuaternion();
			Near(0, q.X); Near(0, q.Y);
			Near(Math.Abs((float)Math.Sin(0.5)), Math.Abs(q.Z));
			Near((float)Math.Cos(0.5), q.W);
			// A half turn has trace -1, so the largest diagonal element picks the axis.
			q = Matrix.New().Rotate(Matrix.Axis.Y, (float)Math.PI).ToQuaternion();
			Near(0, q.X); Near(1, Math.Abs(q.Y)); Near(0, q.Z); Near(0, q.W);
		}

		[Fact]
		public void VectorArithmeticKeepsPointsAndDirectionsApart()
		{
			Vector d = new Vector(4, 2, 6) - new Vector(1, 1, 1);
			Near(0, d.W);
			Vector mid = new Vector(1, 1, 1) + d / 2;
			Near(2.5f, mid.X); Near(1.5f, mid.Y); Near(3.5f, mid.Z); Near(1, mid.W);
			Vector n = (-d * 2).Normalize();
			Near(1, n.X * n.X + n.Y * n.Y + n.Z * n.Z);
			Assert.True(n.X < 0);
		}
	}
}
