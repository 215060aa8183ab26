/*
 * Holds the child primitives of a scene or primitive and draws them as a tree. Each child's matrix
 * is multiplied onto the current one between a push and a pop, so transforms build up from parent
 * to child but never carry over to the next sibling. The float overload first replaces each
 * animated child's matrix from its Track at time t.
 */
using System;
using System.Collections;

namespace Meltevio.Space
{
    using Meltevio.Math3d;

    public class Children
    {
        private ArrayList m_oList = new ArrayList();
		
		internal void Add( Primitive oPrimitive )
		{ this.m_oList.Add(oPrimitive); }
		
		internal void Remove( Primitive oPrimitive )
		{ this.m_oList.Remove(oPrimitive); }
			
		public int Count
		{ get{ return this.m_oList.Count; } }
		
		public Primitive this[int i]
		{ get{ return (Primitive)m_oList[i]; } }
		
		public Primitive this[string strName]
		{
			get
			{
				// The lookup ignores case and returns the first match. Appending "" turns a null
				// Name into an empty string, so ToLower never sees null.
				strName = strName.ToLower();
				for( int i = 0; i < this.m_oList.Count; i++ )
				{
					if( (((Primitive)this.m_oList[i]).Name+"").ToLower() == strName )
					{
						return (Primitive)this.m_oList[i];
					}
				}
				return null;
			}
		}
		
        public void Render()
        {
            for (int i = 0; i < m_oList.Count; i++)
            {
                Base.PushMatrix();
				
				Primitive p = (Primitive)m_oList[i];
				
                Base.MultMatrix(p.Matrix);
                // Visibility only skips this primitive's own drawing; its children are still drawn
                // under its matrix.
                if (p.m_bVisible){ p.Render(); }
                p.Children.Render();
				
                Base.PopMatrix();
            }
        }

        //	overload, used for render with track only
        public void Render(float t)
        {
            for (int i = 0; i < m_oList.Count; i++)
            {
                Base.PushMatrix();

                Primitive p = (Primitive)m_oList[i];
                // Only primitives with a Track are moved; the rest keep their current matrix.
                if (p.Track != null)
                {
                    p.Matrix = (Matrix)p.Track.Interpolate(t, p.TrackParam);
                }
                Base.MultMatrix(p.Matrix);
                if (p.m_bVisible) { p.Render(); }
                p.Children.Render(t);

                Base.PopMatrix();
            }
        }
    }
}
