/*
 * Builds a black-background scene with a 100 by 100 procedural picture of a seven-lobed outline, a
 * Pampeliska mesh with a half-transparent Phong material, three lights, a rotating track on the
 * mesh and a fixed camera. The picture is filled pixel by pixel from each pixel's distance to the
 * outline, and the finished picture is stored in m_oPicture.
 */
using System;
using Meltevio.Math3d;
using Meltevio.Space;

namespace TestDemo
{
 public class ScenePampeliska : Scene
 {
  class DivnejKruh : Track
  {
   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t, object p)
   {
    float new_t = t * 4*6f;

    m0.Identity();
    m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(new_t / 64)/2, m1);
    m1.Rotate(Matrix.Axis.Z, new_t / 57, m0);

    return m0;
   }
  }
	
  class KrutKamerou : Track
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

  class Pohyb : Track
  {
   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t)
   {
    float new_t = t * 4*3.5f;
    
    m0.Identity();
    m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(new_t / 37)/2, m1);
    m1.Rotate(Matrix.Axis.X, new_t / 45, m0);

    return m0;
   }
  }
  
  
  protected Picture m_oPicture;

  public ScenePampeliska() : base()
  {
   m_oPicture = new Picture(100, 100);
   for(var y = 0; y < m_oPicture.Height; y++)
   {
    for(var x = 0; x < m_oPicture.Width; x++)
    {
     // Offsetting by 49.5 puts the centre between pixels 49 and 50, so the pattern is symmetric
     // over the 100-pixel grid.
     double dx = x - 49.5;
     double dy = y - 49.5;
     
     // dy becomes the distance from the centre, and dx becomes the outline radius at this angle,
     // sin(7θ)*10+30, which swings between 20 and 40 over seven lobes; Atan2 takes x first, so θ
     // is measured from the y axis.
     dy = Math.Sqrt((dx*dx)+(dy*dy));
     dx = Math.Sin(Math.Atan2(x-49.5,y-49.5)*7)*10+30;
     
     // dy is now how far the pixel lies from the outline.
     dy -= dx;
     dy = Math.Abs(dy);
     
     uint palf;
     // Pixels more than 2 away get 0, and closer ones fade linearly from 255 on the outline: at
     // distance 1, dy/2 = 0.5, 0.5*255 = 127.5 truncates to 127, giving 128.
     if (dy > 2)
      palf = 0;
     else
     {
      dy /= 2;
      palf = 255-(uint)(dy*255);
     }
     
     // Multiplying by 0x01000000 puts palf in the top byte of the 32-bit value and leaves the low
     // 24 bits zero.
     m_oPicture.Data[y, x] = (palf * 0x01000000);
    }
   }
   this.Background = new Color(0, 0, 0);

   Mesh oMesh = new Pampeliska(this, 256, 4);
   Material oMat = new Material(this);
   // Later assignments replace earlier ones, so the mesh ends with Ambient 0.2 and Phong shading.
   oMat.Alpha = 0.5f;
   oMat.Shading = Material.ShadingType.None;
   oMat.Ambient = new Color(0, 0, 0);
   oMat.Ambient = new Color(0.2f, 0.2f, 0.2f);
   oMat.Diffuse = new Color(0.8f, 0.8f, 0.8f);
   oMat.Specular = new Color(0, 0, 0);
   oMat.Shading = Material.ShadingType.Phong;
   oMesh.Material = oMat;

      // The three lights sit at (10,0,0), (5,5,0) and (0,10,0), all on the z = 0 plane, each with
      // its own colour.
      Light oLight00 = new Light(this);
      oLight00.Position = new Vector( 10, 0, 0);
      oLight00.Color = new Color(0.8f, 0.0f, 1f);   
      
      Light oLight01 = new Light(this);
      oLight01.Position = new Vector( 5, 5, 0);
      oLight01.Color = new Color(0.0f, 0.8f, 1f);   
      
      Light oLight02 = new Light(this);
      oLight02.Position = new Vector( 0, 10, 0);
      oLight02.Color = new Color(0.4f, 0.4f, 1);
      
      oMesh.Track = new DivnejKruh();

        Camera oCamera = new Camera(this);
   oCamera.Track = new KrutKamerou();
      
      Camera = oCamera;


     }

     public override void End(float t)
     {
  base.End(t);
 }

  }
}
