/*
 * Lays out a 16 by 16 grid of copies of a stretched wireframe cube. All copies share one track,
 * which places each copy by its packed grid index and ripples it in z. The camera slowly turns
 * about z, and the template cube is disposed once the copies exist.
 */
using System;
using Meltevio.Math3d;
using Meltevio.Space;

namespace TestDemo
{
 public class ScenePivka : Scene
 {
  class KrutKamerou : Track
  {
   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t)
   {
    float new_t = t * 34;
    
    m0.Identity();
    // The chain alternates m0 and m1: turn about Z by new_t/87, tilt -π/3 about X, move by
    // (0,80,250) then (0,-8,0), and turn π about Z; m1, the last target, is returned.
    m0.Rotate(Matrix.Axis.Z, new_t / 87, m1);
    m1.Rotate(Matrix.Axis.X, -(float)Math.PI / 3, m0);
    m0.Translate(0, 80, 250, m1);
    m1.Translate(0, -8, 0, m0);
    m0.Rotate(Matrix.Axis.Z, (float)Math.PI, m1);
    
    return m1;
   }
  }
  class DivnejKruh : Track
  {
   private Matrix m0 = new Matrix();

   public override object Interpolate(float t, object p)
   {
    float new_t = t * 34;
    
    m0.Identity();
    
    int x, y;
    float x0, y0, tt;
        
    tt = new_t / 7 - 8 ;
        
    // tt fades the ripple in: it stays 0 until new_t = 56 (t ≈ 1.65), then rises to 8 at new_t =
    // 112 (t ≈ 3.29) and is held there.
    if (tt < 0) tt = 0;
    if (tt > 8) tt = 8;
    
    int tmp = (int)p;

    // TrackParam holds y above the low 8 bits and x in the low byte; for p = (3 << 8) + 5 = 773, y
    // = 3 and x = 5.
    y = tmp >> 8;
    x = tmp & 0xff;

    x0 = x;
    y0 = y;
        
    // Centring maps 0..15 to -7.5..7.5, so xR and yR span -120..120, and zR rises with distance
    // from the centre: for x = 5, y = 3, r ≈ 5.15 and zR ≈ 0.59.
    x0 -= 7.5f;
    y0 -= 7.5f;
    
    float xR = x0 * 16;
    float yR = y0 * 16;
    float zR = (float)Math.Sqrt(x0 * x0 + y0 * y0) * 4 - 20;
    
    // This shift comes after xR and yR are set, so time moves only the wave phase, not the grid
    // position; the ripple's size is at most tt*2 = 16.
    x0 += new_t / 27;
    y0 += new_t / 27;
    
    zR += (float)Math.Sin(x0) * (float)Math.Cos(y0) * tt * 2;
    
     // Only row 3 of the identity matrix is changed, so each copy gets a translation and no
     // rotation.
     m0.m[3, 0] = xR;
     m0.m[3, 1] = yR;
     m0.m[3, 2] = zR;

    return m0;
   }
  }
      
  public ScenePivka() : base()
  {
   int x, y;
   Material oMat = new Material(this);
   oMat.Alpha = 0.5f;
   oMat.Shading = Material.ShadingType.None;
   oMat.Ambient = new Color(1, 0.8f, 0);
   oMat.Wireframe = true;
   Mesh oMesh = new Cube(this, 8);
   oMesh.Scale(1, 1, 4);
   oMesh.Material = oMat;

   Track oTrack = new DivnejKruh();

   for (y = 0; y < 16; y++)
   {
    for (x = 0; x < 16; x++)
    {
     // All 256 copies share one track instance and its m0, and differ only in TrackParam.
     Mesh oNewMesh = new Mesh(oMesh); // "copy"
     oNewMesh.Track = oTrack;
     oNewMesh.TrackParam = (y << 8) + x;
    }
   }
   
   oMesh.Dispose();
   
      Camera oCamera = new Camera(this);
   oCamera.Track = new KrutKamerou();
      
      Camera = oCamera;


     }
 }
}
