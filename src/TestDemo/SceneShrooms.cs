/*
 * Loads shrooms.ase into this scene, puts the camera on a track that spins around a fixed
 * position, and adds two lights, one at the origin and one 500 units along x.
 */
using System;
using Meltevio.Math3d;
using Meltevio.Space;
using Meltevio.Util;

namespace TestDemo
{
 public class SceneShrooms : Scene
 {
  class DivnejKruh : Track
  {
    private Vector pos;
    public DivnejKruh(Vector oPos)
   {
      pos = oPos;
   }

   private Matrix m0 = new Matrix();
   private Matrix m1 = new Matrix();

   public override object Interpolate(float t, object p)
   {
    float new_t = t * 89;

    m0.Identity();
      // Position is set before the rotations, so the rotation chain starts from a matrix already
      // placed at pos; at 89 units per t this spin is the fastest of the scenes' tracks.
      m0.Position = pos;
    m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(new_t / 64)/2, m1);
    m1.Rotate(Matrix.Axis.Z, new_t / 57, m0);

    return m0;
   }
  }
	
  protected Camera m_oCamera01;
      
  public SceneShrooms()
  {
      m_oCamera = new Camera(this);

      AseLoader obj = new AseLoader();
      obj.Load(this, "shrooms.ase");

   m_oCamera.Track = new DivnejKruh(new Vector(0,0,0));
   
   Light oLight00 = new Light(this);
   oLight00.Matrix.Position = new Vector( 0, 0, 0);
   oLight00.Color = new Color(1f, 0.3f, 0);   
   Light oLight01 = new Light(this);
   oLight01.Matrix.Position = new Vector( 500, 0, 0);
   oLight01.Color = new Color(0f, 1f, 0f);   
  }
 }
}
