/*
 * Loads the Teevee mesh together with its camera. Each frame it sets the mesh material's alpha
 * from the time, spins the mesh about Z by -2t, and renders the children between Begin and End.
 */
namespace TestDemo {

    using System;
    using Meltevio.Math3d;
    using Meltevio.Space;

    public class SceneTryIt2 : Scene {
	protected Camera m_oCamera01;
	protected Mesh m_oTeevee;
	protected Matrix m_oIdentity;
	
	public SceneTryIt2() {
	    m_oIdentity = new Matrix();
	    m_oTeevee = Teevee.Load(this, out m_oCamera01);
	}

	public override void Render(float t) {
	    float alpha;
	    
	    Begin();

	    // Alpha is 0 at t = 52.5 and rises by 0.1 per second, reaching 1 at t = 62.5. It is not
	    // clamped, so it is negative before 52.5 and above 1 after 62.5.
	    alpha = (t-52.5f)*0.1f;
	    
	    m_oTeevee.Material.Alpha = alpha;
	    m_oIdentity.Rotate(Matrix.Axis.Z,-t*2,m_oTeevee.Matrix);
	    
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
