/*
 * Draws a picture at (20, 10) that fades in from time 8 at 0.7 per second, capped at 0.8 from
 * about time 9.14.
 */
namespace TestDemo {
  using Meltevio.Space;
  using Meltevio.Demo;

  public class TitleGo: DemoEffect {
    protected Picture m_oPicture;

    public TitleGo() {
      m_oPicture = new Picture("frote-ar.png");
      m_oPicture.Preload();
    }
    
    public void Render(float t) {
      float fader;
      fader = (Demo.CurrentTime- 8)*0.7f;
        if(fader>0.8f)fader = 0.8f;
        m_oPicture.Draw(20,10, 0,1,fader);
        
    }   
}
}
