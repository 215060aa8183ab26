/*
 * Draws a background picture and a timed series of caption pictures from the render time t. The
 * value alf is kept across calls: it grows by 0.005 per call before t = 25 and shrinks by 0.008
 * per call after that, stopping at 0, so its pace follows the call rate. Captions appear in
 * two-second windows every three seconds, alternating between x = 390 and x = 206.
 */
using System;
using Meltevio;
using Meltevio.Demo;
using Meltevio.Space;

namespace TestDemo
{
 public class Story0Background : DemoEffect
 {
  protected Picture m_oPicture;
  protected Picture m_oPicture00, m_oPicture01, m_oPicture02, m_oPicture03, m_oPicture04, m_oPicture05, m_oPicture06;
  private float alf = 0;

  public Story0Background()
  {
     m_oPicture = new Picture("story0.gif");
     m_oPicture00 = new Picture("story0-00.png");
     m_oPicture01 = new Picture("story0-01.png");
     m_oPicture02 = new Picture("story0-02.png");
     m_oPicture03 = new Picture("story0-03.png");
     m_oPicture04 = new Picture("story0-04.png");
     m_oPicture05 = new Picture("story0-05.png");
     m_oPicture06 = new Picture("story0-06.png");
     // Only the seven caption pictures are preloaded; the background picture is not.
     m_oPicture00.Preload();
     m_oPicture01.Preload();
     m_oPicture02.Preload();
     m_oPicture03.Preload();
     m_oPicture04.Preload();
     m_oPicture05.Preload();
     m_oPicture06.Preload();
  }

  public void Render(float t)
  {
   if (t < 25)
   {
    alf += 0.005f;
   } else
   {
    alf -= 0.008f;
    if (alf < 0) alf = 0;
   }
   // The fourth argument pulses between 1 and 1.2 with |sin t|, and alf is passed last.
   m_oPicture.Draw(0, 0, 0, 1 + Math.Abs((float)Math.Sin(t / 1) * 0.2f),alf);

   if ((t > 2) && (t < 4))
   {
    // y is 158 minus the picture's height, so captions of any height share the 158 line; the
    // bounds are open, so t = 2 or t = 4 draws nothing.
    m_oPicture00.Draw(390, 158-m_oPicture00.Height, 0, 1);
   }
   
   if ((t > 5) && (t < 7))
   {
    // picture00 is shown a second time here, at the other x.
    m_oPicture00.Draw(206, 158-m_oPicture00.Height, 0, 1);
   }

   if ((t > 8) && (t < 10))
   {
   // In this window the background is drawn again with a faster pulse, |sin t / 0.6|*0.2, which
   // reaches about 0.33.
   m_oPicture.Draw(0, 0, 0, 1 + Math.Abs((float)(Math.Sin(t) / 0.6f) * 0.2f),alf);
    m_oPicture01.Draw(390, 158-m_oPicture01.Height, 0, 1);
   }
   
   if ((t > 11) && (t < 13))
   {
    m_oPicture02.Draw(206, 158-m_oPicture02.Height, 0, 1);
   }
   
   if ((t > 14) && (t < 16))
   {
    m_oPicture03.Draw(390, 158-m_oPicture03.Height, 0, 1);
   }

   if ((t > 17) && (t < 19))
   {
    // alf is reset to 0 on every call in this window, so its growth starts again from 0 after t =
    // 19; this extra background draw uses a base of 1.5.
    alf = 0f;
   m_oPicture.Draw(0, 0, 0, 1.5f + Math.Abs((float)Math.Sin(t / 1) * 0.2f),alf);
    m_oPicture04.Draw(206, 158-m_oPicture04.Height, 0, 1);
   }
   
   if ((t > 20) && (t < 22))
   {
    m_oPicture05.Draw(390, 158-m_oPicture05.Height, 0, 1);
   }
   
   if ((t > 23) && (t < 25))
   {
    m_oPicture06.Draw(206, 158-m_oPicture06.Height, 0, 1);
   }

  }
 }
}
