/*
 * Declares the OpenGL and Win32 constants passed to native calls, the per-context record that the
 * static state properties read and write, and imports for client vertex arrays. Enum members carry
 * the native values unchanged, so a member can be cast straight into a native parameter or offset
 * by arithmetic, as EnableLights does. The initial flags in BaseContext are what the setters
 * assume GL holds until they change them.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Meltevio
{
	public abstract partial class Base
	{
		#region OpenGL Data Types

		/// <summary>
		/// Concrete record behind the public Context type. The Context setter, Swap and
		/// DeleteContext pass m_hDc and m_hRC to WGL. The flags cache GL state, and
		/// m_nEnabledLights counts the lights enabled upward from LIGHT0.
		/// </summary>
		private class BaseContext : Context
		{
			internal IntPtr m_hDc = IntPtr.Zero;
			internal IntPtr m_hRC = IntPtr.Zero;
			internal IntPtr m_hWnd = IntPtr.Zero;
			internal Control m_oControl = null;
			internal int m_nEnabledLights = 0;
			internal bool m_bDepthMask = true;
			internal bool m_bDepthTest = true;
			internal bool m_bBlend = false;
			internal bool m_bTexturing = false;
			internal bool m_bLighting = false;
			/// <summary>
			/// Starts true, so a first ObjectMode = true does nothing and the live GL matrices
			/// count as the object-mode set.
			/// </summary>
			internal bool m_bObjectMode = true;
			/// <summary>
			/// Allocated per context so ObjectMode has objects to swap with the shared scratch
			/// matrices. Their contents mean something only once a first toggle has stored a live
			/// pair.
			/// </summary>
			internal Math3d.Matrix m_oModelMatrix = new Math3d.Matrix();
			internal Math3d.Matrix m_oProjectMatrix = new Math3d.Matrix();
		}
		
		/// <summary>
		/// Formats for glInterleavedArrays, each naming the per-vertex fields in memory order. For
		/// example, T2F_N3F_V3F is two texture floats, three normal floats and three position
		/// floats.
		/// </summary>
		public enum Array
		{
			V2F = 0x2A20,
			V3F = 0x2A21,
			C4UB_V2F = 0x2A22,
			C4UB_V3F = 0x2A23,
			C3F_V3F = 0x2A24,
			N3F_V3F = 0x2A25,
			C4F_N3F_V3F = 0x2A26,
			T2F_V3F =  0x2A27,
			T4F_V4F = 0x2A28,
			T2F_C4UB_V3F = 0x2A29,
			T2F_C3F_V3F = 0x2A2A,
			T2F_N3F_V3F = 0x2A2B,
			T2F_C4F_N3F_V3F = 0x2A2C,
			T4F_C4F_N3F_V4F = 0x2A2D
		}

		/// <summary>
		/// With LINES every two indices form a segment and with TRIANGLES every three form a
		/// triangle, which sets the index counts in DrawLines and DrawTriangles.
		/// </summary>
		public enum BeginMode
		{
			POINTS = 0x0000,
			LINES = 0x0001,
			LINE_LOOP = 0x0002,
			LINE_STRIP = 0x0003,
			TRIANGLES = 0x0004,
			TRIANGLE_STRIP = 0x0005,
			TRIANGLE_FAN = 0x0006,
			QUADS = 0x0007,
			QUAD_STRIP = 0x0008,
			POLYGON = 0x0009
		}

		/// <summary>
		/// Factors for glBlendFunc, which take effect only while Blending is on.
		/// </summary>
		public enum BlendingFactor
		{
			ZERO = 0,
			ONE = 1,
			SRC_COLOR = 0x0300,
			ONE_MINUS_SRC_COLOR = 0x0301,
			SRC_ALPHA = 0x0302,
			ONE_MINUS_SRC_ALPHA = 0x0303,
			DST_ALPHA = 0x0304,
			ONE_MINUS_DST_ALPHA = 0x0305,
			DST_COLOR = 0x0306,
			ONE_MINUS_DST_COLOR = 0x0307,
			SRC_ALPHA_SATURATE = 0x0308
		}
		
		/// <summary>
		/// DrawElements reads positions from VertexPointer only while VERTEX_ARRAY is enabled
		/// through glEnableClientState.
		/// </summary>
		public enum ClientArrayType
		{
			VERTEX_ARRAY = 0x8074,
			NORMAL_ARRAY = 0x8075,
			COLOR_ARRAY = 0x8076,
			INDEX_ARRAY = 0x8077,
			TEXTURE_COORD_ARRAY = 0x8078,
			EDGE_FLAG_ARRAY = 0x8079,
		}

		/// <summary>
		/// Shares values with MaterialFace; glCullFace and glPolygonMode use it to pick faces.
		/// </summary>
		public enum CullFaceMode
		{
			FRONT = 0x0404,
			BACK = 0x0405,
			FRONT_AND_BACK = 0x0408,
		}

		/// <summary>
		/// Serves as the component type in VertexPointer and the index type in DrawElements.
		/// DrawLines and DrawTriangles pass UNSIGNED_INT, so their edge and face records must hold
		/// 32-bit indices.
		/// </summary>
		public enum DataType
		{
			BYTE = 0x1400,
			UNSIGNED_BYTE = 0x1401,
			SHORT = 0x1402,
			UNSIGNED_SHORT = 0x1403,
			INT = 0x1404,
			UNSIGNED_INT = 0x1405,
			FLOAT = 0x1406,
			TWO_BYTES = 0x1407,
			THREE_BYTES = 0x1408,
			FOUR_BYTES = 0x1409,
			DOUBLE = 0x140A,
		}

		public enum Function
		{
			NEVER = 0x0200,
			LESS = 0x0201,
			EQUAL = 0x0202,
			LEQUAL = 0x0203,
			GREATER = 0x0204,
			NOTEQUAL = 0x0205,
			GEQUAL = 0x0206,
			ALWAYS = 0x0207
		}

		/// <summary>
		/// Mixes glGet query names with glEnable and glDisable capabilities, since OpenGL uses one
		/// value space for both. GetMatrix reads MODELVIEW_MATRIX and PROJECTION_MATRIX, and
		/// EnableLights adds a light index to LIGHT0.
		/// </summary>
		public enum GetTarget
		{
			CURRENT_COLOR = 0x0b00,
			CURRENT_INDEX = 0x0b01,
			CURRENT_NORMAL = 0x0b02,
			CURRENT_TEXTURE_COORDS = 0x0b03,
			CURRENT_RASTER_COLOR = 0x0b04,
			CURRENT_RASTER_INDEX = 0x0b05,
			CURRENT_RASTER_TEXTURE_COORDS = 0x0b06,
			CURRENT_RASTER_POSITION = 0x0b07,
			CURRENT_RASTER_POSITION_VALID = 0x0b08,
			CURRENT_RASTER_DISTANCE = 0x0b09,
			POINT_SMOOTH = 0x0b10,
			POINT_SIZE = 0x0b11,
			POINT_SIZE_RANGE = 0x0b12,
			POINT_SIZE_GRANULARITY = 0x0b13,
			LINE_SMOOTH = 0x0b20,
			LINE_WIDTH = 0x0b21,
			LINE_WIDTH_RANGE = 0x0b22,
			LINE_WIDTH_GRANULARITY = 0x0b23,
			LINE_STIPPLE = 0x0b24,
			LINE_STIPPLE_PATTERN = 0x0b25,
			LINE_STIPPLE_REPEAT = 0x0b26,
			LIST_MODE = 0x0b30,
			MAX_LIST_NESTING = 0x0b31,
			LIST_BASE = 0x0b32,
			LIST_INDEX = 0x0b33,
			POLYGON_MODE = 0x0b40,
			POLYGON_SMOOTH = 0x0b41,
			POLYGON_STIPPLE = 0x0b42,
			EDGE_FLAG = 0x0b43,
			CULL_FACE = 0x0b44,
			CULL_FACE_MODE = 0x0b45,
			FRONT_FACE = 0x0b46,
			LIGHTING = 0x0b50,
			LIGHT_MODEL_LOCAL_VIEWER = 0x0b51,
			LIGHT_MODEL_TWO_SIDE = 0x0b52,
			LIGHT_MODEL_AMBIENT = 0x0b53,
			SHADE_MODEL = 0x0b54,
			COLOR_MATERIAL_FACE = 0x0b55,
			COLOR_MATERIAL_PARAMETER = 0x0b56,
			COLOR_MATERIAL = 0x0b57,
			FOG = 0x0b60,
			FOG_INDEX = 0x0b61,
			FOG_DENSITY = 0x0b62,
			FOG_START = 0x0b63,
			FOG_END = 0x0b64,
			FOG_MODE = 0x0b65,
			FOG_COLOR = 0x0b66,
			DEPTH_RANGE = 0x0b70,
			DEPTH_TEST = 0x0b71,
			DEPTH_WRITEMASK = 0x0b72,
			DEPTH_CLEAR_VALUE = 0x0b73,
			DEPTH_FUNC = 0x0b74,
			ACCUM_CLEAR_VALUE = 0x0b80,
			STENCIL_TEST = 0x0b90,
			STENCIL_CLEAR_VALUE = 0x0b91,
			STENCIL_FUNC = 0x0b92,
			STENCIL_VALUE_MASK = 0x0b93,
			STENCIL_FAIL = 0x0b94,
			STENCIL_PASS_DEPTH_FAIL = 0x0b95,
			STENCIL_PASS_DEPTH_PASS = 0x0b96,
			STENCIL_REF = 0x0b97,
			STENCIL_WRITEMASK = 0x0b98,
			MATRIX_MODE = 0x0ba0,
			NORMALIZE = 0x0ba1,
			VIEWPORT = 0x0ba2,
			MODELVIEW_STACK_DEPTH = 0x0ba3,
			PROJECTION_STACK_DEPTH = 0x0ba4,
			TEXTURE_STACK_DEPTH = 0x0ba5,
			MODELVIEW_MATRIX = 0x0ba6,
			PROJECTION_MATRIX = 0x0ba7,
			TEXTURE_MATRIX = 0x0ba8,
			ATTRIB_STACK_DEPTH = 0x0bb0,
			CLIENT_ATTRIB_STACK_DEPTH = 0x0bb1,
			ALPHA_TEST = 0x0bc0,
			ALPHA_TEST_FUNC = 0x0bc1,
			ALPHA_TEST_REF = 0x0bc2,
			DITHER = 0x0bd0,
			BLEND_DST = 0x0be0,
			BLEND_SRC = 0x0be1,
			BLEND = 0x0be2,
			LOGIC_OP_MODE = 0x0bf0,
			INDEX_LOGIC_OP = 0x0bf1,
			COLOR_LOGIC_OP = 0x0bf2,
			AUX_BUFFERS = 0x0c00,
			DRAW_BUFFER = 0x0c01,
			READ_BUFFER = 0x0c02,
			SCISSOR_BOX = 0x0c10,
			SCISSOR_TEST = 0x0c11,
			INDEX_CLEAR_VALUE = 0x0c20,
			INDEX_WRITEMASK = 0x0c21,
			COLOR_CLEAR_VALUE = 0x0c22,
			COLOR_WRITEMASK = 0x0c23,
			INDEX_MODE = 0x0c30,
			RGBA_MODE = 0x0c31,
			DOUBLEBUFFER = 0x0c32,
			STEREO = 0x0c33,
			RENDER_MODE = 0x0c40,
			PERSPECTIVE_CORRECTION_HINT = 0x0c50,
			POINT_SMOOTH_HINT = 0x0c51,
			LINE_SMOOTH_HINT = 0x0c52,
			POLYGON_SMOOTH_HINT = 0x0c53,
			FOG_HINT = 0x0c54,
			TEXTURE_GEN_S = 0x0c60,
			TEXTURE_GEN_T = 0x0c61,
			TEXTURE_GEN_R = 0x0c62,
			TEXTURE_GEN_Q = 0x0c63,
			PIXEL_MAP_I_TO_I = 0x0c70,
			PIXEL_MAP_S_TO_S = 0x0c71,
			PIXEL_MAP_I_TO_R = 0x0c72,
			PIXEL_MAP_I_TO_G = 0x0c73,
			PIXEL_MAP_I_TO_B = 0x0c74,
			PIXEL_MAP_I_TO_A = 0x0c75,
			PIXEL_MAP_R_TO_R = 0x0c76,
			PIXEL_MAP_G_TO_G = 0x0c77,
			PIXEL_MAP_B_TO_B = 0x0c78,
			PIXEL_MAP_A_TO_A = 0x0c79,
			PIXEL_MAP_I_TO_I_SIZE = 0x0cb0,
			PIXEL_MAP_S_TO_S_SIZE = 0x0cb1,
			PIXEL_MAP_I_TO_R_SIZE = 0x0cb2,
			PIXEL_MAP_I_TO_G_SIZE = 0x0cb3,
			PIXEL_MAP_I_TO_B_SIZE = 0x0cb4,
			PIXEL_MAP_I_TO_A_SIZE = 0x0cb5,
			PIXEL_MAP_R_TO_R_SIZE = 0x0cb6,
			PIXEL_MAP_G_TO_G_SIZE = 0x0cb7,
			PIXEL_MAP_B_TO_B_SIZE = 0x0cb8,
			PIXEL_MAP_A_TO_A_SIZE = 0x0cb9,
			UNPACK_SWAP_BYTES = 0x0cf0,
			UNPACK_LSB_FIRST = 0x0cf1,
			UNPACK_ROW_LENGTH = 0x0cf2,
			UNPACK_SKIP_ROWS = 0x0cf3,
			UNPACK_SKIP_PIXELS = 0x0cf4,
			UNPACK_ALIGNMENT = 0x0cf5,
			PACK_SWAP_BYTES = 0x0d00,
			PACK_LSB_FIRST = 0x0d01,
			PACK_ROW_LENGTH = 0x0d02,
			PACK_SKIP_ROWS = 0x0d03,
			PACK_SKIP_PIXELS = 0x0d04,
			PACK_ALIGNMENT = 0x0d05,
			MAP_COLOR = 0x0d10,
			MAP_STENCIL = 0x0d11,
			INDEX_SHIFT = 0x0d12,
			INDEX_OFFSET = 0x0d13,
			RED_SCALE = 0x0d14,
			RED_BIAS = 0x0d15,
			ZOOM_X = 0x0d16,
			ZOOM_Y = 0x0d17,
			GREEN_SCALE = 0x0d18,
			GREEN_BIAS = 0x0d19,
			BLUE_SCALE = 0x0d1a,
			BLUE_BIAS = 0x0d1b,
			ALPHA_SCALE = 0x0d1c,
			ALPHA_BIAS = 0x0d1d,
			DEPTH_SCALE = 0x0d1e,
			DEPTH_BIAS = 0x0d1f,
			MAX_EVAL_ORDER = 0x0d30,
			MAX_LIGHTS = 0x0d31,
			MAX_CLIP_PLANES = 0x0d32,
			MAX_TEXTURE_SIZE = 0x0d33,
			MAX_PIXEL_MAP_TABLE = 0x0d34,
			MAX_ATTRIB_STACK_DEPTH = 0x0d35,
			MAX_MODELVIEW_STACK_DEPTH = 0x0d36,
			MAX_NAME_STACK_DEPTH = 0x0d37,
			MAX_PROJECTION_STACK_DEPTH = 0x0d38,
			MAX_TEXTURE_STACK_DEPTH = 0x0d39,
			MAX_VIEWPORT_DIMS = 0x0d3a,
			MAX_CLIENT_ATTRIB_STACK_DEPTH = 0x0d3b,
			SUBPIXEL_BITS = 0x0d50,
			INDEX_BITS = 0x0d51,
			RED_BITS = 0x0d52,
			GREEN_BITS = 0x0d53,
			BLUE_BITS = 0x0d54,
			ALPHA_BITS = 0x0d55,
			DEPTH_BITS = 0x0d56,
			STENCIL_BITS = 0x0d57,
			ACCUM_RED_BITS = 0x0d58,
			ACCUM_GREEN_BITS = 0x0d59,
			ACCUM_BLUE_BITS = 0x0d5a,
			ACCUM_ALPHA_BITS = 0x0d5b,
			NAME_STACK_DEPTH = 0x0d70,
			AUTO_NORMAL = 0x0d80,
			MAP1_COLOR_4 = 0x0d90,
			MAP1_INDEX = 0x0d91,
			MAP1_NORMAL = 0x0d92,
			MAP1_TEXTURE_COORD_1 = 0x0d93,
			MAP1_TEXTURE_COORD_2 = 0x0d94,
			MAP1_TEXTURE_COORD_3 = 0x0d95,
			MAP1_TEXTURE_COORD_4 = 0x0d96,
			MAP1_VERTEX_3 = 0x0d97,
			MAP1_VERTEX_4 = 0x0d98,
			MAP2_COLOR_4 = 0x0db0,
			MAP2_INDEX = 0x0db1,
			MAP2_NORMAL = 0x0db2,
			MAP2_TEXTURE_COORD_1 = 0x0db3,
			MAP2_TEXTURE_COORD_2 = 0x0db4,
			MAP2_TEXTURE_COORD_3 = 0x0db5,
			MAP2_TEXTURE_COORD_4 = 0x0db6,
			MAP2_VERTEX_3 = 0x0db7,
			MAP2_VERTEX_4 = 0x0db8,
			MAP1_GRID_DOMAIN = 0x0dd0,
			MAP1_GRID_SEGMENTS = 0x0dd1,
			MAP2_GRID_DOMAIN = 0x0dd2,
			MAP2_GRID_SEGMENTS = 0x0dd3,
			TEXTURE_1D = 0x0de0,
			TEXTURE_2D = 0x0de1,
			FEEDBACK_BUFFER_POINTER = 0x0df0,
			FEEDBACK_BUFFER_SIZE = 0x0df1,
			FEEDBACK_BUFFER_TYPE = 0x0df2,
			SELECTION_BUFFER_POINTER = 0x0df3,
			SELECTION_BUFFER_SIZE = 0x0df4,
			LIGHT0 = 0x4000,
		}

		public enum HintMode
		{
			DONT_CARE = 0x1100,
			FASTEST = 0x1101,
			NICEST = 0x1102,
		}

		/// <summary>
		/// Consecutive values, so LIGHT0 + i names light i; there are eight entries, matching
		/// LightCount.
		/// </summary>
		public enum LightName
		{
			LIGHT0 = 0x4000,
			LIGHT1 = 0x4001,
			LIGHT2 = 0x4002,
			LIGHT3 = 0x4003,
			LIGHT4 = 0x4004,
			LIGHT5 = 0x4005,
			LIGHT6 = 0x4006,
			LIGHT7 = 0x4007,
		}

		/// <summary>
		/// For glLightfv. POSITION and SPOT_DIRECTION are transformed by the modelview matrix
		/// current at the call.
		/// </summary>
		public enum LightParameter
		{
			AMBIENT = 0x1200,
			DIFFUSE = 0x1201,
			SPECULAR = 0x1202,
			POSITION = 0x1203,
			SPOT_DIRECTION = 0x1204,
			SPOT_EXPONENT = 0x1205,
			SPOT_CUTOFF = 0x1206,
			CONSTANT_ATTENUATION = 0x1207,
			LINEAR_ATTENUATION = 0x1208,
			QUADRATIC_ATTENUATION = 0x1209,
		}

		public enum MaterialFace
		{
			FRONT = 0x0404,
			BACK = 0x0405,
			FRONT_AND_BACK = 0x0408,
		}

		/// <summary>
		/// For glMaterialf, glMaterialfv and glColorMaterial; MaterialShininess sets the scalar
		/// SHININESS on front faces.
		/// </summary>
		public enum MaterialParameter
		{
			AMBIENT = 0x1200,
			DIFFUSE = 0x1201,
			SPECULAR = 0x1202,
			EMISSION = 0x1600,
			SHININESS = 0x1601,
			AMBIENT_AND_DIFFUSE = 0x1602,
			COLOR_INDEXES = 0x1603,
		}

		/// <summary>
		/// Picks the stack that LoadMatrix, MultMatrix, PushMatrix and LoadIdentity act on;
		/// ObjectMode and Resize leave MODELVIEW selected.
		/// </summary>
		public enum MatrixMode
		{
			MODELVIEW = 0x1700,
			PROJECTION = 0x1701,
			TEXTURE = 0x1702,
		}

		/// <summary>
		/// Sized as a byte to fit the iLayerType field; the underlay value is -1 stored as 0xff.
		/// </summary>
		public enum PfdLayerType : byte
		{
			PFD_MAIN_PLANE = 0x00,
			PFD_OVERLAY_PLANE = 0x01,
			PFD_UNDERLAY_PLANE = 0xff, // (-1)
		}

		/// <summary>
		/// Combined with | into dwFlags; the DONTCARE bits relax the matching that
		/// ChoosePixelFormat applies.
		/// </summary>
		[Flags]
		public enum PfdPixelFormatDescriptor : uint
		{
			PFD_DOUBLEBUFFER = 0x00000001,
			PFD_STEREO = 0x00000002,
			PFD_DRAW_TO_WINDOW = 0x00000004,
			PFD_DRAW_TO_BITMAP = 0x00000008,
			PFD_SUPPORT_GDI = 0x00000010,
			PFD_SUPPORT_OPENGL = 0x00000020,
			PFD_GENERIC_FORMAT = 0x00000040,
			PFD_NEED_PALETTE = 0x00000080,
			PFD_NEED_SYSTEM_PALETTE = 0x00000100,
			PFD_SWAP_EXCHANGE = 0x00000200,
			PFD_SWAP_COPY = 0x00000400,
			PFD_SWAP_LAYER_BUFFERS = 0x00000800,
			PFD_GENERIC_ACCELERATED = 0x00001000,
			PFD_SUPPORT_DIRECTDRAW = 0x00002000,
			PFD_DEPTH_DONTCARE = 0x20000000,
			PFD_DOUBLEBUFFER_DONTCARE = 0x40000000,
			PFD_STEREO_DONTCARE = 0x80000000,
		}

		public enum PfdPixelType : byte
		{
			PFD_TYPE_RGBA = 0,
			PFD_TYPE_COLORINDEX = 1
		}

		/// <summary>
		/// StoreTexture passes RGBA with UNSIGNED_BYTE, so glTexImage2D reads four one-byte
		/// channels per texel.
		/// </summary>
		public enum PixelFormat
		{
			COLOR_INDEX = 0x1900,
			STENCIL_INDEX = 0x1901,
			DEPTH_COMPONENT = 0x1902,
			RED = 0x1903,
			GREEN = 0x1904,
			BLUE = 0x1905,
			ALPHA = 0x1906,
			RGB = 0x1907,
			RGBA = 0x1908,
			LUMINANCE = 0x1909,
			LUMINANCE_ALPHA = 0x190A,
		}

		/// <summary>
		/// Mirrors the Win32 PIXELFORMATDESCRIPTOR field for field and is passed by pointer to
		/// ChoosePixelFormat and SetPixelFormat. The sizes add up to 2+2+4 bytes, 20 single-byte
		/// fields and three 4-byte masks, 40 bytes in all, which is the value Win32 expects in
		/// nSize. Pack=1 rules out padding.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct PixelFormatDescriptor // pack=1
		{
			public UInt16 nSize;
			public UInt16 nVersion;
			public PfdPixelFormatDescriptor dwFlags;
			public PfdPixelType iPixelType;
			public byte cColorBits;
			public byte cRedBits;
			public byte cRedShift;
			public byte cGreenBits;
			public byte cGreenShift;
			public byte cBlueBits;
			public byte cBlueShift;
			public byte cAlphaBits;
			public byte cAlphaShift;
			public byte cAccumBits;
			public byte cAccumRedBits;
			public byte cAccumGreenBits;
			public byte cAccumBlueBits;
			public byte cAccumAlphaBits;
			public byte cDepthBits;
			public byte cStencilBits;
			public byte cAuxBuffers;
			public PfdLayerType iLayerType;
			public byte bReserved;
			public uint dwLayerMask;
			public uint dwVisibleMask;
			public uint dwDamageMask;
		}

		public enum PolygonMode
		{
			POINT = 0x1B00,
			LINE = 0x1B01,
			FILL = 0x1B02,
		}
		
		/// <summary>
		/// SmoothShading picks between these: FLAT colours each primitive from one vertex, while
		/// SMOOTH interpolates between vertices.
		/// </summary>
		public enum ShadingModel
		{
			FLAT = 0x1D00,
			SMOOTH = 0x1D01,
		}

		/// <summary>
		/// CreateTexture sets the two filter parameters and the two wrap parameters.
		/// </summary>
		public enum TextureParameter
		{
			TEXTURE_MAG_FILTER = 0x2800,
			TEXTURE_MIN_FILTER = 0x2801,
			TEXTURE_WRAP_S = 0x2802,
			TEXTURE_WRAP_T = 0x2803,
			TEXTURE_WIDTH = 0x1000,
			TEXTURE_HEIGHT = 0x1001,
			TEXTURE_INTERNAL_FORMAT = 0x1003,
			TEXTURE_BORDER_COLOR = 0x1004,
			TEXTURE_BORDER = 0x1005,
			TEXTURE_RED_SIZE = 0x805C,
			TEXTURE_GREEN_SIZE = 0x805D,
			TEXTURE_BLUE_SIZE = 0x805E,
			TEXTURE_ALPHA_SIZE = 0x805F,
			TEXTURE_LUMINANCE_SIZE = 0x8060,
			TEXTURE_INTENSITY_SIZE = 0x8061,
			TEXTURE_PRIORITY = 0x8066,
			TEXTURE_RESIDENT = 0x8067,
		}

		/// <summary>
		/// NEAREST and LINEAR are filter values, while CLAMP and REPEAT are wrap modes.
		/// </summary>
		public enum TextureValue
		{
			NEAREST = 0x2600,
			LINEAR = 0x2601,
			CLAMP = 0x2900,
			REPEAT = 0x2901
		}

		/// <summary>
		/// Clear ORs COLOR_BUFFER_BIT and DEPTH_BUFFER_BIT into its glClear mask and treats 0 as
		/// nothing to clear.
		/// </summary>
		[Flags]
		public enum AttribMask
		{
			CURRENT_BIT = 0x00000001,
			POINT_BIT = 0x00000002,
			LINE_BIT = 0x00000004,
			POLYGON_BIT = 0x00000008,
			POLYGON_STIPPLE_BIT = 0x00000010,
			PIXEL_MODE_BIT = 0x00000020,
			LIGHTING_BIT = 0x00000040,
			FOG_BIT = 0x00000080,
			DEPTH_BUFFER_BIT = 0x00000100,
			ACCUM_BUFFER_BIT = 0x00000200,
			STENCIL_BUFFER_BIT = 0x00000400,
			VIEWPORT_BIT = 0x00000800,
			TRANSFORM_BIT = 0x00001000,
			ENABLE_BIT = 0x00002000,
			COLOR_BUFFER_BIT = 0x00004000,
			HINT_BIT = 0x00008000,
			EVAL_BIT = 0x00010000,
			LIST_BIT = 0x00020000,
			TEXTURE_BIT = 0x00040000,
			SCISSOR_BIT = 0x00080000,
			ALL_ATTRIB_BITS = 0x000fffff,
		}

		#endregion

		#region OpenGL Functions
		/// <summary>
		/// glNormal3fv reads three floats from v, and the normal applies to vertices issued after
		/// it.
		/// </summary>
		[DllImport("opengl32.dll", EntryPoint = "glNormal3fv")]
		public static extern void Normal(ref Math3d.Vector v);

		/// <summary>
		/// Sets up several client arrays from one block laid out as eFormat says; a stride of 0
		/// means the records are packed back to back.
		/// </summary>
		[DllImport("opengl32.dll", EntryPoint = "glInterleavedArrays")]
		public unsafe static extern void InterleavedArrays(
			Array eFormat,
			Int32 nStride,
			void* pPointer
		);

		/// <summary>
		/// GL keeps the pointer and reads through it at the next draw call, which is why DrawLines
		/// and DrawTriangles call DrawElements inside the same fixed block. nSize is components per
		/// vertex, and nStride is the byte distance between vertices.
		/// </summary>
		[DllImport("opengl32.dll", EntryPoint = "glVertexPointer")]
		public unsafe static extern void VertexPointer
		(
			Int32 nSize,
			DataType eType,
			Int32 nStride,
			void* pPointer
		);

		[DllImport("opengl32.dll")]
		public static extern void glEnableClientState(ClientArrayType eArrayType);

		[DllImport("opengl32.dll")]
		public static extern void glDisableClientState(ClientArrayType eArrayType);

		/// <summary>
		/// Emits the vertex at nIndex from the enabled client arrays, between Begin and End.
		/// </summary>
		[DllImport("opengl32.dll", EntryPoint = "glArrayElement")]
		public static extern void ArrayElement(Int32 nIndex);

		/// <summary>
		/// Swap calls this before SwapBuffers.
		/// </summary>
		[DllImport("opengl32.dll")]
		public static extern void glFlush();

		#endregion
	}
}
