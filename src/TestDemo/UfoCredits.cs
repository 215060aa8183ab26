/*
 * Shows four credit pictures in turn, each for a ten-second slot starting at time 150. Within its
 * slot, the last Draw argument rises from 0 by one per second.
 */
namespace TestDemo {
  using Meltevio.Space;
  using Meltevio.Demo;

  public class UfoCredits: DemoEffect {
    protected Picture[] m_oPicture = new Picture[4]; 

    public UfoCredits() {
      m_oPicture[0] = new Picture("creditsF.png");
      m_oPicture[1] = new Picture("creditsT.png");
      m_oPicture[2] = new Picture("creditsM.png");
      m_oPicture[3] = new Picture("creditsS.png");
      
      for(int i=0; i<4; i++) m_oPicture[i].Preload();
    }
    
     public void Render(float t) {
      float fader;

        // The bounds are strict, so at exactly 150, 160, 170, 180 or 190 nothing is drawn. Inside
        // a slot the fader runs from 0 up to 10 and is not clamped.
        if(Demo.CurrentTime > 150 && Demo.CurrentTime < 160){
        fader = (Demo.CurrentTime - 150);
        m_oPicture[0].Draw(0,0,  0,1, fader);
        }
        
         if(Demo.CurrentTime > 160 && Demo.CurrentTime < 170){
        fader = (Demo.CurrentTime - 160);
        m_oPicture[1].Draw(0,0,  0,1, fader);
        };
        
         if(Demo.CurrentTime > 170 && Demo.CurrentTime < 180){
        fader = (Demo.CurrentTime - 170);
        m_oPicture[2].Draw(0,0,  0,1, fader);
        };
        
         if(Demo.CurrentTime > 180 && Demo.CurrentTime < 190){
        fader = (Demo.CurrentTime - 180);
        m_oPicture[3].Draw(0,0,  0,1, fader);
        };
        
    }
    }    
}
