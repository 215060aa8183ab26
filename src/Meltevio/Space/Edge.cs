/*
 * FaceList and LineList store triangles and lines by vertex index. Alongside them they keep a
 * table that counts how many shapes use each undirected edge. Every add, remove or indexed set
 * updates both the list and the counts and marks the cached arrays as stale. ToArray and
 * ToEdgeArray then rebuild those arrays on the next call.
 */
using System;
using System.Collections;

namespace Meltevio.Space
{
    public class FaceList
    {
        /// <summary>
        /// The list can hold null slots left by the indexer's setter.
        /// </summary>
        internal ArrayList m_oFace;
        /// <summary>
        /// Maps a packed edge key to the number of faces that use that edge. An edge shared by two
        /// triangles counts 2, so removing one triangle keeps it.
        /// </summary>
        internal Hashtable m_oEdge;
        /// <summary>
        /// Each cached array has its own flag, so ToArray and ToEdgeArray rebuild independently.
        /// </summary>
        private bool m_bModified = true;
        private bool m_bEdgeModified = true;
        private InternalFace[] m_oArray = null;
        private InternalEdge[] m_oEdgeArray = null;
        
        public InternalEdge[] ToEdgeArray()
        {
            if (this.m_bEdgeModified)
            {
                this.m_bEdgeModified = false;
                this.m_oEdgeArray = new InternalEdge[this.m_oEdge.Count];

                int i=0;
                // The array follows Hashtable key order, not the order in which faces were added,
                // and lists each distinct edge once.
                foreach( int edge in this.m_oEdge.Keys )
                {
                    // Unpacks the key: 131077 = (2<<16)|5 gives A = 2 and B = 5.
                    m_oEdgeArray[i].A = edge >> 16;
                    m_oEdgeArray[i].B = edge & 0x0000FFFF;
                    i++;
                }
            }
            return this.m_oEdgeArray;
        }
        
        public InternalFace[] ToArray()
        {
            if (this.m_bModified)
            {
                this.m_bModified = false;
                this.m_oArray = new InternalFace[this.m_oFace.Count];
                for (int i = 0; i < this.m_oArray.Length; i++)
                {
                    this.m_oArray[i].A = ((Face)this.m_oFace[i]).A;
                    this.m_oArray[i].B = ((Face)this.m_oFace[i]).B;
                    this.m_oArray[i].C = ((Face)this.m_oFace[i]).C;
                }
            }
            return this.m_oArray;
        }

        internal FaceList()
        {
            m_oFace = new ArrayList();
            m_oEdge = new Hashtable();
        }

        public int Count
        { get { return m_oFace.Count; } }

        public Face this[int i]
        {
            get
            {
                // An index at or past Count throws from ArrayList before this check is reached.
                if (this.m_oFace[i] == null)
                {
                    throw new Exception("Face " + i + " was not set.");
                }
                else
                {
                    return (Face)m_oFace[i];
                }
            }
            set
            {
                this.m_bModified = this.m_bEdgeModified = true;

                // Pads with nulls up to i, so setting index 5 on an empty list makes Count 6, with
                // slots 0 to 4 null.
                while (i >= this.m_oFace.Count)
                {
                    this.m_oFace.Add(null);
                }

                // The old face's edges are released before the new ones are counted, which keeps
                // the counts balanced when a slot is overwritten.
                if (this.m_oFace[i] != null)
                {
                    this.DelEdge(this[i].A, this[i].B);
                    this.DelEdge(this[i].B, this[i].C);
                    this.DelEdge(this[i].C, this[i].A);
                }
                this.m_oFace[i] = value;
                this.AddEdge(value.A, value.B);
                this.AddEdge(value.B, value.C);
                this.AddEdge(value.C, value.A);
            }
        }

        public void Add(Face oFace)
        {
            this.m_bModified = this.m_bEdgeModified = true;
            m_oFace.Add(oFace);
            this.AddEdge(oFace.A, oFace.B);
            this.AddEdge(oFace.B, oFace.C);
            this.AddEdge(oFace.C, oFace.A);
        }

        public void Remove(Face oFace)
        {
            this.m_bModified = this.m_bEdgeModified = true;
            m_oFace.Remove(oFace);
            this.DelEdge(oFace.A, oFace.B);
            this.DelEdge(oFace.B, oFace.C);
            this.DelEdge(oFace.C, oFace.A);
        }

        public void RemoveAt( int i )
        {
            this.m_bModified = this.m_bEdgeModified = true;
            Face oFace = (Face)m_oFace[i];
            m_oFace.RemoveAt(i);
            this.DelEdge(oFace.A, oFace.B);
            this.DelEdge(oFace.B, oFace.C);
            this.DelEdge(oFace.C, oFace.A);
        }

        //	private methods ...
        private void AddEdge(int a, int b)
        {
            a = this.GetEdgeKey(a, b);
            if (m_oEdge[a] == null)
            {
                this.m_oEdge.Add(a, 1);
            }
            else
            {
                this.m_oEdge[a] = (int)this.m_oEdge[a] + 1;
            }
        }

        private void DelEdge(int a, int b)
        {
            a = this.GetEdgeKey(a, b);
            // Unboxing a missing key throws, so an edge that was never counted cannot be deleted.
            int n = (int)m_oEdge[a] - 1;
            if (n <= 0)
            {
                // The key is dropped only when no shape uses the edge any longer.
                this.m_oEdge.Remove(a);
            }
            else
            {
                this.m_oEdge[a] = n;
            }
        }

        /// <summary>
        /// Puts the smaller index in the high 16 bits, so (5,2) and (2,5) both give (2&lt;&lt;16)|5
        /// = 131077. Unpacking relies on both indices fitting in 16 bits.
        /// </summary>
        internal int GetEdgeKey(int a, int b)
        {
            // A repeated vertex such as (3,3) throws, so a face with a repeated vertex cannot be
            // added.
            if (a == b) throw new Exception("Invalid edge.");
            if (a < b)
            {
                return (a << 16) | b;
            }
            else
            {
                return (b << 16) | a;
            }
        }
    }

    /// <summary>
    /// Uses the same counted-edge scheme, with one edge per line.
    /// </summary>
    public class LineList
    {
        internal ArrayList m_oLine;
        internal Hashtable m_oEdge;
        private bool m_bModified = true;
        private InternalEdge[] m_oArray = null;

        public InternalEdge[] ToArray()
        {
            if (this.m_bModified)
            {
                this.m_bModified = false;
                this.m_oArray = new InternalEdge[this.m_oEdge.Count];

                int i = 0;
                // Returns distinct edges, so a line added twice appears only once in the array.
                foreach (int edge in this.m_oEdge.Keys)
                {
                    m_oArray[i].A = edge >> 16;
                    m_oArray[i].B = edge & 0x0000FFFF;
                    i++;
                }
            }
            return this.m_oArray;
        }

        internal LineList()
        {
            m_oLine = new ArrayList();
            m_oEdge = new Hashtable();
        }

        public int Count
        { get { return m_oLine.Count; } }

        public Edge this[int i]
        {
            get
            {
                if (i < m_oLine.Count && this.m_oLine[i] != null) 
                    return (Edge)m_oLine[i];
                else
                {
                    throw new Exception("Line " + i + " was not set.");
                }
            }
            set
            {
                this.m_bModified = true;

                while (i >= this.m_oLine.Count)
                {
                    this.m_oLine.Add(null);
                }

                // Releases the old line's edge before the new one is counted.
                if (this.m_oLine[i] != null)
                {
                    this.DelEdge(this[i].A, this[i].B);
                }
                this.m_oLine[i] = value;
                this.AddEdge(value.A, value.B);
            }
        }

        public void Add(Edge oEdge)
        {
            this.m_bModified = true;
            m_oLine.Add(oEdge);
            this.AddEdge(oEdge.A, oEdge.B);
        }

        public void Remove(Edge oEdge)
        {
            this.m_bModified = true;
            m_oLine.Remove(oEdge);
            this.DelEdge(oEdge.A, oEdge.B);
        }

        public void RemoveAt(int i)
        {
            this.m_bModified = true;
            Edge oEdge = (Edge)m_oLine[i];
            m_oLine.RemoveAt(i);
            this.DelEdge(oEdge.A, oEdge.B);
        }

        //	private methods ...
        private void AddEdge(int a, int b)
        {
            a = this.GetEdgeKey(a, b);
            if (this.m_oEdge[a] == null)
            {
                this.m_oEdge.Add(a, 1);
            }
            else
            {
                this.m_oEdge[a] = (int)this.m_oEdge[a] + 1;
            }
        }

        private void DelEdge(int a, int b)
        {
            a = this.GetEdgeKey(a, b);
            int n = (int)m_oEdge[a] - 1;
            if (n <= 0)
            {
                this.m_oEdge.Remove(a);
            }
            else
            {
                this.m_oEdge[a] = n;
            }
        }

        internal int GetEdgeKey(int a, int b)
        {
            if (a == b) throw new Exception("Invalid edge.");
            if (a < b)
            {
                return (a << 16) | b;
            }
            else
            {
                return (b << 16) | a;
            }
        }
    }
}

namespace Meltevio.Space
{
	/// <summary>
	/// A line between two vertex indices.
	/// </summary>
	public class Edge
	{
		public int A;
		public int B;

		public Edge(int a, int b)
		{
			A = a; B = b;
		}
	}
}
