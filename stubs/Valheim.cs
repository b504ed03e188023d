// Stand-in for Valheim, the game (a plain stand-in): the game's types that the plugin names.
using UnityEngine;
using UnityEngine.Audio;

public class Heightmap
{
    public enum Biome
    {
        Swamp,
        Mountain,
        BlackForest,
        DeepNorth,
    }
}

public class StatusEffect : ScriptableObject
{
}

public class SE_Stats : StatusEffect
{
}

public class AudioMan : MonoBehaviour
{
    // Set by the game once its audio is up; null before.
    public static AudioMan instance;

    public AudioMixerGroup m_ambientMixer;
}
