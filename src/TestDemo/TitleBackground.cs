/*
 * Draws one picture pivoted on its own middle at the origin, scaled by 3.5 and turned by half the
 * current demo time, which keeps it rotating continuously.
 */
namespace TestDemo {
  using Meltevio.Space;
  using Meltevio.Demo;

  public class TitleBackground: DemoEffect {
    protected Picture m_oPicture;

    public TitleBackground() {
      m_oPicture = new Picture("frote-tback.png");
      m_oPicture.CenterX = m_oPicture.Width / 2f;
      m_oPicture.CenterY = m_oPicture.Height / 2f;
      m_oPicture.Preload();
    }
    
        public void Render(float t) {
      float rotate;
      rotate = (Demo.CurrentTime )*0.5f;
        m_oPicture.Draw(0,0, rotate,3.5f);
    }   
}
}
