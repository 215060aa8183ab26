/*
 * Draws a picture at the origin that fades in from time 98, then two scroller strips that enter
 * from x = 640 from time 105. The strip at y = 342 moves left at 30 pixels a second and the one at
 * y = 372 at 80.
 */
namespace TestDemo {
  using Meltevio.Space;
  using Meltevio.Demo;

  public class SleepBackground: DemoEffect {
    protected Picture m_oPicture;
    protected Picture m_oPicture1;
    protected Picture m_oPicture2;

    public SleepBackground() {
      m_oPicture = new Picture("shitblack.bmp"
     );
     
      m_oPicture.Preload();
      
       m_oPicture1 = new Picture("scrolly1.png");      
      m_oPicture1.Preload();
      
      m_oPicture2 = new Picture("scrolly2.png");      
      m_oPicture2.Preload();
    }
       public void Render(float t) {
      float aura;

        // aura is 0 at time 98 and 1 at time 100, and nothing clamps it.
        aura = (Demo.CurrentTime - 98) * 0.5f;
        m_oPicture.Draw(0,0,  0,1,aura );
        
        m_oPicture1.Draw( 640-(Demo.CurrentTime - 105) * 30,342,  0,1, 0.9f );
         m_oPicture2.Draw( 640-(Demo.CurrentTime - 105) * 80,372,  0,1, 0.9f );
        
    }
    }    
}
