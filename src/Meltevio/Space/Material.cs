/*
 * Holds the surface colors, alpha, shininess and shading mode for a scene. The constructor
 * registers the material in the scene's material list, and Dispose removes it. Use sends either
 * lit material state or a plain unlit color to the renderer, depending on Shading.
 */
namespace Meltevio.Space
{
    public class Material : Element
    {
        //	protected values
        //	use properties instead of these values
        //	to simply assignment

        protected Color m_oAmbient;
        protected Color m_oDiffuse;
        protected Color m_oSpecular;

        protected float m_fAlpha;

        public enum ShadingType
        {
            None = 0,
            Flat,
            Lambert,
            Gouraud,
            Phong,
        }

        public float Shininess;

        public ShadingType Shading;

        public bool Wireframe;

        public Color WireframeColor;

        public bool ShowAllLines;

        public Material(Scene oScene) : base(oScene)
        { oScene.Materials.Add(this); }

        public Color Ambient
        {
            set
            {
                // Copies only R, G and B, so the alpha set through Alpha is kept.
                m_oAmbient.R = value.R;
                m_oAmbient.G = value.G;
                m_oAmbient.B = value.B;
            }
            get { return m_oAmbient; }
        }
        public Color Diffuse
        {
            get { return m_oDiffuse; }
            set
            {
                m_oDiffuse.R = value.R;
                m_oDiffuse.G = value.G;
                m_oDiffuse.B = value.B;
            }
        }
        public Color Specular
        {
            get { return m_oSpecular; }
            set
            {
                m_oSpecular.R = value.R;
                m_oSpecular.G = value.G;
                m_oSpecular.B = value.B;
            }
        }
        public float Alpha
        {
            get { return m_fAlpha; }
            set
            {
                // Alpha is written into all three colors, so it applies whether the material is
                // drawn lit or unlit.
                m_fAlpha = value;
                m_oAmbient.A = value;
                m_oDiffuse.A = value;
                m_oSpecular.A = value;
            }
        }

        public virtual void Dispose()
        {
            this.Scene.Materials.Remove(this);
        }

        public void Use()
        {
            // With None, the ambient color is used as a flat, unlit draw color.
            if (Shading != ShadingType.None)
            {
                Base.MaterialAmbient   = m_oAmbient;
                Base.MaterialDiffuse   = m_oDiffuse;
                Base.MaterialSpecular  = m_oSpecular;
                Base.MaterialShininess = Shininess;

                // Only Flat turns smooth shading off; Lambert, Gouraud and Phong all set the same
                // state here.
                Base.SmoothShading = (Shading != ShadingType.Flat);
                Base.Lighting = true;
            }
            else
            {
                Base.Color( m_oAmbient.R, m_oAmbient.G, m_oAmbient.B, m_oAmbient.A );
                Base.Lighting = false;
            }
        }
    }
}
