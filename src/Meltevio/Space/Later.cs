/*
 * Queues primitives for a second drawing pass. Add stores a primitive together with a copy of the
 * current matrix in its model matrix. Render later loads that matrix again before calling
 * RenderLater, so deferred drawing keeps its placement. Clear empties the queue.
 */
namespace Meltevio.Space
{
    public class Later
    {
        /// <summary>
        /// Capacity is fixed at 1024 entries between Clear calls.
        /// </summary>
        private Primitive[] m_oList = new Primitive[1024];
        private int         m_nIndex = 0;

        public void Add(Primitive oPrimitive)
        {
            this.m_oList[this.m_nIndex++] = oPrimitive;
            Base.GetMatrix(oPrimitive.m_oModelMatrix);
        }

        //	clear all primitives that require rendred later
        internal void Clear()
        {
            m_nIndex = 0;
        }

        //	load primitives to render
        internal void Render()
        {
            for(int i=0; i<m_nIndex; i++)
            {
                Base.LoadMatrix(this.m_oList[i].m_oModelMatrix);
                this.m_oList[i].RenderLater();
            }
        }
    }
}
