using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Meltevio.Demo
{
	/// <summary>
	/// The window the demo draws into. Registered on the timeline as "exit": rendering it closes
	/// the demo.
	/// </summary>
	public class DemoWindow : Form, DemoEffect
	{
		public bool Fullscreen = false;
		public int nWidth = 640;
		public int nHeight = 480;
		private bool m_bClosed = false;

		[StructLayout(LayoutKind.Sequential)]
		public struct WinMessage
		{
			public IntPtr hWnd;
			public uint nMessage;
			public IntPtr wParam;
			public IntPtr lParam;
			public uint nTime;
			public int nX;
			public int nY;
		}

		[DllImport("kernel32.dll")]
		public static extern bool QueryPerformanceCounter(out long nCount);

		[DllImport("kernel32.dll")]
		public static extern bool QueryPerformanceFrequency(out long nFrequency);

		[DllImport("user32.dll")]
		public static extern bool PeekMessage(out WinMessage oMessage, int hWnd, uint nFilterMin, uint nFilterMax, uint nRemove);

		[DllImport("user32.dll")]
		public static extern bool TranslateMessage(ref WinMessage oMessage);

		[DllImport("user32.dll")]
		public static extern IntPtr DispatchMessage(ref WinMessage oMessage);

		[DllImport("user32.dll")]
		public static extern int ShowCursor(bool bShow);

		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		public bool IsClosed
		{
			get { return m_bClosed; }
		}

		/// <summary>
		/// Shows the window at nWidth x nHeight, or over the whole screen, and makes its OpenGL
		/// context current.
		/// </summary>
		public void Init()
		{
			ClientSize = new Size(nWidth, nHeight);
			if (Fullscreen)
			{
				FormBorderStyle = FormBorderStyle.None;
				WindowState = FormWindowState.Maximized;
				ShowCursor(false);
			}
			Show();
			Base.CreateContext(this);
			Base.Resize(ClientSize.Width, ClientSize.Height, 1.0f);
		}

		protected override void OnClosed(EventArgs e)
		{
			m_bClosed = true;
			base.OnClosed(e);
		}

		public void Render(float t)
		{
			m_bClosed = true;
		}
	}
}
