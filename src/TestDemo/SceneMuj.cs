/*
 * Builds a scene with one size-4 cube on a rotating track and a camera held at a fixed offset, and
 * renders it each frame. Each track keeps its matrices as fields, rebuilds them from identity on
 * every call and returns the same instance each time. Render brackets child rendering between
 * Begin and End and gives the cube a wireframe material on the first frame only.
 */
using System;
using Meltevio.Math3d;
using Meltevio.Space;
using Meltevio.Util;

namespace TestDemo
{
 public class SceneMuj : Scene
 {
  private class DivnejKruh : Track
  {
   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t, object p)
   {
    // 4*6 = 24 time units per unit of t; at t = 1, new_t = 24, which gives a Y tilt of
    // sin(24/64)/2 ≈ 0.18 and a Z angle of 24/57 ≈ 0.42.
    float new_t = t * 4*6f;

    m0.Identity();
    // m0 and m1 swap roles as source and target, so m0, the last call's target, holds the result;
    // the next Interpolate overwrites it.
    m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(new_t / 64)/2, m1);
    m1.Rotate(Matrix.Axis.Z, new_t / 57, m0);

    return m0;
   }
  }
	
  private class KrutKamerou : Track
  {
   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t)
   {
    m0.Identity();
    // The result depends only on the constant offset (1, 0, 15), so the camera is the same for
    // every t.
    m0.Translate(1,0,15, m1);
		
    return m1;
   }
  }

  private class Pohyb : Track
  {
   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t)
   {
    float new_t = t * 4*3.5f;
    
    m0.Identity();
    m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(new_t / 37)/2, m1);
    m1.Rotate(Matrix.Axis.Y, new_t / 45, m0);

    return m0;
   }
  }
  
  private Mesh oKrychle;
  
  protected Picture m_oPicture;

  public SceneMuj()
  {
   oKrychle = new Cube(this, 4);
   oKrychle.Track = new DivnejKruh();

   Camera oCamera = new Camera(this);
   oCamera.Track = new KrutKamerou();
   Camera = oCamera;
  }

     public override void Render(float time)
     {
            // Begin must run before the children render and End after them; all three receive the
            // same time.
            Begin(time);
      // The material is made on the first frame only. Shading is set twice; only the last value,
      // Phong, takes effect.
      if (oKrychle.Material == null) {
        Material m = new Material(this);
        m.Alpha = 0.9f;
        m.Shading = Material.ShadingType.Flat;
        m.Ambient = new Color(0.2f, 0.2f, 0.2f);
        m.Diffuse = new Color(0.8f, 0.8f, 0.8f);
        m.Specular = new Color(1, 1, 1);
        m.Shading = Material.ShadingType.Phong;
        m.Wireframe = true;
        oKrychle.Material = m;
      }

      Children.Render(time);

      End(time);
     }
 }
}
