/*
 * Same construction as GenStone, with ten copies instead of three, a gentler Round(3.0) on all
 * four passes, a faint green material at Alpha 0.4, and the light at x = 100. The template mesh
 * hangs under a Primitive driven by Pohyb, every copy shares one DivnejKruh track keyed by its
 * TrackParam index, and the template is disposed only after all copies are made from it.
 */
using System;
using Meltevio.Space;
using Meltevio.Math3d;

namespace TestDemo {
  public class GenStones : Scene {
    public GenStones() {
      Background = new Color(1.0f, 1.0f, 0.8f);

      Primitive oPrimitive = new Primitive(this);
      oPrimitive.Track = new Pohyb();

      Mesh oMesh = new Cube(this, 1.0f);
      oMesh.Multiply(); oMesh.Round(3.0f);
      oMesh.Multiply(); oMesh.Round(3.0f);
      oMesh.Multiply(); oMesh.Round(3.0f);
      oMesh.Multiply(); oMesh.Round(3.0f);

      oMesh.Parent = oPrimitive;
      
      Material oMaterial = new Material(this);
      oMaterial.Alpha = 0.4f;
      oMaterial.Shading =  Material.ShadingType.Flat;
      oMaterial.Ambient = new Color(0.0f, 0.1f, 0.0f);
      oMaterial.Wireframe = false;
            
      oMesh.Material = oMaterial;
       
      Light oLight = new Light(this);
      oLight.Position = new Vector(100f, 0f, 0f);
      
      Track oTrack = new DivnejKruh();
      int i,l = 10;
      float t;
      System.Random oRandom = new System.Random();
      for ( i = 0; i < l; i++) {
        Mesh oMeshClone = new Mesh(oMesh);
        t = i;
        // Next(100) returns 0–99, so copy 0, and any zero draw, gets angle 0; the values differ
        // between runs because Random is unseeded.
        t = oRandom.Next(100) * t * 4.0f * (float)Math.PI / l;
        // X is doubled, so start positions spread up to ±20 in X and ±10 in Y and Z; copy 0 starts
        // at (20, 0, 0).
        oMeshClone.Matrix.Position = new Vector((float)Math.Cos(t*30.0f) * l * 2.0f,(float)Math.Sin(t) * l, (float)Math.Sin(t*40.0f) * l);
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
        float blob = (int)p;
        float tt = t * 14.0f;
        float b = blob;
        // With indices 0–9 spaced 2π/32 apart, the copies cover only 9/32 of the loop at any
        // moment.
        b = b * 2.0f * (float)Math.PI / 32.0f;
        b += tt / 32.0f;
        m0.Identity();
        m0.Position = new Vector((float)Math.Cos(b) * 24.0f,(float)Math.Sin(b) * 24.0f, (float)Math.Sin(b*4.0f) * 24.0f);
        m0.Rotate(Matrix.Axis.X, tt * 0.05f, m1);
        m1.Rotate(Matrix.Axis.Z, tt * 0.065f, m0);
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
      public override object Interpolate(float t) {
        // At t = 0 both rotation angles are 0, and the camera matrix is just the (30, 30, 240)
        // translation.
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
