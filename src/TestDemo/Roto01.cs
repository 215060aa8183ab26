namespace TestDemo {

  using System;
  using Meltevio.Space;
  using Meltevio.Demo;

  public class Roto01: DemoEffect {
    protected Picture m_oPicture;
    protected Picture m_oPicture2;

    public Roto01() {
      m_oPicture2 = new Picture("zden-shroom.png");
      m_oPicture = new Picture(228, 228);
      m_oPicture.CenterX = 63.5f;
      m_oPicture.CenterY = 63.5f;
      for (int y = 0; y < m_oPicture.Height; ++y)
        for (int x = 0; x < m_oPicture.Width; ++x) {
          // Pixel offset from the centre at 63.5; g becomes the distance and r a six-lobed wavy
          // radius of 20 to 40.
          double r = x - 63.5;
          double g = y - 63.5;
          g = Math.Sqrt(r * r + g * g);
          r = Math.Sin(Math.Atan2(x - 63.5, y - 63.5) * 6) * 10
            + 30;
          g -= r;
          g = Math.Abs(g);
          uint alpha;
          // Only pixels within 2 of that wavy ring get alpha, cubed so it fades toward the edge:
          // 155 at the ring, 155 minus 255 times g cubed nearby, and none from about 0.85 away.
          if (g > 2.0)
            alpha = 0;
          else {
            g = g * g * g;
            alpha = (uint)Math.Max(0, 155 - g * 255);
          }
          // Alpha goes into the top byte and the colour bytes stay zero.
          m_oPicture.Data[y, x] = 0x1000000 * alpha;
        }
    }

    public void Render(float t) {
      float aura;
      float rotejt;
      rotejt = Demo.CurrentTime-73;
      
      // Aura runs over the nine seconds from time 73: it rises to 1 over the first fifth, is held
      // at 1, and drops back to 0 over the last fifth.
      aura = (Demo.CurrentTime - 73) / 9;
      if (aura < 0.2f) { // podzimani
        aura = aura * 5;
      }
      else if (aura < 0.8f) { // plno
        aura = 1;
      }
      else { // odzimani
        aura = 5 - aura * 5;
      }
      m_oPicture.Draw(320, 240, rotejt*1.1f,1f + (float)Math.Sin(rotejt * 2) / 2);
      m_oPicture.Draw(320, 240, rotejt*1.2f,2f + (float)Math.Sin(1 + rotejt * 2) / 2);
      m_oPicture.Draw(320, 240, rotejt*1.3f,3f + (float)Math.Sin(2 + rotejt * 2) / 2);

      // Each later layer turns 5% faster and pulses 20% faster than the one before it, building a
      // spiral.
      t = t * 1.5f;
      float T = t;
      m_oPicture.Draw(320, 240, T, (4.5f + (float)Math.Sin(t)) / 2, aura);
      m_oPicture2.Draw(320, 240, T, 0.6f, aura);
      T *= 1.05f;
      t *= 1.2f;
      m_oPicture.Draw(320, 240, T, (4.5f + (float)Math.Sin(t)) / 2, aura);
      m_oPicture2.Draw(320, 240, T, 0.6f, aura);
      T *= 1.05f;
      t *= 1.2f;
      m_oPicture.Draw(320, 240, T, (4.5f + (float)Math.Sin(t)) / 2, aura);
      m_oPicture2.Draw(320, 240, T, 0.6f, aura);
      T *= 1.05f;
      t *= 1.2f;
      m_oPicture.Draw(320, 240, T, (4.5f + (float)Math.Sin(t)) / 2, aura);
      m_oPicture2.Draw(320, 240, T, 0.6f, aura);
    }
  }
}
