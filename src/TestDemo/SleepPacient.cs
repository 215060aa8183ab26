/*
 * Scrolls a picture up from y = 480 at 25 pixels a second from time 110. On about one frame in
 * five it also draws a copy offset by up to 49 pixels, at scale 1.2 and 0.6.
 */
namespace TestDemo {
  using System;
  using Meltevio.Space;
  using Meltevio.Demo;

  public class SleepPacient: DemoEffect {
    protected Picture m_oPicture;

    public SleepPacient() {
      m_oPicture = new Picture("cities.png");
      m_oPicture.Preload();
    }
    
     public void Render(float t) {
      Random rand = new Random();


      float fTop = 480-(Demo.CurrentTime - 110)*25;
      int nTop =(int)fTop;
        m_oPicture.Draw(0,nTop, 0,1,1);
        
        if(rand.Next( 5) == 1 ){
        m_oPicture.Draw(rand.Next(50),nTop+rand.Next(50),0,1.2f,0.6f);        
        }
        
    }
    }    
}
