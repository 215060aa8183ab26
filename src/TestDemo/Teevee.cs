using System;
using Meltevio.Math3d;
using Meltevio.Space;
using Meltevio.Util;

namespace TestDemo {
  /// <summary>
  /// The TV model the TV scenes share: each scene loads its own copy, with its own material, lit
  /// from in front and seen by the scene's camera 18 units up the Z axis.
  /// </summary>
  class Teevee {
    public static Mesh Load(Scene oScene, out Camera oCamera) {
      new AseLoader().Load(oScene, "teevee.ase");
      Light oLight = new Light(oScene);
      oLight.Position = new Vector(0.0f, 5.0f, 40.0f);
      oLight.Color = new Color(0.6f, 0.6f, 0.6f);
      oCamera = new Camera(oScene);
      oCamera.Position = new Vector(0.0f, 0.0f, 18.0f);
      oScene.Camera = oCamera;
      return (Mesh)oScene.Children["Teevee"];
    }
  }
}
