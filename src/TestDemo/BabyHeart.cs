/*
 * Draws thirty copies of a preloaded picture that move right across the screen at a steady rate
 * while bobbing up and down. The value passed to Draw after time stays at 0.3, except in seven
 * short windows of demo time where it is 1.
 */
using System;
using Meltevio.Demo;
using Meltevio.Space;

namespace TestDemo {
    public class BabyHeart : DemoEffect {
        const int MAXCIRCLES = 30;
        protected Picture m_oPicture;

        /// <summary>
        /// Start positions set in the constructor: x runs from -899 to 0, so sprites start at or
        /// left of zero, and y runs from 0 to 479.
        /// </summary>
        int[] xpos = new int[MAXCIRCLES];
        int[] ypos = new int[MAXCIRCLES];

        public BabyHeart()
        {
            m_oPicture = new Picture(@"frote-baby-heart.png");
            m_oPicture.Preload();
            for(int delay=0;delay<20;delay++ ) {
				Random rnd = new Random();
            for(int iLoop = 0;iLoop<MAXCIRCLES;iLoop++)
            {
                xpos[iLoop] = rnd.Next(900) *-1;
                ypos[iLoop] = rnd.Next(480);
            }
            }
        }
        public void Render(float t)
         {
            // Time is counted from 27 seconds of demo time. At CurrentTime 37, time is 10, so a
            // sprite starting at x -600 has reached 0.
            float time = Demo.CurrentTime-27;
            // Set to 1 only inside the 0.2-second windows checked below.
            float xEx = 0.3f;
            if(Demo.CurrentTime>= 27.5f && Demo.CurrentTime<=27.7f)
            {
                xEx = 1;
            }
            if(Demo.CurrentTime>= 30f && Demo.CurrentTime<=30.2f)
            {
                xEx = 1;
            }
            if(Demo.CurrentTime>= 32.5f && Demo.CurrentTime<=32.7f)
            {
                xEx = 1;
            }
            if(Demo.CurrentTime>= 35f && Demo.CurrentTime<=35.2f)
            {
                xEx = 1;
            }
            if(Demo.CurrentTime>= 37f && Demo.CurrentTime<=37.2f)
            {
                xEx = 1;
            }
            if(Demo.CurrentTime>= 39.5f && Demo.CurrentTime<=39.7f)
            {
                xEx = 1;
            }
            if(Demo.CurrentTime>= 41.5f && Demo.CurrentTime<=41.7f)
            {
                xEx = 1;
            }
            for(int iLoop = 0;iLoop<MAXCIRCLES;iLoop++) 
            {
                // The sine term is divided by 4 and then multiplied by 150, giving a swing of up
                // to 37.5 above or below ypos plus CenterY. Adding iLoop offsets each sprite's
                // phase.
                m_oPicture.Draw(xpos[iLoop] + 60*time, ypos[iLoop] + m_oPicture.CenterY + (float)(System.Math.Sin(time + iLoop ) / 4.0) * 150, time, xEx, 0.7f);
            }
         }
    }
}
