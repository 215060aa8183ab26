/*
 * Draws ten copies of one picture across the top in 64-pixel steps. From time 150, each copy fades
 * in a quarter second after the one to its left.
 */
namespace TestDemo {
  using Meltevio.Space;
  using Meltevio.Demo;

  public class UfoBackground: DemoEffect {
    protected Picture m_oPicture;

    public UfoBackground() {
      m_oPicture = new Picture("stripka.jpg");
      m_oPicture.Preload();
    }
    
     public void Render(float t) {
      float fader;

	for(int i=0; i<10 ; i++ ){
        // Copy i gets 0 at time 150 + i/4, so copy 9 starts at 152.25. Nothing clamps the fader.
        fader = (Demo.CurrentTime - (150+i*0.25f));
        m_oPicture.Draw(i*64,0,  0,1, fader);     
        }
        
    }
    }    
}
