// Stand-in for Rain World, BepInEx, Unity, Futile and MonoMod's hooks; its Main plays the game.
using System;
using System.Reflection;
using UnityEngine;
using Leaser = RoomCamera.SpriteLeaser;
using Bird = MirosBirdGraphics;

var plugin = new amistake.aMistakeMain();
plugin.GetType().GetMethod("OnEnable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, null);
new RainWorld().OnModsInit();
var (bird, leaser, rCam) = (new Bird(), new Leaser(), new RoomCamera());
bird.InitiateSprites(leaser, rCam);
bird.ApplyPalette(leaser, rCam, new RoomPalette(new Color(0.5f, 0, 0)));
foreach (var sprite in leaser.sprites) Console.WriteLine(sprite.element + " " + sprite.color);

namespace UnityEngine {
/// <summary>
/// Unlike Unity's Color, which also carries an alpha channel a and whose white is (1, 1, 1, 1),
/// this stub holds only r, g and b.
/// </summary>
public record struct Color(float r, float g, float b) { public static Color white => new(1, 1, 1); }
public class MonoBehaviour { }
public static class Debug { public static void LogException(Exception ex) => Console.Error.WriteLine(ex); }
}
namespace BepInEx {
public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }
public class BaseUnityPlugin : UnityEngine.MonoBehaviour { }
}
namespace BepInEx.Logging { }
namespace RWCustom { }
namespace On {
public static class RainWorld {
    public delegate void orig_OnModsInit(global::RainWorld self);
    public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
    public static hook_OnModsInit OnModsInit;
}
public static class MirosBirdGraphics {
    public delegate void orig_InitiateSprites(Bird self, Leaser leaser, RoomCamera rCam);
    public delegate void orig_ApplyPalette(Bird self, Leaser leaser, RoomCamera rCam, RoomPalette palette);
    public static Action<orig_InitiateSprites, Bird, Leaser, RoomCamera> InitiateSprites;
    public static Action<orig_ApplyPalette, Bird, Leaser, RoomCamera, RoomPalette> ApplyPalette;
}
}

public class RainWorld { public void OnModsInit() => On.RainWorld.OnModsInit?.Invoke(self => { }, this); }
public class MirosBirdGraphics {
    /// <summary>
    /// The original method here only gives the leaser two blank sprites, far fewer than the game's
    /// own bird graphics create.
    /// </summary>
    public void InitiateSprites(Leaser leaser, RoomCamera rCam) => On.MirosBirdGraphics.InitiateSprites?.Invoke((self, l, c) => l.sprites = [new(), new()], this, leaser, rCam);
    public void ApplyPalette(Leaser leaser, RoomCamera rCam, RoomPalette palette) => On.MirosBirdGraphics.ApplyPalette?.Invoke((self, l, c, p) => { foreach (var s in l.sprites) s.color = p.color; }, this, leaser, rCam, palette);
}
public class RoomCamera { public class SpriteLeaser { public FSprite[] sprites; } }
public record RoomPalette(Color color);
public static class Futile { public static FAtlasManager atlasManager = new(); }
public class FAtlasManager : System.Collections.Generic.Dictionary<string, byte[]> {
    public void LoadImage(string path) => this[path] = System.IO.File.ReadAllBytes(path + ".png");
}
public class FSprite {
    public string element;
    public Color color;
    public void SetElementByName(string name) => element = Futile.atlasManager.ContainsKey(name) ? name : throw new Exception("No image " + name);
}
