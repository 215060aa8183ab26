/*
 * Draws a picture at the origin that fades in from time 110 at 0.5 per second and holds at 0.7
 * from time 111.4.
 */
namespace TestDemo {
  using Meltevio.Space;
  using Meltevio.Demo;

  public class SleepTitle: DemoEffect {
    protected Picture m_oPicture;

    public SleepTitle() {
      m_oPicture = new Picture("2.png");
      m_oPicture.Preload();
    }
    
     public void Render(float t) {
      float fader;
      fader = (Demo.CurrentTime- 110)*0.5f;
        if(fader>0.7f)fader = 0.7f;
        m_oPicture.Draw(0,0, 0,1,fader);
    }   
}
}
