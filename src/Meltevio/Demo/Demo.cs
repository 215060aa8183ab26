using System;
using System.Windows.Forms;
using System.Collections;

namespace Meltevio.Demo
{
	/// <summary>
	/// Demo is a static class implementing the 1k demo framework.
	/// </summary>
	public abstract class Demo
	{
		private const uint BASSVERSION = 0x00060001;

		private static int nFrames = 0;
		private static float fLastTime = 1.0f;
		private static DemoWindow oWindow;
		private static DemoLoop m_oDemoLoop = null;
		public static float CurrentNormalTime = 0;
		public static bool Fullscreen = false;
		private static long m_nFrequency;
		private static long m_nCounterStart;
		public static float CurrentTime
		{
			get { return fLastTime; }
		}

		/// <summary>
		/// Whole seconds and the remainder are converted separately so that large tick counts don't
		/// lose precision in float. For example, a frequency of 10,000,000 and 25,000,000 elapsed
		/// ticks give 2 + 0.5 = 2.5 s.
		/// </summary>
		private static float GetCurrentTime()
		{
			long nTicks;
			DemoWindow.QueryPerformanceCounter(out nTicks);

			// compute whole seconds
			fLastTime = (nTicks - m_nCounterStart) / m_nFrequency;
			
			// compute fraction of a second
			long nRemainder = (nTicks - m_nCounterStart) % m_nFrequency;
			fLastTime += (float)nRemainder / m_nFrequency;

			return fLastTime;
		}

		public static string Title
		{
			get { return oWindow.Title; }
			set { oWindow.Title = value; }
		}

		/// <summary>
		/// Performs initialization functions (creating OpenGL window, initializing OpenGL).
		/// </summary>
		/// <param name="nWidth">Specifies the width of the OpenGL window.</param>
		/// <param name="nHeight">Specifies the height of the OpenGL window.</param>
		public static void Init(int nWidth, int nHeight)
		{		
			oWindow = new DemoWindow();
			oWindow.Fullscreen	= Fullscreen;
			oWindow.nWidth		= nWidth;
			oWindow.nHeight		= nHeight;

			m_oDemoLoop = new DemoLoop();

			// Registering the window as an effect lets it be placed on the timeline under the name
			// "exit".
			Register(oWindow, "Exit");
			oWindow.Init();
		}

		public static void Register(DemoEffect oEffect)
		{
			string strName = oEffect.GetType().ToString();
			// This strips the namespace, so "Meltevio.Demo.Foo" becomes "foo" after lowercasing.
			int nDot = strName.LastIndexOf('.');
			if(nDot >= 0) strName = strName.Substring(nDot + 1);
			Register(oEffect, strName);
		}

		/// <summary>
		/// Registers a demo scene to be used.
		/// </summary>
		/// <param name="oEffect">Registers a demo scene to be used.</param>
		/// <param name="strName">The name of the scene that is used to add it to the demo timeline.</param>
		public static void Register(DemoEffect oEffect, string strName)
		{
			// Names are lowercased here and in AddLayer, so lookups ignore case.
			m_oDemoLoop.Register(oEffect, strName.ToLower());
		}

		/// <summary>
		/// Adds a demo scene (registered under a name) to the demo timeline. When scene2 has a higher
		/// layer than scene1, scene2 is rendered after scene1.
		/// </summary>
		/// <param name="fStart">Time in seconds when the scene starts.</param>
		/// <param name="fEnd">Time in seconds when the scene ends.</param>
		/// <param name="nLayer">Specifies the layer of the scene (0 = lowest, LONG_MAX = highest).</param>
		/// <param name="strName">Name under which the scene was registered.</param>
        public static void AddLayer(float fStart, float fEnd, int nLayer, string strName)
		{
			// Seconds are truncated to whole milliseconds, so 1.2345 becomes 1234.
			m_oDemoLoop.AddLayer((int)(fStart * 1000.0f), (int)(fEnd * 1000.0f), nLayer, strName.ToLower());
		}

		/// <summary>
		/// Runs the demo. It does not return until the user exits the application.
		/// </summary>
		public static void Run()
		{
			m_oDemoLoop.Init();

			// check the correct BASS version was loaded
			if (Bass.BASS_GetVersion() != BASSVERSION) {
				Console.WriteLine("BASS version 1.6 was not loaded.");
				return;
			}

			if (!Bass.BASS_Init(-1, 44100, 0, IntPtr.Zero)) {
				Console.WriteLine("Can't initialize device.");
				return;
			}

			IntPtr hstream = Bass.BASS_StreamCreateFile(false, DataStream.GetPath("meam.mp3"), 0, 0, 0);
			if(hstream != IntPtr.Zero) {
				ulong nLength = Bass.BASS_StreamGetLength(hstream);
				Console.Write("streaming file [" + nLength + " bytes]");
			} else {
				Console.WriteLine("Not MP3.");
				Bass.BASS_Free();
				if(Fullscreen) DemoWindow.ShowCursor(true);
				return;
			}
			Bass.BASS_Start();
			Bass.BASS_StreamPlay(hstream, false, 0); // play the stream (keeping any previous EAXmode)

			// The timer baseline is taken after playback starts, so time zero lines up with the
			// start of the music.
			DemoWindow.QueryPerformanceFrequency(out m_nFrequency);
			DemoWindow.QueryPerformanceCounter(out m_nCounterStart);

			while(!oWindow.IsClosed) {
				m_oDemoLoop.Render(GetCurrentTime());
				nFrames++;

				DemoWindow.WinMessage wd;
				// Only one message is handled per frame, so rendering never blocks waiting for
				// input.
				if(DemoWindow.PeekMessage(out wd, 0, 0, 0, 1)) {
					DemoWindow.TranslateMessage(ref wd);
					DemoWindow.DispatchMessage(ref wd);
				}
			}

			Bass.BASS_Free();
			if(Fullscreen) DemoWindow.ShowCursor(true);
		}

		/// <summary>
		/// Displays some statistics about the demo. This function is only meant for debug purposes and should
		/// not be used in the final demo as it takes the app out of fullscreen mode.
		/// </summary>
		public static void ShowStats()
		{
			MessageBox.Show("time: " + fLastTime + "\nframes: " + nFrames + "\nfps: " + nFrames / fLastTime, "Stats");
		}
	}

	/// <summary>
	/// Implements a demo timeline.
	/// </summary>
	public class DemoLoop
	{
		protected Hashtable oEffects		= new Hashtable();
		protected ArrayList oLayers			= new ArrayList();

		protected class Layer
		{
			public int m_nStart;
			public int m_nEnd;
			public int m_nLayer;
			public DemoEffect m_oEffect;
			public Layer(int nStart, int nEnd, int nLayer, DemoEffect oEffect)
			{
				m_nStart	= nStart;
				m_nEnd		= nEnd;
				m_nLayer	= nLayer;
				m_oEffect	= oEffect;
			}
		}

		protected SortedList oTimeList		= new SortedList();
		
		protected class RunEffect
		{
			public DemoEffect m_oEffect;
			public float m_fSub;
			public float m_fDiv;
		}

		protected class RunLayer
		{
			public RunEffect[] m_oEffects;
			public float m_fStart;
			public float m_fEnd;

			public void Render(float t)
			{
				for(int i=0; i<m_oEffects.Length; i++) {
					float fLocal = t - m_oEffects[i].m_fSub;
					Demo.CurrentNormalTime = fLocal / m_oEffects[i].m_fDiv;
					m_oEffects[i].m_oEffect.Render(fLocal);
				}

				Base.Swap();
			}
		}

		protected RunLayer[] oRunLayers = null;

		public void Register(DemoEffect oEffect, string strName)
		{
			if(oEffects.Contains(strName)) throw new Exception("Effect '" + strName + "' is already registered.");
			oEffects.Add(strName, oEffect);
		}

		/// <summary>
		/// Adds a demo scene (registered under a name) to the demo timeline.
		/// </summary>
		/// <param name="nStart">Time in miliseconds when the scene starts.</param>
		/// <param name="nEnd">Time in miliseconds when the scene ends.</param>
		/// <param name="nLayer">Specifies the layer of the scene (0 = lowest, LONG_MAX = highest).</param>
		/// <param name="strName">Name under which the scene was registered.</param>
		public void AddLayer(int nStart, int nEnd, int nLayer, string strName)
		{
			DemoEffect oEffect = (DemoEffect)oEffects[strName];
			if(oEffect == null) throw new Exception("Effect '" + strName + "' not found.");
			// This also guarantees a nonzero duration, which is used as a divisor.
			if(nStart >= nEnd) throw new Exception("Start time is greater than or equal to end time.");
			oLayers.Add(new Layer(nStart, nEnd, nLayer, oEffect));
			// The SortedList indexer returns null for a missing key. Checking first avoids Add
			// throwing when several scenes share a start or end time.
			if(oTimeList[nStart] == null) oTimeList.Add(nStart, nStart);
			if(oTimeList[nEnd] == null) oTimeList.Add(nEnd, nEnd);
		}

		public void Init()
		{
			SortedList oStackList = new SortedList();

			oRunLayers = new RunLayer[oTimeList.Count];
			for(int i=0; i<oTimeList.Count; i++) {
				int nTime = (int)oTimeList.GetByIndex(i);
				float fTime = nTime / 1000.0f;
				oRunLayers[i] = new RunLayer();

				oRunLayers[i].m_fStart = fTime;
				// Each segment ends exactly where the next one begins.
				if(i > 0) oRunLayers[i-1].m_fEnd = fTime;

				// find all active effects and stack them
				oStackList.Clear();
				for(int j=0; j<oLayers.Count; j++) {
					Layer oLayer = (Layer)oLayers[j];
					// The start is inclusive and the end exclusive. At the last time point no
					// layer is active, so that segment renders nothing and only swaps.
					if(oLayer.m_nStart <= nTime && nTime < oLayer.m_nEnd) {
						// The fraction j/Count is always below 1, so it only breaks ties within
						// one layer by insertion order. It also keeps SortedList keys distinct,
						// since duplicate keys would make Add throw.
						float fStackKey = oLayer.m_nLayer + (float)j / oLayers.Count;
						oStackList.Add(fStackKey, oLayer);
					}
				}

				// create render list
				oRunLayers[i].m_oEffects = new RunEffect[oStackList.Count];
				for(int j=0; j<oStackList.Count; j++) {
					Layer oLayer = (Layer)oStackList.GetByIndex(j);
					oRunLayers[i].m_oEffects[j] = new RunEffect();
					oRunLayers[i].m_oEffects[j].m_fSub = oLayer.m_nStart / 1000.0f;
					oRunLayers[i].m_oEffects[j].m_fDiv = (oLayer.m_nEnd - oLayer.m_nStart) / 1000.0f;
					oRunLayers[i].m_oEffects[j].m_oEffect = oLayer.m_oEffect;
				}
			}		
			// Init requires at least one AddLayer call, because otherwise this index is -1 and
			// throws. The last segment is given an effectively endless end time.
			oRunLayers[oTimeList.Count-1].m_fEnd = 1000000.0f;

			// clean up
			oEffects.Clear();
			oLayers.Clear();
			oTimeList.Clear();
			GC.Collect();
		}

		private int nLastLayer = 0;
		public void Render(float t)
		{
			// Most frames fall in the same segment as the previous frame, so that segment is tried
			// first. Otherwise the search wraps around from the next one. If t is before the first
			// start, nothing is rendered and nothing is swapped.
			if(oRunLayers[nLastLayer].m_fStart <= t && t < oRunLayers[nLastLayer].m_fEnd) {
				oRunLayers[nLastLayer].Render(t);
			} else {
				int nLayer = (nLastLayer + 1) % oRunLayers.Length;
				while(nLayer != nLastLayer) {
					if(oRunLayers[nLayer].m_fStart <= t && t < oRunLayers[nLayer].m_fEnd) {
						oRunLayers[nLayer].Render(t);
						nLastLayer = nLayer;
						break;
					}
					nLayer = (nLayer + 1) % oRunLayers.Length;
				}
			}
		}
	}
}
