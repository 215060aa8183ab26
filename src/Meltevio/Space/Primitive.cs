/*
 * The base node of the scene graph. Each primitive has a local matrix, a parent link, a child
 * list, a visibility flag and an optional Track for animation. A new primitive starts with an
 * identity matrix in the scene's root list. Changing Parent moves it between child lists, and
 * Children.Render multiplies these matrices together down the tree.
 */
using System;

namespace Meltevio.Space
{
    using Meltevio.Math3d;

    public class Primitive : Element
    {
        protected   Matrix   m_oMatrix   = null;
        protected   Primitive   m_oParent   = null;
        protected   Children    m_oChildren = null;

        //	for internal usage
        internal    bool    m_bVisible = false;

        //	vars used in animation
        public  Track   Track = null;
        public  Object  TrackParam = null;

        //	matrix used when calculate model view matrix during rendering
        internal    Matrix  m_oModelMatrix = new Matrix();

        public Children Children
        {
            get { return this.m_oChildren; }
        }

        public Primitive Parent
        {
            get { return this.m_oParent; }
            // A null parent stands for the scene root. For example, setting A.Parent = B removes A
            // from the scene's list and adds it to B.Children.
            set
            {
                if (value == this.m_oParent) return;

                if (this.m_oParent != null)
                {
                    this.m_oParent.Children.Remove(this);
                }
                else
                {
                    this.m_oScene.Children.Remove(this);
                }

                this.m_oParent = value;

                if (value != null)
                {
                    this.m_oParent.Children.Add(this);
                }
                else
                {
                    this.m_oScene.Children.Add(this);
                }
            }
        }

        public Meltevio.Math3d.Matrix Matrix
        {
            get { return this.m_oMatrix; }
            set { this.m_oMatrix = value; }
        }

        public Primitive(Scene oScene) : base(oScene)
        { 
            //	create matrix object
            this.m_oMatrix = new Matrix();
            this.m_oMatrix.Identity();

            //	create child container
            this.m_oChildren = new Children();

            //	primitive is added to scene when create
            this.m_oScene.Children.Add(this);
        }

        /// <summary>
        /// The eye is the current position, and +Z is the up direction.
        /// </summary>
        public void LookAt(Vector center)
    	{ this.m_oMatrix.LookAt(this.Position, center, new Vector(0,0,1,0)); }
    	
    	public void LookAt(Vector eye, Vector center)
    	{ this.m_oMatrix.LookAt(eye, center, new Vector(0,0,1,0)); }

    	public void LookAt(Vector eye, Vector center, Vector up)
    	{ this.m_oMatrix.LookAt(eye, center, up); }

    	/// <summary>
    	/// The translation is read from row 3 of the matrix, and W is always returned as 1.
    	/// </summary>
    	public Vector Position
        {
            get
            {
                return new Vector(this.m_oMatrix[3,0], 
                    this.m_oMatrix[3,1], this.m_oMatrix[3,2], 1);
            }
            set
            {
                // Values with W other than 1, such as directions with W = 0, are rejected.
                if( value.W != 1 )
                {
                    throw new Exception("Position must be vertex, not normal.");
                }
                else
                {
                    this.m_oMatrix[3,0] = value.X;
                    this.m_oMatrix[3,1] = value.Y;
                    this.m_oMatrix[3,2] = value.Z;
                }
            }
        }

        /// <summary>
        /// A new primitive starts invisible, so it draws nothing until this is set, though its
        /// children still draw.
        /// </summary>
        public virtual bool Visible
        {
            get { return this.m_bVisible; }
            set { this.m_bVisible = value; }
        }

        public virtual void Render()
        {}

        public virtual void RenderLater()
        {}

        /// <summary>
        /// Detaches the primitive from its parent or the scene root and then drops its matrix,
        /// scene and child container. Child primitives are not disposed.
        /// </summary>
        public virtual void Dispose()
        {
            this.m_oMatrix = null;

            if (this.m_oParent != null)
            {
                this.m_oParent.Children.Remove(this);
                this.m_oParent = null;
            }
            else
            {
                this.m_oScene.Children.Remove(this);
            }

            this.m_oScene = null;
            this.m_oChildren = null;
        }
    }
}
