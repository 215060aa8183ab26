/*
 * Builds a scene around a Pampeliska mesh, drawn in wireframe with a half-transparent Phong
 * material, lit by three coloured lights and viewed from a camera at a fixed offset. The
 * constructor first fills a 100 × 100 Picture with a seven-lobed ring. It then sets up the
 * material, the lights, the mesh's DivnejKruh track and the camera. The mesh's track turns it only
 * about Y, with a steady rotation plus a sine wobble.
 */
using System;
using Meltevio.Space;
using Meltevio.Math3d;

namespace TestDemo {
  public class GenMess : Scene {
    protected Picture m_oPicture;

    class DivnejKruh : Track {
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();    
      public override object Interpolate(float t, object p) {
        // Example at t = 1: blob = 24, the wobble is sin(1)/2 ≈ 0.42 and the steady term is 24/57
        // ≈ 0.42. Both rotations are about Y, and the returned m0 is rebuilt in place on each
        // call.
        float blob = t * 24.0f;
        m0.Identity();
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(blob / 24.0f) / 2.0f, m1);
        m1.Rotate(Matrix.Axis.Y, blob / 57.0f, m0);
        return(m0);
      }
    };
     
     /// <summary>
     /// Tilts about Y by a sine of t that stays within ±0.5, then turns about X at 14/45 ≈ 0.31
     /// radians per unit of t.
     /// </summary>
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
      /// Constant result: identity translated by (1, 0, 15), whatever t is, so the camera that uses
      /// this track stays put.
      /// </summary>
      public override object Interpolate(float t) {
        m0.Identity();
        m0.Translate(1.0f, 0f, 15.0f, m1);          
        return(m1);
      }
    };
       
    public GenMess() {
      m_oPicture = new Picture(100, 100);
      
      for (int i = 0; i < m_oPicture.Height; i++) {
        for (int j = 0; j < m_oPicture.Width; j++) {
          // The 49.5 offsets put the origin midway between pixels 49 and 50, the exact centre of a
          // 0–99 grid; blobY then becomes the distance from that centre.
          double blobX = j-49.5;
          double blobY = i-49.5;
          blobY = Math.Sqrt(blobX*blobX+blobY*blobY);
          // Target radius for this pixel's direction: seven sine lobes per turn around a base of
          // 30, so it swings between 20 and 40.
          blobX = Math.Sin(Math.Atan2(j-49.5, i-49.5)*7.0)*10.0+30.0;
          blobY -= blobX;
          blobY = Math.Abs(blobY);
          uint slabin;
          // Pixels more than 2 from the curve stay 0. Nearer ones fall linearly from 255 on the
          // curve to 0 at distance 2; for example, distance 1 gives 255 − 127 = 128.
          if (blobY > 2.0) {
            slabin = 0;
          }
          else {
            blobY /= 2.0;
            slabin = 255 - (uint)(blobY * 255.0);
          }
          // slabin is at most 255, so the product fits in a uint and places slabin alone in the
          // top byte, with the lower 24 bits zero; 128 gives 0x80000000.
          m_oPicture.Data[i,j] = 0x01000000u * slabin;
        }
      }      
      
      Background = new Color(0.0f, 0.0f, 0.0f);
      
      Mesh oFlower = new Pampeliska(this, 256, 4.0f);
      Material oFlowerMaterial = new Material(this);
      oFlowerMaterial.Alpha = 0.5f;
      oFlowerMaterial.Shading = Material.ShadingType.Phong;
      oFlowerMaterial.Ambient = new Color(0.0f, 1.0f, 0.0f);
      oFlowerMaterial.Wireframe = true;
      oFlowerMaterial.Ambient = new Color(0.2f, 0.2f, 0.2f);
      oFlowerMaterial.Diffuse = new Color(0.8f, 0.8f, 0.8f);
      oFlowerMaterial.Specular = new Color(0.0f, 0.0f, 0.0f);      
      oFlowerMaterial.Shading = Material.ShadingType.Phong;  
      oFlower.Material = oFlowerMaterial;
      
      Light oLight = new Light(this);
      oLight.Position = new Vector(10f, 0f, 0f);
      oLight.Color = new Color(0.8f, 0.0f, 1.0f);
      
      Light oLight2 = new Light(this);
      oLight2.Position = new Vector(5f, 5f, 0f);
      oLight2.Color = new Color(0.0f, 0.8f, 1.0f);
      
      Light oLight3 = new Light(this);
      oLight3.Position = new Vector(0f, 2f, 0f);
      oLight3.Color = new Color(0.4f, 0.0f, 0.0f);
      
      oFlower.Track = new DivnejKruh();
      
      Camera oCamera = new Camera(this);
      oCamera.Track = new KrutKamerou();
      Camera = oCamera;  
    }
    
    public override void End(float t) {
      base.End(t);
    }
  }
}
