/*
 * Wraps fixed-function OpenGL and WGL entry points as static members of Base, and adds a thin
 * layer that tracks render state for each context. The active BaseContext lives in one static
 * field. It caches the depth, blend, texture, lighting and light-count state, so the property
 * setters skip GL calls that would change nothing. It also stores whichever projection and
 * modelview pair is not live in GL, which ObjectMode swaps in and out and Resize rebuilds. Any
 * member that reads the active context throws on a null reference until the Context property has
 * been set.
 */
using System;
using System.Runtime.InteropServices;

using Meltevio.Space;

namespace Meltevio
{
	public abstract partial class Base
	{
		[DllImport("opengl32.dll")]
		protected static extern void glGenTextures(Int32 nSize, out Int32 pTexture);

		[DllImport("opengl32.dll")]
		protected static extern void glBindTexture(GetTarget eTarget, Int32 nTexture);

		[DllImport("opengl32.dll")]
		protected unsafe static extern void glTexImage2D(
			GetTarget eTarget,
			Int32 nLevel,
			Int32 nInternalFormat,
			Int32 nWidth,
			Int32 nHeight,
			Int32 nBorder,
			PixelFormat eFormat,
			DataType eDataType,
			void* pData
		);

		[DllImport("opengl32.dll")]
		protected static extern void glTexParameteri(
			GetTarget eTarget,
			TextureParameter eParam,
			TextureValue eValue
		);

		[DllImport("opengl32.dll")]
		protected static extern void glPolygonMode(CullFaceMode eFace, PolygonMode eMode);

		[DllImport("opengl32.dll")]
		protected static extern void glCullFace(CullFaceMode eFace);

		[DllImport("opengl32.dll")]
		protected unsafe static extern void glMaterialfv(MaterialFace eFace, MaterialParameter eMode, float* pParam);

		[DllImport("opengl32.dll")]
		protected static extern void glMaterialf(MaterialFace eFace, MaterialParameter eMode, Single fParam);

		[DllImport("opengl32.dll")]
		public unsafe static extern void glGetMaterialfv(MaterialFace eFace, MaterialParameter eMode, float* pParam);

		[DllImport("opengl32.dll")]
		protected static extern void glColorMaterial(MaterialFace eFace, MaterialParameter eMode);

		[DllImport("opengl32.dll")]
		protected unsafe static extern void glLightfv(LightName eLight, LightParameter eName, Single* fParam);

		[DllImport("opengl32.dll")]
		protected unsafe static extern void glLightModelfv(GetTarget eTarget, Single* fParam);

		[DllImport("opengl32.dll", EntryPoint = "glLoadIdentity")]
		public static extern void LoadIdentity();

		[DllImport("opengl32.dll")]
		protected unsafe static extern void glLoadMatrixd(Double* pMatrix);

		[DllImport("opengl32.dll")]
		protected unsafe static extern void glLoadMatrixf(Single* pMatrix);

		/// <summary>
		/// Pins the matrix storage for the call; glLoadMatrixf reads sixteen floats from that start
		/// in column-major order and replaces the top of the stack chosen by glMatrixMode.
		/// </summary>
		public static unsafe void LoadMatrix(Math3d.Matrix m)
		{
			fixed (Single* pM = &m.m[0, 0])
			{
				glLoadMatrixf(pM);
			}
		}

		[DllImport("opengl32.dll", EntryPoint = "glPushMatrix")]
		public static extern void PushMatrix();

		[DllImport("opengl32.dll", EntryPoint = "glPopMatrix")]
		public static extern void PopMatrix();

		[DllImport("opengl32.dll")]
		protected unsafe static extern void glMultMatrixf(Single* pMatrix);

		/// <summary>
		/// Same pinning as LoadMatrix, but glMultMatrixf post-multiplies, so this transform reaches
		/// vertices before those already on the stack.
		/// </summary>
		public static unsafe void MultMatrix(Math3d.Matrix m)
		{
			fixed (Single* pM = &m.m[0, 0])
			{
				glMultMatrixf(pM);
			}
		}

		[DllImport("opengl32.dll")]
		public static extern void glMatrixMode(MatrixMode eMatrixMode);

		[DllImport("opengl32.dll", EntryPoint = "glVertex3f")]
		public static extern void Vertex(Single x, Single y, Single z);

		[DllImport("opengl32.dll", EntryPoint = "glTexCoord2f")]
		public static extern void TexCoord(Single s, Single t);

		[DllImport("opengl32.dll", EntryPoint = "glVertex2f")]
		public static extern void Vertex(Single x, Single y);
		
		/// <summary>
		/// Taking v by ref makes the marshaller pass its address, from which glVertex3fv reads
		/// three floats; the by-value overload forwards through this one.
		/// </summary>
		[DllImport("opengl32.dll", EntryPoint = "glVertex3fv")]
		public static extern void Vertex(ref Math3d.Vector v);

		public static void Vertex(Math3d.Vector v)
		{
			Vertex(ref v);
		}

		[DllImport("opengl32.dll", EntryPoint = "glDrawElements")]
		public unsafe static extern void DrawElements(BeginMode eMode, Int32 nCount, DataType eType, void* pPointer);

		[DllImport("opengl32.dll", EntryPoint = "glBegin")]
		public static extern void Begin(BeginMode eMode);

		[DllImport("opengl32.dll", EntryPoint = "glEnd")]
		public static extern void End();

		[DllImport("opengl32.dll")]
		private static extern void glClear(AttribMask eMask);
		
		[DllImport("opengl32.dll", EntryPoint = "glColor3f")]
		public static extern void Color(Single r, Single g, Single b);

		[DllImport("opengl32.dll", EntryPoint = "glColor4f")]
		public static extern void Color(Single r, Single g, Single b, Single a);

		[DllImport("opengl32.dll")]
		protected static extern void glBlendFunc(
			BlendingFactor eSrcFactor,
			BlendingFactor eDstFactor
		);

		[DllImport("opengl32.dll")]
		protected unsafe static extern void glGetDoublev(GetTarget eParameterName, Double* pRes);

		[DllImport("opengl32.dll")]
		protected unsafe static extern void glGetFloatv(GetTarget eParameterName, Single* pRes);

		[DllImport("opengl32.dll")]
		protected unsafe static extern void glGetIntegerv(GetTarget eParameterName, Int32* pRes);

		[DllImport("opengl32.dll")]
		protected static extern void glViewport(
			Int32 x,
			Int32 y,
			Int32 nWidth,
			Int32 nHeight
		);

		[DllImport("opengl32.dll")]
		protected static extern void glFrustum(
			Double left,
			Double right,
			Double bottom,
			Double top,
			Double znear,
			Double zfar
		);

		[DllImport("opengl32.dll")]
		protected static extern void glOrtho(
			Double left,
			Double right,
			Double bottom,
			Double top,
			Double znear,
			Double zfar
		);

		[DllImport("opengl32.dll")]
		protected static extern void glScalef(
			Single x,
			Single y,
			Single z
		);

		[DllImport("opengl32.dll")]
		protected static extern void glTranslatef(
			Single x,
			Single y,
			Single z
		);

		[DllImport("opengl32.dll")]
		protected static extern void glShadeModel(ShadingModel eModel);

		[DllImport("opengl32.dll")]
		protected static extern void glClearColor(
			Single r,
			Single g,
			Single b,
			Single a
		);

		[DllImport("opengl32.dll")]
		protected static extern void glClearDepth(
			Double depth
		);

		[DllImport("opengl32.dll")]
		public static extern void glEnable(GetTarget eTarget);

		[DllImport("opengl32.dll")]
		public static extern void glDisable(GetTarget eTarget);

		[DllImport("opengl32.dll")]
		protected static extern void glDepthFunc(Function eFunction);

		[DllImport("opengl32.dll")]
		protected static extern void glHint(GetTarget eTarget, HintMode eMode);

		[DllImport("opengl32.dll")]
		private static extern void glDepthMask(bool flag);

		/// <summary>
		/// Write-only and not cached, so every assignment reaches glDepthFunc.
		/// </summary>
		public static Function DepthFunc
		{
			set { glDepthFunc(value); }
		}

		/// <summary>
		/// Draws one GL line per InternalEdge by indexing into oVector. The 16-byte stride steps
		/// one Vector per vertex, and only three floats are read as the position. The count assumes
		/// two 32-bit indices per edge, so 5 edges send 10 indices. Both arrays stay pinned through
		/// DrawElements because GL reads the client memory during that call.
		/// </summary>
		public static unsafe void DrawLines(Math3d.Vector[] oVector, InternalEdge[] oLine)
		{
			// An empty edge list returns before oVector is touched; an empty oVector with edges
			// present throws at &oVector[0].
			if (oLine.Length == 0) return;

			fixed (void* pVector = &oVector[0])
			{
				VertexPointer(3, DataType.FLOAT, 4*4, pVector);
				
				fixed (void* pEdge = &oLine[0])
				{
					DrawElements(BeginMode.LINES, oLine.Length*2, DataType.UNSIGNED_INT, pEdge);
				}
			}
		}

		/// <summary>
		/// Works like DrawLines with three indices per InternalFace, so 4 faces send 12 indices,
		/// but here four floats per Vector are read, the fourth as w.
		/// </summary>
		public static unsafe void DrawTriangles(Math3d.Vector[] oVector, InternalFace[] oFace)
		{
			if (oFace.Length == 0) return;

			fixed (void* pVector = &oVector[0])
			{
				VertexPointer(4, DataType.FLOAT, 4*4, pVector);

				fixed (void* pFace = &oFace[0])
				{
					DrawElements(BeginMode.TRIANGLES, oFace.Length*3, DataType.UNSIGNED_INT, pFace);
				}
			}

			Begin(BeginMode.POINTS);
			Vertex(0,0,0);
			End();
		}

		public static float MaterialShininess
		{
			set { glMaterialf(MaterialFace.FRONT, MaterialParameter.SHININESS, value); }
		}

		public static bool SmoothShading
		{
			set { if (value) glShadeModel(ShadingModel.SMOOTH); else glShadeModel(ShadingModel.FLAT); }
		}

		/// <summary>
		/// Generates one texture name and leaves it bound to TEXTURE_2D. A LINEAR minification
		/// filter lets a texture that has only level 0 be sampled, whereas the GL default filter
		/// expects mipmaps.
		/// </summary>
		public static int CreateTexture()
		{
			int nTexture;

			glGenTextures(1, out nTexture);
			glBindTexture(GetTarget.TEXTURE_2D, nTexture);
			glTexParameteri(GetTarget.TEXTURE_2D, TextureParameter.TEXTURE_MIN_FILTER, TextureValue.LINEAR);
			glTexParameteri(GetTarget.TEXTURE_2D, TextureParameter.TEXTURE_MAG_FILTER, TextureValue.LINEAR);
			glTexParameteri(GetTarget.TEXTURE_2D, TextureParameter.TEXTURE_WRAP_S, TextureValue.CLAMP);
			glTexParameteri(GetTarget.TEXTURE_2D, TextureParameter.TEXTURE_WRAP_T, TextureValue.CLAMP);
			
			return nTexture;
		}

		public static void DeleteTexture(int n)
		{
			glDeleteTextures(1, ref n);
		}

		public static void ActivateTexture(int n)
		{
			glBindTexture(GetTarget.TEXTURE_2D, n);
		}

		/// <summary>
		/// Rebinds n first because glTexImage2D writes to whichever texture is bound. Each uint in
		/// Data supplies one texel as four bytes in memory order, so on little-endian Windows red
		/// is the least significant byte. Width and Height must match the array's extent, and an
		/// empty Data throws at [0,0].
		/// </summary>
		public unsafe static void StoreTexture(int n, Picture oTexture)
		{
			glBindTexture(GetTarget.TEXTURE_2D, n);

			fixed (uint* pData = &oTexture.Data[0,0])
			{
				glTexImage2D(
					GetTarget.TEXTURE_2D,
					0,
					4,
					oTexture.Width,
					oTexture.Height,
					0,
					PixelFormat.RGBA, 
					DataType.UNSIGNED_BYTE,
					pData
				);
			}
		}

		/// <summary>
		/// The cast throws for any other Context type. A current context is released before
		/// deletion, so the Context getter returns null afterwards and no call targets a deleted
		/// context.
		/// </summary>
		public static void DeleteContext(Context oContext)
		{
			BaseContext oBaseContext = (BaseContext)oContext;
			if (oBaseContext == m_oActiveContext)
			{
				wglMakeCurrent(IntPtr.Zero, IntPtr.Zero);
				m_oActiveContext = null;
			}
			wglDeleteContext(oBaseContext.m_hRC);
		}

		[DllImport("gdi32.dll")]
		private static extern bool SwapBuffers(IntPtr hDc);

		[DllImport("user32.dll")]
		private static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("gdi32.dll")]
		private unsafe static extern int ChoosePixelFormat(IntPtr hDc, PixelFormatDescriptor* pPfd);

		[DllImport("gdi32.dll")]
		private unsafe static extern bool SetPixelFormat(IntPtr hDc, Int32 nPixelFormat, PixelFormatDescriptor* pPfd);

		[DllImport("opengl32.dll")]
		private static extern IntPtr wglCreateContext(IntPtr hDc);

		[DllImport("opengl32.dll")]
		private static extern bool wglMakeCurrent(IntPtr hDc, IntPtr hRc);

		[DllImport("opengl32.dll")]
		private static extern bool wglDeleteContext(IntPtr hRc);

		[DllImport("opengl32.dll")]
		private static extern IntPtr wglGetCurrentContext();

		[DllImport("opengl32.dll")]
		private static extern IntPtr wglGetCurrentDC();

		/// <summary>
		/// The getter is null until a context is set. The setter stores the context before
		/// wglMakeCurrent, so after a failed activation the field already refers to it; a null
		/// value throws on reading m_hDc.
		/// </summary>
		public static Context Context
		{
			get { return Base.m_oActiveContext; }
			set {
				m_oActiveContext = (BaseContext)value;
				if (!wglMakeCurrent(m_oActiveContext.m_hDc, m_oActiveContext.m_hRC))
				{
					throw new Exception("Unable to activate the rendering context");
				}
			}
		}

		public static void Swap()
		{
			glFlush();
			SwapBuffers(m_oActiveContext.m_hDc);
		}

		/// <summary>
		/// Discards the returned handle; the only effect is that the runtime loads and binds
		/// opengl32.dll if no earlier call has.
		/// </summary>
		public static void Initialize()
		{
			wglGetCurrentContext();
		}

		public static Color ClearColor
		{
			set { glClearColor(value.R, value.G, value.B, value.A); }
		}

		public static void Clear(bool bClearColorBuffer, bool bClearDepthBuffer)
		{
			AttribMask eMask = 0;
			if (bClearColorBuffer) eMask |= AttribMask.COLOR_BUFFER_BIT;
			if (bClearDepthBuffer) eMask |= AttribMask.DEPTH_BUFFER_BIT;

			// With both flags false nothing is cleared and the active context is never read.
			if (0 == eMask)
			{
				return;
			}

			// glClear honours the depth write mask, so with DepthWrite off the mask is raised just
			// for the clear and lowered again, and the cached flag stays true to GL. Example:
			// Clear(true, true) then issues glDepthMask(true), glClear(COLOR|DEPTH),
			// glDepthMask(false).
			if (bClearDepthBuffer && !m_oActiveContext.m_bDepthMask)
			{
				glDepthMask(true);
				glClear(eMask);
				glDepthMask(false);
			}
			else
			{
				glClear(eMask);
			}
		}
		
		public static int LightCount
		{
			get { return 8; }
		}

		/// <summary>
		/// Lights LIGHT0 to nCount-1 end up enabled, and only the lights whose state differs from
		/// the cached count are touched. Example: going from 2 to 5 enables LIGHT2, LIGHT3 and
		/// LIGHT4; going from 5 to 1 disables LIGHT1 through LIGHT4.
		/// </summary>
		public static void EnableLights(int nCount)
		{
			if (nCount > LightCount)
			{
				throw new Exception("Light count of " + nCount + " is too high.");
			}

			if (m_oActiveContext.m_nEnabledLights == nCount)
			{
				return;
			}

			if (m_oActiveContext.m_nEnabledLights < nCount)
			{
				for (int i = m_oActiveContext.m_nEnabledLights; i < nCount; ++i)
				{
					glEnable((GetTarget)((int)GetTarget.LIGHT0 + i));
				}
			}
			else
			{
				for (int i = nCount; i < m_oActiveContext.m_nEnabledLights; ++i)
				{
					glDisable((GetTarget)((int)GetTarget.LIGHT0 + i));
				}
			}

			m_oActiveContext.m_nEnabledLights = nCount;
		}

		/// <summary>
		/// Shared by all contexts. ObjectMode fills the scratch matrices from GL and then trades
		/// them with the context's stored pair, so a toggle allocates nothing.
		/// </summary>
		private static Base.BaseContext m_oActiveContext = null;
		private static Math3d.Matrix m_oModelScratch = new Math3d.Matrix();
		private static Math3d.Matrix m_oProjectScratch = new Math3d.Matrix();

		public static void GetMatrix(Math3d.Matrix m)
		{
			GetMatrix(GetTarget.MODELVIEW_MATRIX, m);
		}

		private unsafe static void GetMatrix(GetTarget eMatrix, Math3d.Matrix m)
		{
			fixed (Single* p = &m.m[0, 0])
			{
				glGetFloatv(eMatrix, p);
			}
		}

		/// <summary>
		/// This and the toggles below call GL only when the cached flag changes. If GL state is
		/// changed directly, for example glEnable(DEPTH_TEST), the getter reports the stale value
		/// and setting that value is skipped.
		/// </summary>
		public static bool DepthWrite
		{
			get { return m_oActiveContext.m_bDepthMask; }
			set
			{
				if (value == m_oActiveContext.m_bDepthMask) return;
				m_oActiveContext.m_bDepthMask = value;
				glDepthMask(value);
			}
		}

		public static bool DepthTest
		{
			get { return m_oActiveContext.m_bDepthTest; }
			set
			{
				if (value == m_oActiveContext.m_bDepthTest) return;
				m_oActiveContext.m_bDepthTest = value;
				if (value) glEnable(GetTarget.DEPTH_TEST);
				else glDisable(GetTarget.DEPTH_TEST);
			}
		}

		public static bool Blending
		{
			get { return m_oActiveContext.m_bBlend; }
			set
			{
				if (value == m_oActiveContext.m_bBlend) return;
				m_oActiveContext.m_bBlend = value;
				if (value) glEnable(GetTarget.BLEND);
				else glDisable(GetTarget.BLEND);
			}
		}

		public static bool Texturing
		{
			get { return m_oActiveContext.m_bTexturing; }
			set
			{
				if (value == m_oActiveContext.m_bTexturing) return;
				m_oActiveContext.m_bTexturing = value;
				if (value) glEnable(GetTarget.TEXTURE_2D);
				else glDisable(GetTarget.TEXTURE_2D);
			}
		}

		public static bool Lighting
		{
			get { return m_oActiveContext.m_bLighting; }
			set
			{
				if (value == m_oActiveContext.m_bLighting) return;
				m_oActiveContext.m_bLighting = value;
				if (value) glEnable(GetTarget.LIGHTING);
				else glDisable(GetTarget.LIGHTING);
			}
		}

		/// <summary>
		/// Each context has a live matrix pair in GL and a stored pair in m_oModelMatrix and
		/// m_oProjectMatrix. A toggle reads the live pair into scratch, loads the stored pair into
		/// GL, then swaps references so the context stores what was live. Both branches do the
		/// same, which leaves GL in MODELVIEW mode.
		/// </summary>
		public static bool ObjectMode
		{
			get { return m_oActiveContext.m_bObjectMode; }
			set
			{
				if (m_oActiveContext.m_bObjectMode == value) return;
				m_oActiveContext.m_bObjectMode = value;

				Math3d.Matrix swap;
				
				if (value)
				{
					GetMatrix(GetTarget.MODELVIEW_MATRIX, m_oModelScratch);
					GetMatrix(GetTarget.PROJECTION_MATRIX, m_oProjectScratch);

					glMatrixMode(MatrixMode.PROJECTION);
					LoadMatrix(m_oActiveContext.m_oProjectMatrix);
					glMatrixMode(MatrixMode.MODELVIEW);
					LoadMatrix(m_oActiveContext.m_oModelMatrix);
					
					swap = m_oActiveContext.m_oModelMatrix;
					m_oActiveContext.m_oModelMatrix = m_oModelScratch;
					m_oModelScratch = swap;

					swap = m_oActiveContext.m_oProjectMatrix;
					m_oActiveContext.m_oProjectMatrix = m_oProjectScratch;
					m_oProjectScratch = swap;
				}
				else
				{
					GetMatrix(GetTarget.MODELVIEW_MATRIX, m_oModelScratch);
					GetMatrix(GetTarget.PROJECTION_MATRIX, m_oProjectScratch);

					glMatrixMode(MatrixMode.PROJECTION);
					LoadMatrix(m_oActiveContext.m_oProjectMatrix);
					glMatrixMode(MatrixMode.MODELVIEW);
					LoadMatrix(m_oActiveContext.m_oModelMatrix);
					
					swap = m_oActiveContext.m_oModelMatrix;
					m_oActiveContext.m_oModelMatrix = m_oModelScratch;
					m_oModelScratch = swap;

					swap = m_oActiveContext.m_oProjectMatrix;
					m_oActiveContext.m_oProjectMatrix = m_oProjectScratch;
					m_oProjectScratch = swap;
				}
			}
		}

		/// <summary>
		/// Clamps the viewport to at least 120 wide and 160 high and rebuilds both matrix sets:
		/// perspective for object mode, a fixed screen space for the other. The caller's mode is
		/// then restored.
		/// </summary>
		public static void Resize(int width, int height, float fov)
		{
			bool bObjectMode = ObjectMode;
			
			if (height < 160) height = 160;
			if (width < 120) width = 120;

			// Entering object mode first means the frustum below goes into the live matrices, and
			// ObjectMode = false then moves it into the stored pair.
			ObjectMode = true;
			glViewport(0, 0, width, height);
			glMatrixMode(MatrixMode.PROJECTION);
			LoadIdentity();
			// The cap of 3.0 radians keeps fov/2 below pi/2, where tan has no bound. Example:
			// 640x480 with fov 1.0 gives fScale tan(0.5) about 0.546 and fScaleY about 0.410, so
			// the near plane at 0.1 spans x ±0.0546 and y ±0.0410.
			if (fov > 3.0f) fov = 3.0f;
			float fAspect = (float)height / width;
			float fScale = (float)Math.Tan(fov/2);
			float fScaleY = fScale * fAspect;
			float fNear = 0.1f;
			float fFar = 10000;
			glFrustum(
				-fNear * fScale,
				fNear * fScale,
				-fNear * fScaleY,
				fNear * fScaleY,
				fNear,
				fFar
			);
			glMatrixMode(MatrixMode.MODELVIEW);
			LoadIdentity();
			ObjectMode = false;

			// Screen space ignores the window size: translating by (-320, 240) then scaling by
			// (1/320, 1/240) puts (0,0) at the top-left corner and (640,-480) at the bottom-right.
			glMatrixMode(MatrixMode.PROJECTION);
			LoadIdentity();
			glScalef(1.0f / 320, 1.0f / 240, 1.0f);
			glTranslatef(-320, 240, 0);

			glMatrixMode(MatrixMode.MODELVIEW);
			LoadIdentity();
			ObjectMode = bObjectMode;
		}
	}
}
