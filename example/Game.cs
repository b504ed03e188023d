// The host: does BepInEx's loader's and the game's part for the plugin, and no more.
using System.Reflection;
using BepInEx;
using UnityEngine;
using UnityEngine.Audio;

public static class Game
{
    // A new game: Jotunn readies its managers, then, as BepInEx's loader does, the [BepInPlugin] class of the
    // MushroomMonsters assembly is created on a GameObject, so that Unity calls its Awake.
    public static BaseUnityPlugin Start()
    {
        AudioMan.instance = null;
        Jotunn.Main.Start();
        var pluginType = Assembly.Load("MushroomMonsters").GetTypes().Single(t => t.GetCustomAttribute<BepInPlugin>() != null);
        var info = pluginType.GetCustomAttribute<BepInPlugin>();
        Console.WriteLine($"[Info   :   BepInEx] Loading [{info.Name} {info.Version}]");
        return (BaseUnityPlugin)new GameObject(info.GUID).AddComponent(pluginType);
    }

    // The game's audio is up, with its ambient mixer.
    public static void SetUpAudio()
    {
        AudioMan.instance = new AudioMan { m_ambientMixer = new AudioMixerGroup { name = "Ambient" } };
    }
}
