/*
 * Scatters 100 copies of one picture at random positions and scales. From time 110 it slides them
 * right at 60 pixels a second, fading them in up to 0.4.
 */
namespace TestDemo {
  using System;
  using Meltevio.Space;
  using Meltevio.Demo;

  public class SleepFlow : DemoEffect {
    protected Picture m_oPicture;

    const int MAXCIRCLES=100;
    int[] xpos = new int[MAXCIRCLES];
    int[] ypos = new int[MAXCIRCLES];
    float[] zpos = new float[MAXCIRCLES];
    

    public SleepFlow() {
      m_oPicture = new Picture("rightflow.png");
      m_oPicture.Preload();
      
      //point proudici
      

	for (int i=0;i<20;i++){
      Random r = new Random();  
      for(int k=0; k<MAXCIRCLES; k++ ){
        xpos[k]=270+r.Next(320);
	ypos[k]=190+r.Next(MAXCIRCLES);
     	// The scale is (1 to 10)/15 + 0.2, which is about 0.27 to 0.87.
     	zpos[k]=((r.Next(10)+1)/15f)+0.2f;
      	}
	}
    }
     public void Render(float t) {
     float prumer;
     float fader;
     
       prumer = (Demo.CurrentTime- 110);
      fader = (Demo.CurrentTime- 110);
      if(fader>0.4f)fader = 0.4f;
       for(int s=0; s<MAXCIRCLES; s++ ){
        m_oPicture.Draw(xpos[s]+prumer*60,ypos[s],  0,zpos[s],fader); 
      // Once a copy's drawn x passes 640, xpos is reset so that xpos + prumer*60 lands at about
      // 320 again.
      if((int)(xpos[s]+prumer*60)>640)xpos[s]=(int)(prumer*60)*-1+320;
        }
        
    }   
}
}
