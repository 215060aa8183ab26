/*
 * Defines six scenes that each get a mesh and a camera from Teevee.Load and spin that mesh about Z
 * on every frame. Each Render call runs Begin, writes a fresh Z rotation of m_oIdentity into the
 * mesh's matrix, renders the children and then calls End, so the children are drawn with the
 * rotation set earlier in the same call. SceneTryIt and SceneSpike also drive the mesh material's
 * Alpha from time. SceneSpace, SceneCrazy and SceneHell spin slower and in the opposite sense, and
 * place the camera once, at construction, from their KrutKamerou track.
 */
using System;
using Meltevio.Demo;
using Meltevio.Space;
using Meltevio.Math3d;

namespace TestDemo {
  public class SceneHeart : Scene {
    protected Camera  m_oCamera01;
    protected Mesh    m_oTeevee;
    /// <summary>
    /// Base matrix for the per-frame spin. It is not assigned after construction; Rotate writes its
    /// result into the mesh's own matrix.
    /// </summary>
    protected Matrix  m_oIdentity;
    
    /// <summary>
    /// Track whose matrix sits at pos, is tilted about Y by an angle that stays within ±0.5, and is
    /// turned about Z by an angle that grows with t.
    /// </summary>
    class DivnejKruh : Track {
      private Vector pos;
      public DivnejKruh(Vector oPos) {
        pos = oPos;
      }
      
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      
      /// <summary>
      /// m0 and m1 are reused on every call, so the m0 returned here is overwritten by the next
      /// call; a caller that keeps it must copy it first.
      /// </summary>
      public override object Interpolate(float t, object p) {
        float blob = t * 9.0f;
        m0.Identity();
        m0.Position = pos;   
        // Example at t = 10: blob = 90, the Y angle is sin(1.406)/2 ≈ 0.49 and the Z angle is
        // 90/57 ≈ 1.58. Rotate writes into its third argument, so the result passes from m0 to m1
        // and back to m0.
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(blob / 64.0f) / 2.0f, m1);
        m1.Rotate(Matrix.Axis.Z, blob / 57.0f, m0);
        return(m0);
      }
    };
    
    public SceneHeart() {
      m_oIdentity = new Matrix();
      // Teevee.Load fills m_oCamera01 through its out parameter and returns the mesh that Render
      // spins.
      m_oTeevee = Teevee.Load(this, out m_oCamera01);
    }

    public override void Render(float t) {
      Begin();
      
      // The angle is -2t radians, rebuilt from t each frame rather than accumulated, so the pose
      // depends only on the time passed in; at t = 1.5 the mesh is turned -3 radians.
      m_oIdentity.Rotate(Matrix.Axis.Z, -t * 2.0f, m_oTeevee.Matrix);  
      
      Children.Render();
      
      End();
    }
  }

  public class SceneTryIt : Scene {
    protected Camera  m_oCamera01;
    protected Mesh    m_oTeevee;
    protected Matrix  m_oIdentity;

    class DivnejKruh : Track {
      private Vector pos;
      public DivnejKruh(Vector oPos) {
        pos = oPos;
      }
      
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      
      public override object Interpolate(float t, object p) {
        // Same path as SceneHeart's track but faster: t is scaled by 10 and the Z divisor is 17,
        // so at t = 10 the Z angle is 100/17 ≈ 5.9 radians.
        float blob = t * 10.0f;
        m0.Identity();
        m0.Position = pos;   
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(blob / 64.0f) / 2.0f, m1);
        m1.Rotate(Matrix.Axis.Z, blob / 17.0f, m0);
        return(m0);
      }
    };
    
    public SceneTryIt() {
      m_oIdentity = new Matrix();
      m_oTeevee = Teevee.Load(this, out m_oCamera01);
    }

    public override void Render(float t) {
      Begin();
          
      // Ramps by 0.1 per unit of t starting from t = 43, so t = 48 gives 0.5 and t = 53 gives 1.0.
      // It is not clamped: before 43 Alpha is negative and after 53 it is above 1.
      float blob1 = (t - 43.0f) * 0.1f;
      
      m_oTeevee.Material.Alpha = blob1;

      m_oIdentity.Rotate(Matrix.Axis.Z, -t * 2.0f, m_oTeevee.Matrix);  
      
      Children.Render();
      
      End();
    }
  }

  public class SceneSpike : Scene {
    protected Camera  m_oCamera01;
    protected Mesh    m_oTeevee;
    protected Matrix  m_oIdentity;

    class DivnejKruh : Track {
      private Vector pos;
      public DivnejKruh(Vector oPos) {
        pos = oPos;
      }
      
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      
      public override object Interpolate(float t, object p) {
        float blob = t * 9.0f;
        m0.Identity();
        m0.Position = pos;   
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(blob / 64.0f) / 2.0f, m1);
        m1.Rotate(Matrix.Axis.Z, blob / 57.0f, m0);
        return(m0);
      }
    };
    
    public SceneSpike() {
      m_oIdentity = new Matrix();
      m_oTeevee = Teevee.Load(this, out m_oCamera01);
    }

    public override void Render(float t) {
      Begin();
      
      // Uses the global Demo.CurrentTime rather than t. From 98 it climbs 0.3 per second and is
      // capped at 0.7: 100 gives 0.6, and 101 gives 0.9, which is clipped to 0.7. Before 98 it
      // goes negative, with no lower bound.
      float blob = (Demo.CurrentTime - 98.0f) * 0.3f;
      if (blob > 0.7f) blob = 0.7f;
      
      m_oTeevee.Material.Alpha = blob;

      m_oIdentity.Rotate(Matrix.Axis.Z, -t * 2.0f, m_oTeevee.Matrix);  
      
      Children.Render();
      
      End();
    }
  }  
  
   public class SceneSpace : Scene {
    protected Camera  m_oCamera01;
    protected Mesh    m_oTeevee;
    protected Matrix  m_oIdentity;
   
    /// <summary>
    /// Ignores t and always yields identity translated by (2.7, -1.3, 18), so evaluating it once at
    /// t = 0 in the constructor is enough.
    /// </summary>
    class KrutKamerou : Track { 
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      public override object Interpolate(float t) {
        m0.Identity();
        m0.Translate(2.7f, -1.3f, 18.0f, m1);          
        return(m1);
      }
    };
    
    class DivnejKruh : Track {
      private Vector pos;
      public DivnejKruh(Vector oPos) {
        pos = oPos;
      }
      
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      
      public override object Interpolate(float t, object p) {
        float blob = t * 9.0f;
        m0.Identity();
        m0.Position = pos;   
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(blob / 64.0f) / 2.0f, m1);
        m1.Rotate(Matrix.Axis.Z, blob / 57.0f, m0);
        return(m0);
      }
    };
    
    public SceneSpace() {
      m_oIdentity = new Matrix();
      m_oTeevee = Teevee.Load(this, out m_oCamera01);
      // Replaces the camera placement that came from Teevee.Load. It must run after Load, because
      // Load is what assigns m_oCamera01.
      m_oCamera01.Matrix = (Matrix)new KrutKamerou().Interpolate(0.0f);
    }

    public override void Render(float t) {
      Begin();

      // Spins at +0.25 radians per unit of t, opposite in sense to SceneHeart's -2t; at t = 4 the
      // mesh is turned 1 radian.
      m_oIdentity.Rotate(Matrix.Axis.Z, t * 0.25f, m_oTeevee.Matrix);  
      
      Children.Render();
      
      End();
    }

  }
  
  /// <summary>
  /// Built and rendered the same way as SceneSpace: same fixed camera offset and the same +0.25t
  /// spin.
  /// </summary>
  public class SceneCrazy : Scene {
    protected Camera  m_oCamera01;
    protected Mesh    m_oTeevee;
    protected Matrix  m_oIdentity;
   
    class KrutKamerou : Track { 
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      public override object Interpolate(float t) {
        m0.Identity();
        m0.Translate(2.7f, -1.3f, 18.0f, m1);          
        return(m1);
      }
    };
    
    class DivnejKruh : Track {
      private Vector pos;
      public DivnejKruh(Vector oPos) {
        pos = oPos;
      }
      
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      
      public override object Interpolate(float t, object p) {
        float blob = t * 9.0f;
        m0.Identity();
        m0.Position = pos;   
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(blob / 64.0f) / 2.0f, m1);
        m1.Rotate(Matrix.Axis.Z, blob / 57.0f, m0);
        return(m0);
      }
    };
    
    public SceneCrazy() {
      m_oIdentity = new Matrix();
      m_oTeevee = Teevee.Load(this, out m_oCamera01);
      m_oCamera01.Matrix = (Matrix)new KrutKamerou().Interpolate(0.0f);
    }

    public override void Render(float t) {
      Begin();
      m_oIdentity.Rotate(Matrix.Axis.Z, t * 0.25f, m_oTeevee.Matrix);  
      Children.Render();
      End();
    }
  }  
  
    /// <summary>
    /// Also the same as SceneSpace in camera placement and spin rate.
    /// </summary>
    public class SceneHell : Scene {
    protected Camera  m_oCamera01;
    protected Mesh    m_oTeevee;
    protected Matrix  m_oIdentity;
   
    class KrutKamerou : Track { 
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();
      public override object Interpolate(float t) {
        m0.Identity();
        m0.Translate(2.7f, -1.3f, 18.0f, m1);          
        return(m1);
      }
    };
 
    class DivnejKruh : Track {
      private Vector pos;
      public DivnejKruh(Vector oPos) {
        pos = oPos;
      }
   
      private Matrix m0 = new Matrix();
      private Matrix m1 = new Matrix();    
      public override object Interpolate(float t, object p) {
        float blob = t * 9.0f;
        m0.Identity();
        m0.Position = pos;   
        m0.Rotate(Matrix.Axis.Y, (float)Math.Sin(blob / 64.0f) / 2.0f, m1);
        m1.Rotate(Matrix.Axis.Z, blob / 57.0f, m0);
        return(m0);
      }
    };
    
    public SceneHell() {
      m_oIdentity = new Matrix();
      m_oTeevee = Teevee.Load(this, out m_oCamera01);
      m_oCamera01.Matrix = (Matrix)new KrutKamerou().Interpolate(0.0f);
    }

    public override void Render(float t) {
      Begin();
      m_oIdentity.Rotate(Matrix.Axis.Z, t * 0.25f, m_oTeevee.Matrix);  
      Children.Render();
      End();
    }
  }  
}
