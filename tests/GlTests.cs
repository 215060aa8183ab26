using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Meltevio.Demo;
using Meltevio.Math3d;
using Meltevio.Space;
using Xunit;
using Color = Meltevio.Space.Color;

namespace Meltevio.Tests
{
	/// <summary>
	/// Runs under Xvfb. A GL context and the forms belong to the thread that made them, so every
	/// GL test runs on one thread of its own.
	/// </summary>
	public class GlTests
	{
		private static readonly BlockingCollection<Action> s_oQueue = new BlockingCollection<Action>();
		private static Context s_oContext;
		private static Form s_oForm;

		static GlTests()
		{
			Thread oThread = new Thread(() => { foreach (Action a in s_oQueue.GetConsumingEnumerable()) a(); });
			oThread.IsBackground = true;
			oThread.Start();
		}

		/// <summary>
		/// Runs the action on the GL thread, in a 640x480 window's context.
		/// </summary>
		private static void OnGlThread(Action oAction)
		{
			ExceptionDispatchInfo oError = null;
			ManualResetEventSlim oDone = new ManualResetEventSlim();
			s_oQueue.Add(() =>
			{
				try
				{
					if (s_oContext == null)
					{
						s_oForm = new Form();
						s_oForm.ClientSize = new Size(640, 480);
						s_oForm.Show();
						s_oContext = Base.CreateContext(s_oForm);
					}
					Base.Context = s_oContext;
					Base.Resize(640, 480, 1.0f);
					oAction();
				}
				catch (Exception e)
				{
					oError = ExceptionDispatchInfo.Capture(e);
				}
				oDone.Set();
			});
			oDone.Wait();
			if (oError != null) oError.Throw();
		}

		[DllImport("libGL.so.1")]
		private static extern void glReadBuffer(int nMode);

		[DllImport("libGL.so.1")]
		private static extern void glReadPixels(int x, int y, int nWidth, int nHeight, int nFormat, int nType, byte[] pData);

		/// <summary>
		/// R, G, B of the pixel at (x, y) of the buffer being drawn, y counted from the top.
		/// </summary>
		private static byte[] Pixel(int x, int y)
		{
			byte[] oPixel = new byte[4];
			glReadBuffer(0x0405);
			glReadPixels(x, 479 - y, 1, 1, 0x1908, 0x1401, oPixel);
			return new byte[] { oPixel[0], oPixel[1], oPixel[2] };
		}

		/// <summary>
		/// The pixel as the screen shows it, once the buffers are swapped.
		/// </summary>
		private static byte[] ScreenPixel(int x, int y)
		{
			using (Bitmap oBitmap = new Bitmap(1, 1))
			{
				using (Graphics oGraphics = Graphics.FromImage(oBitmap))
				{
					oGraphics.CopyFromScreen(s_oForm.PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1));
				}
				System.Drawing.Color c = oBitmap.GetPixel(0, 0);
				return new byte[] { c.R, c.G, c.B };
			}
		}

		private class Recorder : DemoEffect
		{
			public string m_strName;
			public List<string> m_oLog;

			public void Render(float t)
			{
				m_oLog.Add(m_strName + " " + t.ToString("0.0") + " " + Demo.Demo.CurrentNormalTime.ToString("0.00"));
			}
		}

		[Fact]
		public void TimelineRendersTheSegmentInLayerOrderWithLocalTimesAndSwaps()
		{
			OnGlThread(() =>
			{
				List<string> oLog = new List<string>();
				DemoLoop oLoop = new DemoLoop();
				oLoop.Register(new Recorder { m_strName = "a", m_oLog = oLog }, "a");
				oLoop.Register(new Recorder { m_strName = "b", m_oLog = oLog }, "b");
				oLoop.Register(new Recorder { m_strName = "c", m_oLog = oLog }, "c");
				oLoop.Register(new Clear(new Color(0, 0, 1)), "clear");
				oLoop.AddLayer(0, 10000, 1, "a");
				oLoop.AddLayer(2000, 6000, 0, "b");
				oLoop.AddLayer(5000, 9000, 2, "c");
				oLoop.AddLayer(5000, 6000, -1, "clear");
				oLoop.Init();

				oLoop.Render(1.0f);
				Assert.Equal(new[] { "a 1.0 0.10" }, oLog);
				oLog.Clear();
				oLoop.Render(5.5f);
				Assert.Equal(new[] { "b 3.5 0.88", "a 5.5 0.55", "c 0.5 0.13" }, oLog);
				Assert.Equal(new byte[] { 0, 0, 255 }, ScreenPixel(320, 240));
				oLog.Clear();
				oLoop.Render(9.5f);
				Assert.Equal(new[] { "a 9.5 0.95" }, oLog);

				// The whole frame reaches the window: a picture over its bottom rows shows there.
				Picture oPicture = new Picture(64, 4);
				for (int y = 0; y < 4; y++)
					for (int x = 0; x < 64; x++)
						oPicture.Data[y, x] = 0xff0000ffu;
				oPicture.CenterX = 32;
				oPicture.CenterY = 2;
				Base.Clear(true, true);
				oPicture.Draw(320, 460, 0, 10);
				Base.Swap();
				Assert.Equal(new byte[] { 255, 0, 0 }, ScreenPixel(320, 465));
			});
		}

		[Fact]
		public void PictureDrawsItsPivotOnThePointBlendedByAlpha()
		{
			OnGlThread(() =>
			{
				Base.ClearColor = new Color(0, 0, 0);
				Base.Clear(true, true);
				Picture oPicture = new Picture(4, 4);
				for (int y = 0; y < 4; y++)
					for (int x = 0; x < 4; x++)
						oPicture.Data[y, x] = y < 2 ? 0xff0000ffu : 0xff00ff00u;
				oPicture.CenterX = 2;
				oPicture.CenterY = 2;

				// Zoom 10 about the pivot: red top half over 300..340 x 220..240, green below.
				oPicture.Draw(320, 240, 0, 10);
				Assert.Equal(new byte[] { 255, 0, 0 }, Pixel(320, 228));
				Assert.Equal(new byte[] { 0, 255, 0 }, Pixel(320, 248));
				Assert.Equal(new byte[] { 0, 0, 0 }, Pixel(290, 225));
				Assert.Equal(new byte[] { 0, 0, 0 }, Pixel(320, 265));

				// A half turn puts green on top, and alpha 0.5 blends it with what is there.
				oPicture.Draw(320, 100, (float)Math.PI, 10, 0.5f);
				byte[] oTop = Pixel(320, 92);
				Assert.InRange(oTop[1], 120, 135);
				Assert.Equal(0, oTop[0]);
				Assert.InRange(Pixel(320, 108)[0], 120, 135);
			});
		}

		[Fact]
		public void SceneDrawsALitCubeOverItsBackground()
		{
			OnGlThread(() =>
			{
				Scene oScene = new Scene();
				oScene.Background = new Color(0, 0, 1);
				Mesh oCube = new Cube(oScene, 2);
				Material oMaterial = new Material(oScene);
				oMaterial.Alpha = 1;
				oMaterial.Shading = Material.ShadingType.Gouraud;
				oMaterial.Diffuse = new Color(1, 0, 0);
				oCube.Material = oMaterial;
				Light oLight = new Light(oScene);
				oLight.Color = new Color(1, 1, 1);
				oLight.Position = new Vector(0, 0, 10);
				oScene.Camera = new Camera(oScene);
				oScene.Camera.Position = new Vector(0, 0, 10);

				oScene.Render(0);
				byte[] oCentre = Pixel(320, 240);
				Assert.InRange(oCentre[0], 200, 255);
				Assert.Equal(0, oCentre[1]);
				Assert.Equal(0, oCentre[2]);
				Assert.Equal(new byte[] { 0, 0, 255 }, Pixel(10, 10));

				// Split after it was drawn, the cube is lit as before.
				oCube.Multiply();
				oScene.Render(0);
				Assert.InRange(Pixel(320, 240)[0], 200, 255);
			});
		}

		[Fact]
		public void RotozoomRingFadesOutAndItsMushroomsFadeInAndOut()
		{
			OnGlThread(() =>
			{
				TestDemo.Roto01 oRoto = new TestDemo.Roto01();
				// The ring's alpha fades from 155 on it to none, and never wraps past that.
				Picture oRing = (Picture)typeof(TestDemo.Roto01).GetField("m_oPicture", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oRoto);
				foreach (uint n in oRing.Data) Assert.InRange(n >> 24, 0u, 155u);

				// Over white, the mushrooms show their own colour in full mid-layer, and only partly
				// half a second before the layer ends at 82.
				FieldInfo oClock = typeof(Demo.Demo).GetField("fLastTime", BindingFlags.NonPublic | BindingFlags.Static);
				Func<float, bool> fShowsFullColour = fTime =>
				{
					oClock.SetValue(null, fTime);
					Base.ClearColor = new Color(1, 1, 1);
					Base.Clear(true, true);
					oRoto.Render(fTime - 73);
					for (int y = 0; y < 480; y += 4)
						for (int x = 0; x < 640; x += 4)
						{
							byte[] oPixel = Pixel(x, y);
							if (oPixel[0] == 255 && oPixel[1] == 201 && oPixel[2] == 114) return true;
						}
					return false;
				};
				Assert.True(fShowsFullColour(77));
				Assert.False(fShowsFullColour(81.5f));
			});
		}

		[Fact]
		public void RunEndsAtTheExitLayerOrWithoutMusic()
		{
			string strFolder = Path.Combine(Path.GetTempPath(), "run-" + Guid.NewGuid());
			Directory.CreateDirectory(strFolder);
			string strOld = DataStream.Folder;
			TextWriter oOut = Console.Out;
			StringWriter oWriter = new StringWriter();
			DataStream.Folder = strFolder;
			Console.SetOut(oWriter);
			try
			{
				List<string> oLog = new List<string>();
				OnGlThread(() =>
				{
					Demo.Demo.Init(320, 200);
					Demo.Demo.AddLayer(0, 1, 0, "exit");
					Demo.Demo.Run();
				});
				Assert.Contains("Not MP3.", oWriter.ToString());

				File.WriteAllBytes(Path.Combine(strFolder, "meam.mp3"), new byte[1234]);
				OnGlThread(() =>
				{
					Demo.Demo.Init(320, 200);
					Demo.Demo.Register(new Recorder { m_strName = "r", m_oLog = oLog }, "recorder");
					Demo.Demo.AddLayer(0, 0.2f, 0, "recorder");
					Demo.Demo.AddLayer(0.2f, 1, 0, "exit");
					Demo.Demo.Run();
				});
				Assert.Contains("[1234 bytes]", oWriter.ToString());
				Assert.NotEmpty(oLog);
				Assert.InRange(Demo.Demo.CurrentTime, 0.2f, 1);
			}
			finally
			{
				Console.SetOut(oOut);
				DataStream.Folder = strOld;
				Directory.Delete(strFolder, true);
			}
		}
	
		[Fact]
		public void StartPlacesEveryEffectAndTheWholeTimelineDraws()
		{
			OnGlThread(() =>
			{
				// Throws on an unknown name or a data file that is missing or can't be read.
				TestDemo.Program.Setup();

				BindingFlags eStatic = BindingFlags.NonPublic | BindingFlags.Static;
				BindingFlags eField = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
				DemoLoop oLoop = (DemoLoop)typeof(Demo.Demo).GetField("m_oDemoLoop", eStatic).GetValue(null);
				ArrayList oRegistered = new ArrayList(((Hashtable)typeof(DemoLoop).GetField("oEffects", eField).GetValue(oLoop)).Values);
				Assert.Equal(46 + 3, oRegistered.Count);
				oLoop.Init();

				HashSet<object> oPlaced = new HashSet<object>();
				foreach (object oSegment in (Array)typeof(DemoLoop).GetField("oRunLayers", eField).GetValue(oLoop))
				{
					foreach (object oRun in (Array)oSegment.GetType().GetField("m_oEffects").GetValue(oSegment))
					{
						oPlaced.Add(oRun.GetType().GetField("m_oEffect").GetValue(oRun));
					}
				}
				Assert.All(oRegistered.ToArray(), o => Assert.Contains(o, oPlaced));

				// Plays the timeline through, the clock in step, until the exit layer closes it.
				FieldInfo oClock = typeof(Demo.Demo).GetField("fLastTime", eStatic);
				DemoWindow oWindow = null;
				foreach (object o in oRegistered) if (o is DemoWindow) oWindow = (DemoWindow)o;
				for (float t = 0; !oWindow.IsClosed; t += 0.5f)
				{
					Assert.True(t < 240);
					oClock.SetValue(null, t);
					oLoop.Render(t);
				}
			});
		}
	}
}
