using System.Collections;
using Meltevio.Demo;
using Meltevio.Math3d;

namespace Meltevio.Space
{
	/// <summary>
	/// A 3D scene on the demo timeline: its primitives, materials, lights and camera.
	/// </summary>
	public class Scene : DemoEffect
	{
		private Children m_oChildren = new Children();
		private MaterialList m_oMaterials = new MaterialList();
		private ArrayList m_oLights = new ArrayList();
		private Later m_oLater = new Later();
		protected Camera m_oCamera = null;

		/// <summary>
		/// The frame is filled with it when its alpha is above 0; the default leaves the layers
		/// below showing.
		/// </summary>
		public Color Background;

		/// <summary>
		/// Index 0 holds the default material that meshes without one fall back to.
		/// </summary>
		public Scene()
		{
			new Material(this).Alpha = 1;
		}

		public Children Children
		{
			get { return m_oChildren; }
		}

		public MaterialList Materials
		{
			get { return m_oMaterials; }
		}

		/// <summary>
		/// The enabled lights, in the order of their light slots.
		/// </summary>
		public ArrayList Lights
		{
			get { return m_oLights; }
		}

		public Later Later
		{
			get { return m_oLater; }
		}

		public Camera Camera
		{
			get { return m_oCamera; }
			set { m_oCamera = value; }
		}

		public void Begin()
		{
			Base.ObjectMode = true;
			Base.DepthTest = true;
			Base.Texturing = false;
			Base.ClearColor = Background;
			Base.Clear(Background.A > 0, true);

			Base.LoadMatrix(m_oCamera.Matrix.Invert());
			for (int i = 0; i < m_oLights.Count; i++)
			{
				((Light)m_oLights[i]).Use(i);
			}
			Base.EnableLights(m_oLights.Count);
		}

		/// <summary>
		/// Moves the camera along its track to time t first.
		/// </summary>
		public void Begin(float t)
		{
			if (m_oCamera.Track != null)
			{
				m_oCamera.Matrix = (Matrix)m_oCamera.Track.Interpolate(t, m_oCamera.TrackParam);
			}
			Begin();
		}

		/// <summary>
		/// Draws the translucent meshes queued during the frame, blended over the rest.
		/// </summary>
		public virtual void End()
		{
			Base.Blending = true;
			m_oLater.Render();
			m_oLater.Clear();
		}

		public virtual void End(float t)
		{
			End();
		}

		public virtual void Render(float t)
		{
			Begin(t);
			m_oChildren.Render(t);
			End(t);
		}
	}
}
