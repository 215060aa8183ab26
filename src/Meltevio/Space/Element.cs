using System;

namespace Meltevio.Space
{
    /// <summary>
    /// Base for anything that belongs to a scene and can be looked up by name; the scene is fixed
    /// at construction and has no setter.
    /// </summary>
    public class Element
    {
        //	the scene which contains this element
        protected Scene m_oScene = null;

        //	name of the element
        protected String m_strName = null;

        public Element( Scene oScene ){ this.m_oScene = oScene; }

        public virtual String Name
        {
            get { return this.m_strName; }
            set { this.m_strName = value; }
        }

        public Scene Scene
        {
            get { return this.m_oScene; }
        }
    }
}
