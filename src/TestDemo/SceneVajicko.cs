/*
 * Builds a light-yellow scene. A refined tetrahedron mesh hangs under a primitive driven by Pohyb,
 * and 13 clones of it share one track that moves each clone along a looping orbit chosen by its
 * index. The template mesh is disposed after cloning, and the camera swings and turns about z.
 */
using System;
using Meltevio.Math3d;
using Meltevio.Space;

namespace TestDemo
{
 public class SceneVajicko : Scene
 {
  class DivnejKruh : Track
  {
   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t, object p)
   {
    int j = (int)p;
    float new_t = t * 14;
    float i = j;
    
    // The index spaces clones by 2π/32 around the loop, however many share the track, and time
    // adds new_t/32; for j = 1 at t = 0, i ≈ 0.196.
    i = (i * 2 * (float)Math.PI / 32);
    i += new_t / 32;

    m0.Identity();
    // The position traces a radius-24 circle in x and y, while z oscillates four times per turn.
    m0.Position = new Vector((float)Math.Cos(i) * 24, (float)Math.Sin(i) * 24, (float)Math.Sin(i * 4) * 24);
    m0.Rotate(Matrix.Axis.X, new_t * 0.05f, m1);
    m1.Rotate(Matrix.Axis.Z, new_t * 0.065f, m0);
    // The last Y turn uses the integer index j itself as its angle; m1, the final target, is
    // returned.
    m0.Rotate(Matrix.Axis.Y, j, m1);
    
    return m1;
   }
  }	

  class KrutKamerou : Track
  {
   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t)
   {
    float new_t = t * 14;
    
    m0.Identity();
    m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(new_t / 64)/2, m1);
    // The offset (30, 30, 240) sits between the two rotations, so the Z turn is applied after it.
    m1.Translate(new Vector(30, 30, 240), m0);
    m0.Rotate(Matrix.Axis.Z, new_t / 57, m1);
    
    return m1;
   }
  }

  class Pohyb : Track
  {
   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t)
   {
    float new_t = t * 14;
    
    m0.Identity();
    m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(new_t / 37)/2, m1);
    m1.Rotate(Matrix.Axis.X, new_t / 45, m0);

    return m0;
   }
  }
  
  public SceneVajicko() : base()
  {
   this.Background = new Color(1.0f, 1.0f, 0.8f);

   int x;
   float y;
   
   Primitive o = new Primitive(this);
   o.Track = new Pohyb();
   
   Mesh oMesh = new TetraHedron(this, 24);
   // Multiply and Round(24) alternate four times on the tetrahedron.
   oMesh.Multiply();
   oMesh.Round(24);
   oMesh.Multiply();
   oMesh.Round(24);
   oMesh.Multiply();
   oMesh.Round(24);
   oMesh.Multiply();
   oMesh.Round(24);
   oMesh.Parent = o;

   Material oMat = new Material(this);
   oMat.Alpha = 0.5f;
   oMat.Shading = Material.ShadingType.Flat;
   oMat.Ambient = new Color(1, 0.8f, 0);
   oMat.Wireframe = true;
   oMesh.Material = oMat;

      Light oLight00 = new Light(this);
      oLight00.Position = new Vector( 1000, 0, 0);
      
      Track oTrack = new DivnejKruh();


      int count = 13;
      for(x = 0; x < count; x++)
      {
       Mesh oNewMesh;
       y = x;
       // Starting positions use spacing 2π/13 and radius count = 13; for x = 1, y ≈ 0.483, which
       // gives (11.5, 6.0, 12.2).
       y = (y * 2 * (float)Math.PI / count);
       
       oNewMesh = new Mesh(oMesh);
       oNewMesh.Matrix.Position = new Vector((float)Math.Cos(y) * count, (float)Math.Sin(y) * count, (float)Math.Sin(y*4) * count);
       oNewMesh.Track = oTrack;
       // Each clone's TrackParam is its index, which DivnejKruh reads back as j.
       oNewMesh.TrackParam = x;
      }
      oMesh.Dispose();
   
        Camera oCamera = new Camera(this);
   oCamera.Track = new KrutKamerou();
      
      Camera = oCamera;
     }
 }
}
