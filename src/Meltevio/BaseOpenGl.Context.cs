using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Meltevio.Space;

namespace Meltevio
{
	public abstract partial class Base
	{
		[DllImport("opengl32.dll")]
		protected static extern void glDeleteTextures(Int32 nSize, ref Int32 pTexture);

		/// <summary>
		/// Creates a double-buffered RGBA context with a depth buffer for the control's window and
		/// makes it current. The depth test, the alpha blend function and the vertex array are
		/// switched on to match what the cached flags and the array draws expect, and normals are
		/// normalized, since Mesh.CalcNormals leaves them at the faces' size.
		/// </summary>
		public unsafe static Context CreateContext(Control oControl)
		{
			BaseContext oContext = new BaseContext();
			oContext.m_oControl = oControl;
			oContext.m_hWnd = oControl.Handle;
			oContext.m_hDc = GetDC(oContext.m_hWnd);

			PixelFormatDescriptor oPfd = new PixelFormatDescriptor();
			oPfd.nSize = (UInt16)sizeof(PixelFormatDescriptor);
			oPfd.nVersion = 1;
			oPfd.dwFlags = PfdPixelFormatDescriptor.PFD_DRAW_TO_WINDOW
				| PfdPixelFormatDescriptor.PFD_SUPPORT_OPENGL
				| PfdPixelFormatDescriptor.PFD_DOUBLEBUFFER;
			oPfd.iPixelType = PfdPixelType.PFD_TYPE_RGBA;
			oPfd.cColorBits = 32;
			oPfd.cDepthBits = 24;
			oPfd.iLayerType = PfdLayerType.PFD_MAIN_PLANE;

			int nFormat = ChoosePixelFormat(oContext.m_hDc, &oPfd);
			if (nFormat == 0 || !SetPixelFormat(oContext.m_hDc, nFormat, &oPfd))
			{
				throw new Exception("Unable to set the pixel format");
			}
			oContext.m_hRC = wglCreateContext(oContext.m_hDc);
			if (oContext.m_hRC == IntPtr.Zero)
			{
				throw new Exception("Unable to create the rendering context");
			}
			Context = oContext;

			glEnable(GetTarget.DEPTH_TEST);
			glBlendFunc(BlendingFactor.SRC_ALPHA, BlendingFactor.ONE_MINUS_SRC_ALPHA);
			glEnableClientState(ClientArrayType.VERTEX_ARRAY);
			glEnable(GetTarget.NORMALIZE);
			return oContext;
		}

		public unsafe static void Light(int nIndex, LightParameter eParameter, Math3d.Vector v)
		{
			glLightfv(LightName.LIGHT0 + nIndex, eParameter, &v.X);
		}

		public unsafe static void Light(int nIndex, LightParameter eParameter, Color oColor)
		{
			glLightfv(LightName.LIGHT0 + nIndex, eParameter, &oColor.R);
		}

		public unsafe static Color MaterialAmbient
		{
			set { glMaterialfv(MaterialFace.FRONT, MaterialParameter.AMBIENT, &value.R); }
		}

		public unsafe static Color MaterialDiffuse
		{
			set { glMaterialfv(MaterialFace.FRONT, MaterialParameter.DIFFUSE, &value.R); }
		}

		public unsafe static Color MaterialSpecular
		{
			set { glMaterialfv(MaterialFace.FRONT, MaterialParameter.SPECULAR, &value.R); }
		}
	}
}
