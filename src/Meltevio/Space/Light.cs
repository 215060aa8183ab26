/*
 * A primitive that acts as a scene light. While enabled, it stays in the scene's light list. Use
 * combines its matrix with every ancestor's matrix and sends its origin and color to a numbered
 * light slot. Render draws a pyramid marker in the light's color.
 */
namespace Meltevio.Space
{
    using Meltevio.Math3d;

    //	attention: light direction will change when change light Matrix
    //	suggestion: add light to scene at the beginning
    public class Light : Primitive
    {
        protected Color m_oColor;
        protected bool m_bEnabled;

        //	vector used in use() mehtod
        protected Math3d.Vector oZero;

        public Light(Scene oScene) : base(oScene)
        {
            this.oZero = new Math3d.Vector(0, 0, 0);
            // The field starts false, so this line adds the new light to the scene's Lights list.
            this.Enabled = true;
        }

        public Color Color
        {
            get { return m_oColor; }
            set { m_oColor = value; }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public virtual bool Enabled
        {
            get { return m_bEnabled; }
            set
            {
                // Returning early on an unchanged value keeps the light from being added to or
                // removed from the list twice.
                if (m_bEnabled == value) return;

                if( !value )
                { m_oScene.Lights.Remove(this); }
                else
                { m_oScene.Lights.Add(this); }
                
                m_bEnabled = value;
            }
        }

        /// <summary>
        /// Walks up through the parents, multiplying each parent's matrix on the left. With no
        /// parent, the light's own matrix is used as it is.
        /// </summary>
        public void Use(int nIndex)
        {
            //	calculate all models' transform
            Primitive oPrimitive = this.Parent;
            Matrix oMatrix = this.Matrix;
            while (oPrimitive != null)
            {
                //  mat = a * mat
                oPrimitive.Matrix.Mult(oMatrix, this.m_oModelMatrix);
                //  mat *= a
                oMatrix = m_oModelMatrix;

                oPrimitive = oPrimitive.Parent;
            }

            //	load modelview matrix
            Base.PushMatrix();
            // The composed matrix goes on top of whatever matrix is current. Placing the light at
            // the origin of that frame puts it at the primitive's position, and the pop restores
            // the caller's matrix.
            Base.MultMatrix( oMatrix );

            //	load light settings
            Base.Light(nIndex, Base.LightParameter.POSITION, this.oZero);
            // The same color is used for the ambient, diffuse and specular terms.
            Base.Light(nIndex, Base.LightParameter.AMBIENT, this.Color);
            Base.Light(nIndex, Base.LightParameter.DIFFUSE, this.Color);
            Base.Light(nIndex, Base.LightParameter.SPECULAR, this.Color);

            Base.PopMatrix();
        }

        public override void Render()
        {
            // Lighting is turned off so the marker shows the plain light color, and it stays off
            // after this returns.
            Base.Lighting = false;
            Base.Color( m_oColor.R, m_oColor.G, m_oColor.B );
            Base.Begin( Base.BeginMode.LINES );
			
			Base.Vertex(  4,  -3, -10 );
			Base.Vertex(  4,   3, -10 );
			
			Base.Vertex(  4,   3, -10 );
			Base.Vertex( -4,   3, -10 );
			
			Base.Vertex( -4,   3, -10 );
			Base.Vertex( -4,  -3, -10 );
			
			Base.Vertex( -4,  -3, -10 );
			Base.Vertex(  4,  -3, -10 );
			
			Base.Vertex(  4,  -3, -10 );
			Base.Vertex(  0,   0,   0 );
			
			Base.Vertex(  4,   3, -10 );
			Base.Vertex(  0,   0,   0 );
			
			Base.Vertex( -4,   3, -10 );
			Base.Vertex(  0,   0,   0 );
			
			Base.Vertex( -4,  -3, -10 );
			Base.Vertex(  0,   0,   0 );
			
			Base.End();
        }
    }
}
