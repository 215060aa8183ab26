/*
 * Loads the Teevee mesh together with its camera and, each frame, rotates the mesh about Z by 2t
 * before rendering the children between Begin and End. The private DivnejKruh track places a
 * matrix at a given position, tilts it about Y by up to 0.5 and spins it about Z at t*10/17.
 */
namespace TestDemo {

    using System;
    using Meltevio.Math3d;
    using Meltevio.Space;

    public class SceneWire : Scene {
	protected Camera m_oCamera01;
	protected Mesh m_oTeevee;
	protected Matrix m_oIdentity;
	
	public SceneWire() {
	    m_oIdentity = new Matrix();
	    m_oTeevee = Teevee.Load(this, out m_oCamera01);
	}

	public override void Render(float t) {
	    Begin();


	    m_oIdentity.Rotate(Matrix.Axis.Z,t*2,m_oTeevee.Matrix);
	    
	    Children.Render();
	    End();
	}
        private class DivnejKruh : Track {
    	    Vector pos;
    	    Matrix m0 = new Matrix();
    	    Matrix m1 = new Matrix();
	    public DivnejKruh(Vector oPos) {
	        pos=oPos;
            }
            public override object Interpolate(float t, Object p) {
                float T = t*10f;
		m0.Identity();
		m0.Position = pos;
		m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(T/64)/2,m1);
		m1.Rotate(Matrix.Axis.Z, T/17,m0);
		return m0;
	    }
	}
    }
}
