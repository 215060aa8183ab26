/*
 * Loads a Teevee mesh together with a camera, then on each frame sets the mesh's matrix to a
 * rotation of -t about Z.
 */
using System;
using Meltevio.Math3d;
using Meltevio.Space;

namespace TestDemo
{
	public class SceneTeevee : Scene
	{
		class DivnejKruh : Track
		{
			private Vector pos;
			public DivnejKruh(Vector oPos)
			{
				pos = oPos;
			}
			
			private Matrix m0 = new Matrix();
			private Matrix m1 = new Matrix();
			
			public override object Interpolate(float t, object p)
			{
				float new_t = t * 89;
				
				m0.Identity();
				m0.Position = pos;
				m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(new_t / 64)/2, m1);
				m1.Rotate(Matrix.Axis.Z, new_t / 57, m0);
				
				return m0;
			}
		}

		protected Camera m_oCamera01;
		protected Mesh m_oTeevee;
		protected Matrix m_oIdentity;
		
		public SceneTeevee()
		{
			m_oIdentity = new Matrix();
			// Load returns the mesh and writes the camera into m_oCamera01 through the out
			// parameter.
			m_oTeevee = Teevee.Load(this, out m_oCamera01);
		}

		public override void Render(float t)
		{
  Begin();

  // The rotation is rebuilt from the identity source every frame, so the angle stays absolute at
  // -t instead of adding up across frames.
  m_oIdentity.Rotate(Matrix.Axis.Z, -t, m_oTeevee.Matrix);

  Children.Render();

  End();
		}
	}
}
