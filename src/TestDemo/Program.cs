/*
 * Builds the demo and plays it. Main runs Setup, which opens the window, registers the effects and
 * places each on a numbered layer over a span of the demo clock in seconds. Demo.Run then plays
 * that timeline until the exit layer closes the window. In each frame the layers active at that
 * moment render from the lowest number up, so the black Clear lies under everything and the Noise
 * layers lie over everything.
 */
using System;
using Meltevio.Demo;
using Meltevio.Space;

namespace TestDemo {
  public class Program {
    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the thread that creates the window.
    /// </summary>
    [STAThread]
    static void Main() {
      // Setup must come first, because Run plays only the layers that Setup placed.
      Setup();
      Demo.Run();
    }

    /// <summary>
    /// Opens the 640x480 window and puts every effect on the timeline at the times its own code
    /// names. Effects that read t as the clock get layers that start at 0; higher layers draw
    /// later, over the lower ones.
    /// </summary>
    public static void Setup() {
      Demo.Init(640, 480);
      Demo.Title = "TestDemo";

      // The names that AddLayer uses below must match the names these registrations receive; a
      // layer naming an unregistered effect throws.
      Demo.Register(new Clear(new Color(0.0f, 0.0f, 0.0f)));
      // This one ClearDepth instance serves many layers: it is placed directly under each 3D
      // scene, over that scene's span.
      Demo.Register(new ClearDepth());
      Demo.Register(new TitleBackground());
      Demo.Register(new Story0Background());
      Demo.Register(new TitleGo());
      Demo.Register(new BabyPerson());
      Demo.Register(new BabyText());
      Demo.Register(new BabyHeart());
      Demo.Register(new SceneHeart());
      Demo.Register(new SceneTryIt());
      Demo.Register(new SceneTryIt2());
      Demo.Register(new CommandBackground());
      Demo.Register(new CommandBall());
      Demo.Register(new CommandCursor());
      Demo.Register(new SceneShrooms());
      Demo.Register(new Roto01());
      Demo.Register(new CommandOver());
      Demo.Register(new ScenePampeliska());
      Demo.Register(new GenMess());
      Demo.Register(new SceneHouba());
      Demo.Register(new GenStone());
      Demo.Register(new GenStones());
      Demo.Register(new SceneVajicko());
      Demo.Register(new SleepBackground());
      Demo.Register(new SleepPacient());
      Demo.Register(new SleepFlow());
      Demo.Register(new SleepTitle());
      Demo.Register(new SceneSpike());
      Demo.Register(new ScenePivka());
      Demo.Register(new MachineBackground());
      Demo.Register(new MachineHell());
      Demo.Register(new SceneHell());
      Demo.Register(new UfoBackground());
      Demo.Register(new UfoCredits());
      Demo.Register(new SceneSpace());
      Demo.Register(new SceneTeevee());
      Demo.Register(new GrafBackground());
      Demo.Register(new GrafMove());
      Demo.Register(new GrafOne());
      Demo.Register(new SceneWire());
      Demo.Register(new SceneMuj());
      Demo.Register(new SceneMuj2());
      Demo.Register(new MachineBuy());
      Demo.Register(new MachineEnd());
      Demo.Register(new SceneCrazy());
      Demo.Register(new Noise());
      Demo.Register(new Noise2());
      Demo.Register(new Noise3());

      // This is the lowest layer and spans the whole run, so each frame starts from black before
      // anything else draws.
      Demo.AddLayer(0, 236, 0, "Clear");

      // Title
      Demo.AddLayer(0, 25, 1, "TitleBackground");
      Demo.AddLayer(0, 29, 2, "Story0Background");
      Demo.AddLayer(8, 25, 3, "TitleGo");

      // Baby
      Demo.AddLayer(0, 43, 4, "BabyPerson");
      Demo.AddLayer(29, 43, 5, "BabyText");
      Demo.AddLayer(27, 42, 6, "BabyHeart");
      // It has the same span as SceneHeart and sits one layer under it, so in each frame it
      // renders just before the scene.
      Demo.AddLayer(33, 42, 7, "ClearDepth");
      // SceneHeart gets t = 0 at second 33. At second 37.5 it gets t = 4.5 and a normal time of
      // 4.5 / 9 = 0.5.
      Demo.AddLayer(33, 42, 8, "SceneHeart");

      // Try it
      Demo.AddLayer(0, 53, 9, "SceneTryIt");
      Demo.AddLayer(0, 63, 10, "SceneTryIt2");

      // Command
      Demo.AddLayer(0, 81, 11, "CommandBackground");
      Demo.AddLayer(65, 81, 12, "CommandBall");
      Demo.AddLayer(63, 80, 13, "CommandCursor");
      Demo.AddLayer(65, 73, 14, "ClearDepth");
      Demo.AddLayer(65, 73, 15, "SceneShrooms");
      Demo.AddLayer(73, 82, 16, "Roto01");
      Demo.AddLayer(80, 82, 17, "CommandOver");

      // The scenes with backgrounds of their own
      Demo.AddLayer(82, 85, 18, "ScenePampeliska");
      // Layer 18 is reused by back-to-back spans that meet but don't overlap, so each scene hands
      // over to the next at 85, 88, 91, 93 and 95.5.
      Demo.AddLayer(85, 88, 18, "GenMess");
      Demo.AddLayer(88, 91, 18, "SceneHouba");
      Demo.AddLayer(91, 93, 18, "GenStone");
      Demo.AddLayer(93, 95.5f, 18, "GenStones");
      Demo.AddLayer(95.5f, 98, 18, "SceneVajicko");

      // Sleep
      Demo.AddLayer(98, 133, 19, "SleepBackground");
      Demo.AddLayer(110, 133, 20, "SleepPacient");
      Demo.AddLayer(110, 133, 21, "SleepFlow");
      Demo.AddLayer(110, 133, 22, "SleepTitle");
      Demo.AddLayer(98, 133, 23, "ClearDepth");
      Demo.AddLayer(98, 133, 24, "SceneSpike");
      Demo.AddLayer(100, 110, 25, "ScenePivka");

      // Machine
      Demo.AddLayer(133, 150, 26, "MachineBackground");
      Demo.AddLayer(135, 150, 27, "MachineHell");
      Demo.AddLayer(140, 150, 28, "ClearDepth");
      Demo.AddLayer(140, 150, 29, "SceneHell");

      // Ufo
      Demo.AddLayer(150, 190, 30, "UfoBackground");
      Demo.AddLayer(150, 190, 31, "UfoCredits");
      Demo.AddLayer(150, 190, 32, "ClearDepth");
      Demo.AddLayer(150, 170, 33, "SceneSpace");
      Demo.AddLayer(170, 190, 33, "SceneTeevee");

      // Graf
      Demo.AddLayer(189, 220, 34, "GrafBackground");
      Demo.AddLayer(190, 220, 35, "GrafMove");
      Demo.AddLayer(200, 220, 36, "GrafOne");
      Demo.AddLayer(191, 220, 37, "ClearDepth");
      Demo.AddLayer(191, 200, 38, "SceneWire");
      Demo.AddLayer(200, 210, 38, "SceneMuj");
      Demo.AddLayer(210, 220, 38, "SceneMuj2");

      // Machine again, to the end
      Demo.AddLayer(220, 236, 26, "MachineBackground");
      // MachineBackground returns on layer 26 for a second span; the same instance renders again,
      // with its t starting over at 0 from second 220.
      Demo.AddLayer(220, 230, 39, "MachineBuy");
      Demo.AddLayer(230, 236, 40, "MachineEnd");
      Demo.AddLayer(222, 230, 41, "ClearDepth");
      Demo.AddLayer(222, 230, 42, "SceneCrazy");

      // Overlays
      Demo.AddLayer(0, 236, 90, "Noise");
      // Noise2 and Noise3 each cover one second at a section change (82, 133, 189 and 230) and
      // draw over the full-length Noise.
      Demo.AddLayer(82, 83, 91, "Noise2");
      Demo.AddLayer(133, 134, 91, "Noise2");
      Demo.AddLayer(189, 190, 92, "Noise3");
      Demo.AddLayer(230, 231, 92, "Noise3");

      // At 236, as every other span ends, the window registered as exit renders, which closes it
      // and ends Run.
      Demo.AddLayer(236, 237, 99, "exit");
    }
  }
}
