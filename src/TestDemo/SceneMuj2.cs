/*
 * Sets up the same cube, rotating track and fixed camera as SceneMuj, but has no Render override
 * and assigns no material. Its rates are written as 24 and 14, equal to SceneMuj's 4*6 and 4*3.5.
 */
using System;
using Meltevio.Math3d;
using Meltevio.Space;
using Meltevio.Util;

namespace TestDemo
{
 public class SceneMuj2 : Scene
 {
  private class DivnejKruh : Track
  {
   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t, object p)
   {
    float new_t = t * 24;

    m0.Identity();
    m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(new_t / 64)/2, m1);
    m1.Rotate(Matrix.Axis.Z, new_t / 57, m0);

    // The same m0 instance is returned on every call, so a caller must use it before the next
    // Interpolate rebuilds it.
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
    float new_t = t * 14;
    
    m0.Identity();
    m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(new_t / 37)/2, m1);
    m1.Rotate(Matrix.Axis.Y, new_t / 45, m0);

    return m0;
   }
  }
      
  private Mesh oKrychle;
  
  protected Picture m_oPicture;

  public SceneMuj2()
  {
   // The cube gets a track but no material here.
   oKrychle = new Cube(this, 4);
   oKrychle.Track = new DivnejKruh();

   Camera oCamera = new Camera(this);
   oCamera.Track = new KrutKamerou();
   Camera = oCamera;
  }
 }
}
