/*
 * Builds a scene of rounded-cube copies that move along closed loops around the origin, while
 * their template's parent Primitive follows the Pohyb track and a camera follows KrutKamerou. One
 * template mesh is refined by four Multiply/Round passes, given a flat, half-transparent red
 * material, then copied three times. Each copy gets a start position from an unseeded Random, the
 * one shared DivnejKruh track, and its loop index as TrackParam. The template is disposed only
 * after every copy exists, because each copy is built from it.
 */
using System;
using Meltevio.Space;
using Meltevio.Math3d;

namespace TestDemo {
  public class GenStone : Scene {
    public GenStone() {
      Background = new Color(1.0f, 1.0f, 0.8f);

      Primitive oPrimitive = new Primitive(this);
      oPrimitive.Track = new Pohyb();

      Mesh oMesh = new Cube(this, 1.0f);
      oMesh.Multiply(); oMesh.Round(24.0f);
      oMesh.Multiply(); oMesh.Round(64.0f);
      oMesh.Multiply(); oMesh.Round(24.0f);
      oMesh.Multiply(); oMesh.Round(64.0f);

      oMesh.Parent = oPrimitive;
      
      Material oMaterial = new Material(this);
      oMaterial.Alpha = 0.5f;
      oMaterial.Shading =  Material.ShadingType.Flat;
      oMaterial.Ambient = new Color(1.0f, 0.0f, 0.0f);
      oMaterial.Wireframe = false;
            
      oMesh.Material = oMaterial;
       
      Light oLight = new Light(this);
      oLight.Position = new Vector(1000f, 0f, 0f);
      
      Track oTrack = new DivnejKruh();
      int i,l = 3;
      float t;
      System.Random oRandom = new System.Random();
      for ( i = 0; i < l; i++) {
        Mesh oMeshClone = new Mesh(oMesh);
        t = i;
        // Next(100) returns 0–99, so the angle is 0 for copy 0 and for any zero draw; copy 0
        // therefore always starts at (3, 0, 0). Other positions vary between runs because Random
        // is unseeded.
        t = oRandom.Next(100) * t * 4.0f * (float)Math.PI / l;
        oMeshClone.Matrix.Position = new Vector((float)Math.Cos(t*60.0f) * l,(float)Math.Sin(t) * l, (float)Math.Sin(t*40.0f) * l);
        // All copies share one track instance, so the matrix it returns is the same object,
        // rewritten on each call; TrackParam is what tells the copies apart.
        oMeshClone.Track = oTrack;
        oMeshClone.TrackParam = i;
      }
      
      oMesh.Dispose();

      Camera oCamera = new Camera(this);
      oCamera.Track = new KrutKamerou();
      Camera = oCamera;
    }

    class DivnejKruh : Track {
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      public override object Interpolate(float t, object p) {
        // The cast requires p to be a boxed int, which the TrackParam values set in the
        // constructor are.
        float blob = (int)p;
        float tt = t * 14.0f;
        float b = blob;
        // Indices are spaced 2π/32 apart and advance 14/32 radians per unit of t. Example: index 1
        // at t = 0 gives b = π/16 ≈ 0.196 and a position of about (23.5, 4.7, 17.0).
        b = b * 2.0f * (float)Math.PI / 32.0f;
        b += tt / 32.0f;
        m0.Identity();
        m0.Position = new Vector((float)Math.Cos(b) * 24.0f,(float)Math.Sin(b) * 24.0f, (float)Math.Sin(b*4.0f) * 24.0f);
        m0.Rotate(Matrix.Axis.X, tt * 0.05f, m1);
        m1.Rotate(Matrix.Axis.Z, tt * 0.065f, m0);
        // The final Y turn is the index itself in radians, so copy 2 is turned 2 radians more than
        // copy 0.
        m0.Rotate(Matrix.Axis.Y, blob, m1);
        return(m1);
      }
    };
    
    class Pohyb : Track {
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      
      public override object Interpolate(float t) {
        float blob = t * 14.0f;
        m0.Identity();
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(blob / 37.0f) / 2.0f, m1);
        m1.Rotate(Matrix.Axis.X, blob / 45.0f, m0);
        return(m0);
      }
    };
    
    class KrutKamerou : Track { 
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      /// <summary>
      /// At t = 0 both angles are 0, and the matrix is just the (30, 30, 240) translation.
      /// </summary>
      public override object Interpolate(float t) {
        float blob = t * 14.0f;   
        m0.Identity();
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(blob / 64.0f) / 2.0f, m1);
        m1.Translate(new Vector(30.0f, 30.0f, 240.0f), m0);          
        m0.Rotate(Matrix.Axis.Z, blob / 57.0f, m1);
        return(m1);
      }
    };
  }
}
