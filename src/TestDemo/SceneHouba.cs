/*
 * Builds a scene with a wireframe, Phong-shaded Pampeliska mesh lit by three coloured lights and
 * viewed through its own camera. Each frame a DivnejKruh track tilts the mesh about Y and spins it
 * about Z, while the KrutKamerou track holds the camera at a fixed offset. The constructor also
 * fills a 300 by 50 picture with a ring-shaped alpha mask.
 */
namespace TestDemo {

  using System;
  using Meltevio.Math3d;
  using Meltevio.Space;

  public class SceneHouba: Scene {
    /// <summary>
    /// T is t times 24. The Y tilt swings between -0.5 and 0.5, and the Z angle grows steadily as
    /// T/37. The returned m0 is the same field object on every call, so its contents change on the
    /// next call.
    /// </summary>
    class DivnejKruh: Track {
      Matrix m0 = new Matrix();
      Matrix m1 = new Matrix();
      override public object Interpolate(float t, Object p) {
        float T = t * 24;
        m0.Identity();
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(T / 64) / 2, m1);
        m1.Rotate(Matrix.Axis.Z, T / 37, m0);
        return m0;
      }
    }
    /// <summary>
    /// t is ignored, so the returned m1 is the same identity-plus-translation by (2.7, -1.3, 18) on
    /// every frame.
    /// </summary>
    class KrutKamerou: Track {
      Matrix m0 = new Matrix();
      Matrix m1 = new Matrix();
      override public object Interpolate(float t) {
        m0.Identity();
        m0.Translate(2.7f, -1.3f, 18, m1);
        return m1;
      }
    }
    /// <summary>
    /// Works like DivnejKruh, but with T equal to t times 14, a tilt of sin(T/37)/2 about Y, and a
    /// spin of T/45 about X.
    /// </summary>
    class Pohyb: Track {
      Matrix m0 = new Matrix();
      Matrix m1 = new Matrix();
      override public object Interpolate(float t) {
        float T = t * 14f;
        m0.Identity();
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(T / 37) / 2, m1);
        m1.Rotate(Matrix.Axis.X, T / 45, m0);
        return m0;
      }
    }
    protected Picture m_oPicture;

    public SceneHouba() {
      m_oPicture = new Picture(300, 50);
      for (int y = 0; y < m_oPicture.Height; ++y)
        for (int x = 0; x < m_oPicture.Width; ++x) {
          double r = x - 49.5;
          double g = y - 49.5;
          g = Math.Sqrt(r + g * g);
          // The sine of the angle makes the target radius swing between -70 and 130, and g then
          // becomes the absolute gap to that radius.
          r = Math.Sin(Math.Atan2(x - 49.5, y - 49.5) * 1)
             * 100 + 30;
          g -= r;
          g = Math.Abs(g);
          uint alpha;
          if (g > 2.0)
            alpha = 0;
          else {
            // Halving g brings it into 0 to 1, so alpha fades from 255 on the ring to 0 at 2 away.
            g /= 2.0;
            alpha = 255 - (uint)(g * 255);
          }
          // Alpha goes in the top byte, and the +1 sets the lowest byte to 1.
          m_oPicture.Data[y, x] = 0x1000000 * alpha + 1;
        }
      m_oPicture.Preload();
      Background = new Color(0, 0, 0);
      Mesh m;
      m = new Pampeliska(this, 256, 2);
      Material m1 = new Material(this);
      m1.Alpha = 0.7f;
      m1.Shading = Material.ShadingType.None;
      m1.Ambient = new Color(0, 0, 0);
      m1.Wireframe = true;
      m1.Ambient = new Color(1, 0.2f, 0.2f);
      m1.Diffuse = new Color(0.6f, 0, 0);
      m1.Specular = new Color(0.6f, 0, 0);
      
      m1.Shading = Material.ShadingType.Phong;
      
      m.Material = m1;
      Light l;
      // The variable l is reused for three lights placed on the X axis, on the XY diagonal and on
      // the Y axis.
      l = new Light(this);
      l.Position = new Vector(10, 0, 0);
      l.Color = new Color(0.8f, 0, 1);
      l = new Light(this);
      l.Position = new Vector(5, 5, 0);
      l.Color = new Color(1, 0.8f, 1);
      l = new Light(this);
      l.Position = new Vector(0, 10, 0);
      l.Color = new Color(0.4f, 0.4f, 1);
      m.Track = new DivnejKruh();
      Camera c = new Camera(this);
      c.Track = new KrutKamerou();
      Camera = c;
    }

    override public void End(float t) {
      base.End(t);
    }
  }
}
