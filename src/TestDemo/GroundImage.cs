/*
 * Collects 2D picture effects that each load one image (five for BabyText) in their constructor
 * and redraw it in Render, with values derived from t or the global Demo.CurrentTime. Most compute
 * the fifth Draw argument as a linear ramp that starts at a fixed second and is usually unclamped.
 * GrafOne and CommandBall instead draw one image many times at randomly scattered positions that
 * rise and sway over time. Preload is called right after loading for every picture except the
 * cursor bitmap.
 */
using System;
using Meltevio.Demo;
using Meltevio.Space;

namespace TestDemo {
  public class BabyPerson : DemoEffect {
    protected Picture m_oPicture;

    public BabyPerson() {
      m_oPicture = new Picture("frote-baby-main.png");
      m_oPicture.Preload();  
    }
   
    public void Render(float t) {
      // Ramps from 0 at CurrentTime 25 and holds at 0.8 from 25.8. Once t reaches 42 the value is
      // replaced by 43 − t: 0.5 at t = 42.5, 0 at 43, and negative after that.
      float blob1 = Demo.CurrentTime - 25.0f;
      if (blob1 > 0.8f) blob1 = 0.8f;
      if (blob1 < 0.0f) blob1 = 0.0f;
      if (t >=42.0f) blob1 = 43.0f - t;
      
      m_oPicture.Draw(0.0f, 0.0f, 0.0f, 1.0f, blob1);
    }
  };
  
   public class BabyText : DemoEffect {
    protected Picture m_oPicture0;
    protected Picture m_oPicture1;
    protected Picture m_oPicture2;
    protected Picture m_oPicture3;
    protected Picture m_oPicture4;
    
    public BabyText() {
      m_oPicture0 = new Picture("baby-text0.png");
      m_oPicture0.Preload();
      m_oPicture1 = new Picture("baby-text1.png");
      m_oPicture1.Preload(); 
       m_oPicture2 = new Picture("baby-text2.png");
      m_oPicture2.Preload(); 
       m_oPicture3 = new Picture("baby-text3.png");
      m_oPicture3.Preload(); 
       m_oPicture4 = new Picture("baby-text4.png");
      m_oPicture4.Preload(); 
    }
    
    public void Render(float t) {
      // Each line appears one second after the previous, starting at 29, and its fifth argument
      // counts up from 0 with no cap. At 31.5, the first three are drawn with 2.5, 1.5 and 0.5.
      if (Demo.CurrentTime >= 29.0f) m_oPicture0.Draw(427.0f, 10.0f, 0.0f, 1.0f, Demo.CurrentTime - 29.0f);
      if (Demo.CurrentTime >= 30.0f) m_oPicture1.Draw(430.0f, 38.0f, 0.0f, 1.0f, Demo.CurrentTime - 30.0f);
      if (Demo.CurrentTime >= 31.0f) m_oPicture2.Draw(463.0f, 112.0f, 0.0f, 1.0f, Demo.CurrentTime - 31.0f);
      if (Demo.CurrentTime >= 32.0f) m_oPicture3.Draw(468.0f, 137.0f, 0.0f, 1.0f, Demo.CurrentTime - 32.0f);
      if (Demo.CurrentTime >= 33.0f) m_oPicture4.Draw(421.0f, 185.0f, 0.0f, 1.0f, Demo.CurrentTime - 33.0f);
      
    }
  }

  public class GrafBackground : DemoEffect {
    protected Picture m_oPicture;

    public GrafBackground() {
      m_oPicture = new Picture("graf.png");
      m_oPicture.Preload();  
    }
    
    public void Render(float t) {
      // 0 at CurrentTime 189 and 1 at 191, unclamped in both directions.
      float blob1 = (Demo.CurrentTime - 189.0f) * 0.5f;
      
      m_oPicture.Draw(0.0f, 0.0f, 0.0f, 1.0f, blob1);
    }
  };
  
  public class GrafOne : DemoEffect {
   protected Picture m_oPicture;
    /// <summary>
    /// Parallel per-sprite arrays indexed by c: start x, start y, the fourth Draw argument, and the
    /// sway radius.
    /// </summary>
    const int MAXCIRCLES = 150;
    private int[] xpos = new int[MAXCIRCLES];
    private int[] ypos = new int[MAXCIRCLES];
    private float[] zpos = new float[MAXCIRCLES];
    private int[] rpos = new int[MAXCIRCLES];

    public GrafOne() {
      m_oPicture = new Picture("ufo.png");
      m_oPicture.Preload();

      Random oRandom = new Random();
      for (int c=0; c<MAXCIRCLES; c++) {
        // Ranges: x 0–639, y 480–2399, zpos (1 to 10)/15 + 0.2, about 0.27–0.87, and rpos 2–51.
        xpos[c] = oRandom.Next(640);
        ypos[c] = 480 + oRandom.Next(1920);
        zpos[c] = (oRandom.Next(10) + 1) / 15.0f + 0.2f;
        rpos[c] = 2 + oRandom.Next(50);
      }
    }

    public void Render(float t) {
      float blob1 = Demo.CurrentTime - 200.0f;
      float blob2 = Demo.CurrentTime - 200.0f;
      // Capped at 0.4 but not floored, so it is negative before CurrentTime 200.
      if (blob2 > 0.4f) blob2 = 0.4f;
      // Each sprite rises 90 per second and sways by up to rpos × 5, which is 255 for rpos 51.
      // Adding c to the sine's phase keeps the sprites out of step. The lowest start, 2399,
      // reaches y = 0 after about 26.7 seconds.
      for (int c=0; c<MAXCIRCLES; c++)
        m_oPicture.Draw(
          xpos[c] + (float)(Math.Sin(blob1 + c) / 2.0) * rpos[c] * 10.0f,
          ypos[c] - 90 * blob1, 0.0f, zpos[c], blob2);
    }  
  }
  
  public class GrafMove : DemoEffect {
    protected Picture m_oPicture;

    public GrafMove() {
      m_oPicture = new Picture("above.png");
      m_oPicture.Preload();  
    }
    
    public void Render(float t) {      
      // x is 0 at CurrentTime 190 and moves left 100 per second, reaching −200 at 192; y and the
      // fifth argument, 0.1, stay fixed.
      m_oPicture.Draw(0.0f - (Demo.CurrentTime - 190.0f) * 100.0f, 53.0f, 0.0f, 1.0f, 0.1f);
    }
  };
  
  public class CommandBackground : DemoEffect {
    protected Picture m_oPicture;

    public CommandBackground() {
      m_oPicture = new Picture("commandos.png");
      m_oPicture.Preload();  
    }
    
    public void Render(float t) {
      // While t is below 80, the value ramps at 0.5 per second from CurrentTime 61. With t between
      // 80 and 81 it counts down as 81 − CurrentTime. After t passes 81, nothing is drawn.
      if (t < 80.0f) {
        float blob1 = (Demo.CurrentTime - 61.0f) * 0.5f;
        m_oPicture.Draw(0.0f, 0.0f, 0.0f, 1.0f, blob1);
      }
      if (t >= 80.0f && t <= 81.0f) {
        float blob1 = 81.0f - Demo.CurrentTime;
        m_oPicture.Draw(0.0f, 0.0f, 0.0f, 1.0f, blob1);
      }
    }
  };
   
  public class CommandBall : DemoEffect {
    protected Picture m_oPicture;
    const int MAXCIRCLES = 300;
    private int[] xpos = new int[MAXCIRCLES];
    private int[] ypos = new int[MAXCIRCLES];
    private float[] zpos = new float[MAXCIRCLES];
    private int[] rpos = new int[MAXCIRCLES];

    public CommandBall() {
      m_oPicture = new Picture("boulle.png");
      m_oPicture.Preload();

      // Each of the 20 passes rewrites every entry, so only the last pass's values remain: x
      // 270–369, y 1080–2579, zpos about 0.27–0.87, rpos 2–51.
      for (int i = 0; i < 20; i++) {
        Random oRandom = new Random();
        for (int c=0; c<MAXCIRCLES; c++) {
          xpos[c] = 270 + oRandom.Next(100);
          ypos[c] = 1080 + oRandom.Next(1500);
          zpos[c] = (oRandom.Next(10) + 1) / 15.0f + 0.2f;
          rpos[c] = 2 + oRandom.Next(50);
        }
      }
    }

    public void Render(float t) {
      float blob1 = Demo.CurrentTime - 65.0f;

      float blob2 = Demo.CurrentTime - 65.0f;
      if (blob2 > 0.4f) blob2 = 0.4f;
      // Sprites rise 40 per second from CurrentTime 65 and sway by at most rpos/4, which is 12.75
      // for rpos 51. Unlike the other effects, this one passes t as the third Draw argument.
      for (int c=0; c<MAXCIRCLES; c++)
        m_oPicture.Draw(
          xpos[c] + (float)(Math.Sin(blob1 + c) / 4.0) * rpos[c],
          ypos[c] - 40 * blob1, t, zpos[c], blob2);
    }
  };
  
  public class CommandOver : DemoEffect {
    protected Picture m_oPicture;

    public CommandOver() {
      m_oPicture = new Picture("pinkwhere.png");
      m_oPicture.Preload();  
    }
    
    public void Render(float t) {
      // 0 at CurrentTime 80 and 1 at 82; unclamped.
      float blob1 = (Demo.CurrentTime - 80.0f) * 0.5f;
      m_oPicture.Draw(0.0f, 0.0f, 0.0f, 1.0f, blob1);
    }
  };
  
  public class CommandCursor : DemoEffect {
    protected Picture m_oPicture;

    public CommandCursor() {
      m_oPicture = new Picture("cursor.bmp");
    }
    
    public void Render(float t) {
      // Draws during even whole units of t: shown for [0,1) and hidden for [1,2). For t in (−1,0)
      // the cast gives 0, so it shows; at −1.5 the cast gives −1, and −1 % 2 = −1, so it hides.
      if (((int)t % 2) == 0)
        m_oPicture.Draw(194.0f, 274.0f, 0.0f, 1.0f);
    }
  };
  
  public class MachineBackground : DemoEffect {
    protected Picture m_oPicture;

    public MachineBackground() {
      m_oPicture = new Picture("shit.bmp");
      m_oPicture.Preload();  
    }
    
    public void Render(float t) {
      // Ramps 0.5 per second from CurrentTime 133, reaching 1 at 135.
      float blob1 = (Demo.CurrentTime - 133.0f) * 0.5f;
      
      m_oPicture.Draw(0.0f, 0.0f, 0.0f, 1.0f, blob1);
    }
  };

  public class MachineEnd : DemoEffect {
    protected Picture m_oPicture;

    public MachineEnd() {
      m_oPicture = new Picture("tb2.png");
      m_oPicture.Preload();  
    }
    
    public void Render(float t) {
      // Slower ramp: 0.2 per second from CurrentTime 230, reaching 1 at 235.
      float blob1 = (Demo.CurrentTime - 230.0f) * 0.2f;
      
      m_oPicture.Draw(0.0f, 0.0f, 0.0f, 1.0f, blob1);
    }
  };
  
  public class MachineHell : DemoEffect {
    protected Picture m_oPicture;

    public MachineHell() {
      m_oPicture = new Picture("hell.png");
      m_oPicture.Preload();  
    }
    
    public void Render(float t) {
      float blob1;
      // Switches between 1 and 0 on each whole second of CurrentTime: 1 during even seconds, such
      // as 4.3, and 0 during odd ones.
      if ((((int)Demo.CurrentTime) % 2) == 0) 
        blob1 = 1.0f;
      else
        blob1 = 0.0f;
      
      m_oPicture.Draw(0.0f, 215.0f, 0.0f, 1.0f, blob1);
    }
  };
  
  public class MachineBuy : DemoEffect {
    protected Picture m_oPicture;

    public MachineBuy() {
      m_oPicture = new Picture("99.png");
      m_oPicture.Preload();  
    }
    
    public void Render(float t) {
      // 0.5 per second from CurrentTime 220, reaching 1 at 222; unclamped.
      float blob1 = (Demo.CurrentTime - 220.0f) * 0.5f;
      
      m_oPicture.Draw(0.0f, 0.0f, 0.0f, 1.0f, blob1);
    }
  };
}
