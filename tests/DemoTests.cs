/*
 * Checks that the timeline refuses a second registration under a name already in use, a layer
 * naming an unregistered effect, and a layer that starts where it ends, while a valid layer is
 * accepted.
 */
using System;
using Meltevio.Demo;
using Xunit;

namespace Meltevio.Tests
{
	public class DemoTests
	{
		private class Nothing : DemoEffect
		{
			public void Render(float t) {}
		}

		[Fact]
		public void TimelineRejectsUnknownDoubleAndEmptyLayers()
		{
			DemoLoop oLoop = new DemoLoop();
			oLoop.Register(new Nothing(), "a");
			Exception e = Assert.Throws<Exception>(() => oLoop.Register(new Nothing(), "a"));
			Assert.Contains("already registered", e.Message);
			e = Assert.Throws<Exception>(() => oLoop.AddLayer(0, 1000, 0, "b"));
			Assert.Contains("not found", e.Message);
			e = Assert.Throws<Exception>(() => oLoop.AddLayer(1000, 1000, 0, "a"));
			Assert.Contains("Start time", e.Message);
			oLoop.AddLayer(0, 1000, 0, "a");
		}
	}
}
