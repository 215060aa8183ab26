/*
 * Each Render call copies the stored Color into Base.ClearColor, then calls Base.Clear(true,
 * true).
 */
using System.Windows.Forms;
using Meltevio.Space;

namespace Meltevio.Demo
{
    public class Clear : DemoEffect
    {
        public Color Color;

		public Clear(Color oColor)
		{
			Color = oColor;
		}

		public void Render(float t)
		{
			Base.ClearColor = Color;
			Base.Clear(true, true);
		}
    }
}
