/*
 * Each Render call just invokes Base.Clear(false, true), without setting ClearColor.
 */
using System.Windows.Forms;
using Meltevio.Space;

namespace Meltevio.Demo
{
	public class ClearDepth : DemoEffect
	{
		public void Render(float t)
		{
			Base.Clear(false, true);
		}
	}
}
