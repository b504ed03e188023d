// Stand-in for the Unity engine (a plain stand-in, not Unity): only the members that the plugin and the
// host call. An asset bundle here is the placeholder text file that lists the assets by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return !(obj is null);
        }
    }

    public class GameObject : Object
    {
        private readonly List<Object> components = new List<Object>();

        public GameObject()
        {
        }

        public GameObject(string name)
        {
            this.name = name;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Adds a component of the type; a MonoBehaviour then gets its Awake called, as Unity does.
        public Object AddComponent(Type componentType)
        {
            var component = (Object)Activator.CreateInstance(componentType, true);
            components.Add(component);
            componentType.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }

    public class MonoBehaviour : Object
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class AudioSource : Object
    {
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
    }

    public static class Debug
    {
        public static void LogWarning(object message)
        {
            Console.WriteLine($"[Warning: Unity Log] {message}");
        }
    }

    public class AssetBundle : Object
    {
        // Asset name → the names of the components that a GameObject asset carries; null once unloaded.
        private Dictionary<string, string[]> assets = new Dictionary<string, string[]>();

        // Reads a bundle: one asset a line, its name and then its components; lines starting with # are comments.
        public static AssetBundle LoadFromStream(Stream stream)
        {
            var bundle = new AssetBundle();
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length > 0 && !words[0].StartsWith("#"))
                    {
                        bundle.assets.Add(words[0], words.Skip(1).ToArray());
                    }
                }
            }
            return bundle;
        }

        // A blank asset of type T named as asked, or null for a name the bundle doesn't hold or once it is unloaded.
        public T LoadAsset<T>(string name) where T : Object
        {
            if (assets == null || !assets.TryGetValue(name, out var components))
            {
                return null;
            }
            var asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = name;
            if (asset is GameObject gameObject)
            {
                foreach (var component in components)
                {
                    gameObject.AddComponent(typeof(AssetBundle).Assembly.GetType("UnityEngine." + component, true));
                }
            }
            return asset;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            assets = null;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
