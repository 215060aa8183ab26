/*
 * Holds a triangle mesh as an array of four-component vertices plus face and line index lists, and
 * draws it through the Base rendering calls. Render draws an optional wireframe pass, then skips
 * nearly transparent meshes, queues translucent ones on the scene's Later list for RenderLater,
 * and draws opaque ones either flat or through RenderShading with per-face normals. The editing
 * methods rewrite the vertex data in place. Multiply also rebuilds the faces and clears HasNormals
 * so that normals are recomputed on the next shaded draw.
 */
namespace Meltevio.Space {
	
	using System;
	using Meltevio.Math3d;
	
	public class Mesh : Primitive {
		internal Vector[] m_oVector;
		
		public Material m_oMaterial;
		/// <summary>
		/// The scene's first material stands for "no material". Setting null stores it, and reading
		/// it back yields null, so m_oMaterial itself is not left null, which Render relies on.
		/// </summary>
		public virtual Material Material {
			set {
				if (value == null) {
					this.m_oMaterial = m_oScene.Materials[0];
				}
				else {
					this.m_oMaterial = value;
				}
			}
			get {
				if (this.m_oMaterial == m_oScene.Materials[0]) {
					return null;
				}
				else {
					return this.m_oMaterial;
				}
			}
		}
		
		
		public Vector[] Vector {
			get {
				return this.m_oVector;
			}
		}
		
		internal void CreateVertices(int n) {
			this.m_oVector=new Vector[n];
		}
		
		
		
		
		public FaceList Face=new FaceList();
		public LineList Line=new LineList();
		
		/// <summary>
		/// Scratch matrices reused by the wireframe pass so that each frame builds its matrix chain
		/// without allocating.
		/// </summary>
		private Matrix oMatrix00=new Matrix();
		private Matrix oMatrix01=new Matrix();
		private Matrix oMatrix02=new Matrix();
		
		protected bool HasNormals=false;
	
		internal Mesh(Scene oScene)
			: base(oScene) {
			this.Visible=true;
			m_oVector=null;
			this.Material=null;
		}
		
		public Mesh(Scene oScene, int nVertices)
			: base(oScene) {
			this.Visible=true;
			CreateVertices(nVertices);
			this.Material=null;
		}
		
		public Mesh(Mesh oMesh)
			: base(oMesh.m_oScene) {
			this.Visible=oMesh.Visible;
			this.Matrix=oMesh.Matrix;
			// The array is a reference, so the copy shares vertex storage, and the face and line
			// lists, with the source; Scale on either mesh moves both.
			m_oVector=oMesh.m_oVector;
			this.Face=oMesh.Face;
			this.Line=oMesh.Line;
			this.Parent=oMesh.Parent;
			// Passing the getter's result through the setter round-trips the default material:
			// null comes out and is mapped back to Materials[0].
			this.Material=oMesh.Material;
		}
	
		public void Scale(float x, float y, float z) {
			int i;
			for (i=0; i<m_oVector.Length; i++) {
				m_oVector[i].X=m_oVector[i].X*x;
				m_oVector[i].Y=m_oVector[i].Y*y;
				m_oVector[i].Z=m_oVector[i].Z*z;
			}
		}		
	
			
		public void HardTransform(Matrix m) {
			int i;
			for (i=0; i<m_oVector.Length; i++) {
				m_oVector[i]=m*m_oVector[i];
			}
		}
		
		public override void Render() {
			// The wireframe pass runs before the alpha checks, so a fully transparent mesh can
			// still show its lines.
			if (this.m_oMaterial.Wireframe) {
				Base.PushMatrix();
				Matrix oCameraMatrix=this.m_oScene.Camera.Matrix;
				// Combines an identity matrix holding -0.5 at [3,2] with the camera matrix and the
				// current matrix, then loads the result for the lines; Push/PopMatrix restore the
				// previous matrix afterwards.
				oMatrix00.Identity();
				oMatrix00.m[3,2]=-0.5f;
				oCameraMatrix.Mult(oMatrix00, oMatrix01);
				oMatrix01.Invert(oMatrix00);
				oMatrix00.Mult(oCameraMatrix, oMatrix01);
				Base.GetMatrix(oMatrix02);
				oMatrix01.Mult(oMatrix02, oMatrix00);
				Base.LoadMatrix(oMatrix00);

				Base.Color(
					this.m_oMaterial.WireframeColor.R, 
					this.m_oMaterial.WireframeColor.G, 
					this.m_oMaterial.WireframeColor.B
				);
				if (this.m_oMaterial.ShowAllLines) {
					Base.DrawLines(this.Vector, this.Face.ToEdgeArray());
				}
				else {
					Base.DrawLines(this.Vector, this.Line.ToArray());
				}
				Base.PopMatrix();
			}
			// Example: alpha 0.005 draws nothing more, 0.5 is queued to be drawn by RenderLater,
			// and 1.0 is drawn now.
			if (this.m_oMaterial.Alpha<0.01f) {
				return;
			}
			if (this.m_oMaterial.Alpha<0.99f) {
				this.m_oScene.Later.Add(this);
				return;
			}
			this.m_oMaterial.Use();

			if (this.m_oMaterial.Shading!=Material.ShadingType.None) {
				this.RenderShading();
				return;
			}
			Base.DrawTriangles(this.Vector, this.Face.ToArray());
		}

		public override void RenderLater() {
			this.m_oMaterial.Use();

			if (this.m_oMaterial.Shading!=Material.ShadingType.None) {
				this.RenderShading();
				return;
			}
			Base.DrawTriangles(this.Vector, this.Face.ToArray());
		}
		
		protected void CalcNormals() {
			this.HasNormals=true;
			Vector a, b, c;
			// Each normal comes from the edge vectors B-A and C-A, with W zeroed so that they act
			// as directions. Vector is a struct, so these edits change local copies, not the
			// mesh's vertices.
			for (int i=0; i<Face.m_oFace.Count; i++) {
				a=Vector[Face[i].A];
				b=Vector[Face[i].B];
				c=Vector[Face[i].C];
				b.X=b.X-a.X;
				b.Y=b.Y-a.Y;
				b.Z=b.Z-a.Z;
				b.W=0;
				c.X=c.X-a.X;
				c.Y=c.Y-a.Y;
				c.Z=c.Z-a.Z;
				c.W=0;
				a=c*b;
				Face[i].Normal=a;
			}
		}		

		
		unsafe protected void RenderShading() {
			// Normals are computed once, and again after Multiply. Other vertex changes do not
			// reset HasNormals.
			if (!this.HasNormals) {
				this.CalcNormals();
			}
			try {
				// Pinning the first element hands the whole array to VertexPointer as 4 floats
				// with a 16-byte stride, so each ArrayElement index selects one Vector. An empty
				// array throws here, and the catch leaves the mesh undrawn.
				fixed (Vector* oPointer=&Vector[0]) {
					Base.VertexPointer(4, Base.DataType.FLOAT, 0x10, oPointer);
					Base.Begin(Base.BeginMode.TRIANGLES);
					for (int i=0; i<Face.m_oFace.Count; i++) {
						Base.Normal(ref Face[i].Normal);
						Base.ArrayElement(Face[i].A);
						Base.ArrayElement(Face[i].B);
						Base.ArrayElement(Face[i].C);
					}
					Base.End();
				}
			}
			catch {}
		}

		public override void Dispose() {
			base.Dispose();
			this.m_oVector=null;
			this.Face=null;
		}
	
		/// <summary>
		/// Zeroing W keeps it out of Normalize, so each vertex moves to distance r from the origin
		/// along its own direction, with W then restored to 1.
		/// </summary>
		public void Round(float r) {
			Vector o;
			for (int i=0; i<this.Vector.Length; i++) {
				Vector[i].W=0f;
				o=Vector[i].Normalize()*r;
				o.W=1f;
				Vector[i]=o;
			}
		}
		
		
		
		
		
		
		public void Multiply() {
			// Edge keys are decoded as (a<<16)|b, so vertex indices must fit in 16 bits. Each edge
			// gets one midpoint appended after the existing vertices; for example, one triangle
			// with 3 vertices and 3 edges grows to 6 vertices, with midpoints at 3, 4 and 5.
			int nFaceVertexVectors=Vector.Length+Face.m_oEdge.Count;
			Vector[] oVector=new Vector[nFaceVertexVectors];
			Vector.CopyTo(oVector, 0);
			int nEdgeIndex=Vector.Length;
			System.Collections.Hashtable oEdgeIndex=new System.Collections.Hashtable();
			int a, b;
			foreach(int key in Face.m_oEdge.Keys) {
				oEdgeIndex.Add(key, nEdgeIndex);
				a=key>>16;
				b=key&0xffff;
				oVector[nEdgeIndex]=oVector[a]+(oVector[b]-oVector[a])/2f;
				nEdgeIndex++;
			}
			
			int i;
			Face oFace;
			int v, w, x, y, z;
			int nFaceCount=Face.Count;
			for (i=0; i<nFaceCount; i++) {
				oFace=Face[i];
				v=oFace.A;
				w=oFace.B;
				x=oFace.C;
				// GetEdgeKey must yield a key stored in m_oEdge for this edge, or the unboxing
				// cast throws.
				y=(int)oEdgeIndex[Face.GetEdgeKey(v, w)];
				z=(int)oEdgeIndex[Face.GetEdgeKey(w, x)];
				int u=(int)oEdgeIndex[Face.GetEdgeKey(x, v)];
				// The triangle A,B,C splits into three corner triangles and a middle one built
				// from the midpoints y (A-B), z (B-C) and u (C-A).
				Face.Add(new Face(y, w, z));
				Face.Add(new Face(y, z, u));
				Face.Add(new Face(v, y, u));
				Face.Add(new Face(z, x, u));
			}
			// The new faces were appended after the originals, so removing index 0 nFaceCount
			// times drops exactly the old faces.
			for (i=0; i<nFaceCount; i++) {
				Face.RemoveAt(0);
			}
			
			m_oVector=oVector;
			this.HasNormals=false;
		}
		
		public void Deform(Vector v) {
		}
	
			
	}
	
}
