/*
 * Swaps one sprite of the Miros bird's graphics for a custom image through BepInEx hooks. When the
 * mod is enabled it registers a wrapped OnModsInit hook that loads the image into Futile's atlas
 * once, plus two MirosBirdGraphics hooks. Each graphics hook runs the game's original method first
 * and then changes sprite 1, so the image must already be loaded by the time sprites are created.
 */
using System;
using UnityEngine;
using RWCustom;
using Debug = UnityEngine.Debug;
using BepInEx.Logging;
using BepInEx;

internal static class Extras
{
    /// <summary>
    /// Static, so it is shared by every delegate WrapInit returns.
    /// </summary>
    private static bool _initialized;

    public static On.RainWorld.hook_OnModsInit WrapInit(Action<RainWorld> loadResources)
    {
        return (orig, self) =>
        {
            // The game's own mod initialization runs before the resources load.
            orig(self);
            try
            {
                if (!_initialized)
                {
                    _initialized = true; // Initialization successful or not, always try once.
                    loadResources(self);
                }
            }
            catch (Exception ex)
            {
                // A failing loader is logged, and the game's init continues.
                Debug.LogException(ex);
            }
        };
    }
}

namespace amistake
{
[BepInPlugin(PLUGIN_GUID, PLUGIN_NAME, PLUGIN_VERSION)]
public class aMistakeMain : BaseUnityPlugin {
    public const string PLUGIN_GUID = "a_mistake";
    public const string PLUGIN_NAME = "Belbelor's 50k Mod";
    public const string PLUGIN_VERSION = "2.0.0";

    private void OnEnable() {
        On.RainWorld.OnModsInit += Extras.WrapInit(LoadResources);
        On.MirosBirdGraphics.InitiateSprites += mirosInitiateSpritesHook;
        On.MirosBirdGraphics.ApplyPalette += mirosApplyPaletteHook;
    }
        
    private void LoadResources(RainWorld rainWorld) {
        // Registers the image under the element name that SetElementByName uses later.
        Futile.atlasManager.LoadImage("customSprites/charlie");
    }

    private void mirosInitiateSpritesHook(On.MirosBirdGraphics.orig_InitiateSprites orig,  MirosBirdGraphics self, RoomCamera.SpriteLeaser leaser, RoomCamera rCam)
    {
        orig(self, leaser, rCam);
        
        // The original call has already built the sprite array, so index 1 exists here.
        leaser.sprites[1].SetElementByName("customSprites/charlie");
        leaser.sprites[1].color = Color.white;
    }

    private void mirosApplyPaletteHook(On.MirosBirdGraphics.orig_ApplyPalette orig, MirosBirdGraphics self, RoomCamera.SpriteLeaser leaser, RoomCamera rCam, RoomPalette palette)
    {
        orig(self, leaser, rCam, palette);
        // Set again after the original palette pass so sprite 1 ends white whatever that pass
        // assigned.
        leaser.sprites[1].color = Color.white;
    }
}

}
