using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Meltevio.Demo;

namespace Meltevio.Space
{
	/// <summary>
	/// An image drawn flat on the 640x480 screen. Each pixel of Data holds the bytes R, G, B, A in
	/// memory order, as Base.StoreTexture uploads them; row 0 is the top row.
	/// </summary>
	public class Picture
	{
		public uint[,] Data;
		/// <summary>
		/// The pivot, in pixels from the top left corner: Draw puts it on (x, y) and rotates and
		/// zooms about it.
		/// </summary>
		public float CenterX = 0;
		public float CenterY = 0;
		private int m_nTexture = 0;

		/// <summary>
		/// Loads a png, jpg, gif or bmp from the data folder.
		/// </summary>
		public Picture(string strFile)
		{
			using (Bitmap oBitmap = new Bitmap(DataStream.GetPath(strFile)))
			{
				Data = new uint[oBitmap.Height, oBitmap.Width];
				BitmapData oBits = oBitmap.LockBits(new Rectangle(0, 0, oBitmap.Width, oBitmap.Height),
					ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				int[] nRow = new int[oBitmap.Width];
				for (int y = 0; y < oBitmap.Height; y++)
				{
					Marshal.Copy(new IntPtr(oBits.Scan0.ToInt64() + (long)y * oBits.Stride), nRow, 0, nRow.Length);
					for (int x = 0; x < nRow.Length; x++)
					{
						// ARGB as a number: swap red and blue to get R, G, B, A in memory order.
						uint n = (uint)nRow[x];
						Data[y, x] = (n & 0xff00ff00) | ((n >> 16) & 0xff) | ((n & 0xff) << 16);
					}
				}
				oBitmap.UnlockBits(oBits);
			}
		}

		/// <summary>
		/// A blank, fully transparent picture.
		/// </summary>
		public Picture(int nWidth, int nHeight)
		{
			Data = new uint[nHeight, nWidth];
		}

		public int Width
		{
			get { return Data.GetLength(1); }
		}

		public int Height
		{
			get { return Data.GetLength(0); }
		}

		/// <summary>
		/// Uploads Data as the picture's texture.
		/// </summary>
		public void Preload()
		{
			if (m_nTexture == 0) m_nTexture = Base.CreateTexture();
			Base.StoreTexture(m_nTexture, this);
		}

		public void Draw(float x, float y, float fRotate, float fZoom)
		{
			Draw(x, y, fRotate, fZoom, 1);
		}

		/// <summary>
		/// Draws the picture with its pivot on (x, y), y growing downwards, turned by fRotate
		/// radians, scaled by fZoom and blended by fAlpha.
		/// </summary>
		public void Draw(float x, float y, float fRotate, float fZoom, float fAlpha)
		{
			if (m_nTexture == 0) Preload();

			Base.ObjectMode = false;
			Base.DepthTest = false;
			Base.Lighting = false;
			Base.Texturing = true;
			Base.Blending = true;
			Base.ActivateTexture(m_nTexture);
			Base.Color(1, 1, 1, fAlpha);

			float fCos = (float)Math.Cos(fRotate) * fZoom;
			float fSin = (float)Math.Sin(fRotate) * fZoom;
			Base.Begin(Base.BeginMode.QUADS);
			for (int i = 0; i < 4; i++)
			{
				// Corners in the order top left, top right, bottom right, bottom left.
				float u = (i == 1 || i == 2) ? 1 : 0;
				float v = (i >= 2) ? 1 : 0;
				float dx = u * Width - CenterX;
				float dy = v * Height - CenterY;
				Base.TexCoord(u, v);
				Base.Vertex(x + dx * fCos - dy * fSin, -(y + dx * fSin + dy * fCos));
			}
			Base.End();
		}
	}
}
