/*
 * Three effects each fill a 256 by 256 picture once with random greys whose top byte is 0xff, then
 * tile it every frame from a fresh random offset so the grain jumps from frame to frame. They
 * differ only in which pixels get a grey and in the last Draw argument. The first fills every
 * pixel and uses 0.2, the second fills every fifth pixel of every fifth row and uses 0.9, and the
 * third fills random runs along each row and uses 0.9.
 */
namespace TestDemo {

  using System;
  using Meltevio.Space;
  using Meltevio.Demo;

  public class Noise: DemoEffect {
    protected Picture m_oPicture;
    protected Random m_oRand;

    public Noise() {
      m_oPicture = new Picture(256, 256);
      m_oRand = new Random();
      for (int y = 0; y < m_oPicture.Height; ++y)
        for (int x = 0; x < m_oPicture.Width; ++x) {
          // Next(255) gives 0 to 254, and multiplying by 0x010101 copies that value into the three
          // low bytes alike, so c = 16 gives 0xff101010.
          uint c = (uint)m_oRand.Next(255);
          m_oPicture.Data[y, x] = 0xff000000 + c * 0x010101;
        }
      m_oPicture.Preload();
    }

    public void Render(float t) {
      // x starts 0 to 127 left of zero and y starts 0 to 31 above it, so stepping by 256 gives
      // three columns and two rows, which is six copies per frame.
      for (int y = -m_oRand.Next(32); y < 480; y += 256)
        for (int x = -m_oRand.Next(128); x < 640; x += 256)
          m_oPicture.Draw(x, y, 0, 1, 0.2f);
    }
  }
    
 public class Noise2: DemoEffect {
    protected Picture m_oPicture;
    protected Random m_oRand;

    public Noise2() {
      m_oPicture = new Picture(256, 256);
      m_oRand = new Random();
      for (int y = 0; y < m_oPicture.Height; y+=5)
        for (int x = 0; x < m_oPicture.Width; x+=5) {
          uint c = (uint)m_oRand.Next(255);
          m_oPicture.Data[y, x] = 0xff000000 + c * 0x010101;
        }
      m_oPicture.Preload();
    }

    public void Render(float t) {
      for (int y = -m_oRand.Next(32); y < 480; y += 256)
        for (int x = -m_oRand.Next(128); x < 640; x += 256)
          m_oPicture.Draw(x, y, 0, 1, 0.9f);
    }
  }   
     public class Noise3: DemoEffect {
    protected Picture m_oPicture;
    protected Random m_oRand;

    public Noise3() {
      m_oPicture = new Picture(256, 256);
      m_oRand = new Random();
      for (int y = 0; y < m_oPicture.Height; y++)
        for (int x = 0; x < m_oPicture.Width; x+=m_oRand.Next(50)) {
          uint c = (uint)m_oRand.Next(255);
          m_oPicture.Data[y, x] = 0xff000000 + c * 0x010101;
        }
      m_oPicture.Preload();
    }

    public void Render(float t) {
      for (int y = -m_oRand.Next(32); y < 480; y += 256)
        for (int x = -m_oRand.Next(128); x < 640; x += 256)
          m_oPicture.Draw(x, y, 0, 1, 0.9f);
    }
  }   
}
