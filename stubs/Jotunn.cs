// Stand-in for Jotunn, the Valheim mod library (a small working replacement): its managers keep what they are
// given, by name, so that the game can take it; localization; loading a bundle from an assembly's resources;
// and its three events, which the game (the host) raises.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Jotunn
{
    public static class Main
    {
        public const string ModGuid = "com.jotunn.jotunn";

        // Jotunn's start in a new game, before any mod's Awake: every manager begins empty, with no subscriber.
        public static void Start()
        {
            PrefabManager.Start();
            ItemManager.Instance = new ItemManager();
            CreatureManager.Instance = new CreatureManager();
            ZoneManager.Start();
            LocalizationManager.Instance = new LocalizationManager();
            SynchronizationManager.Start();
        }
    }

    public static class Logger
    {
        public static void LogMessage(object data)
        {
            Console.WriteLine($"[Message:Jotunn] {data}");
        }
    }

    public class ConfigurationManagerAttributes
    {
        public bool? IsAdminOnly { get; set; }
    }
}

namespace Jotunn.Configs
{
    public class CreatureConfig
    {
        public DropConfig[] DropConfigs { get; set; } = Array.Empty<DropConfig>();
    }

    public class DropConfig
    {
        public string Item { get; set; }

        public float Chance { get; set; }

        public int MinAmount { get; set; }

        public int MaxAmount { get; set; }

        public bool OnePerPlayer { get; set; }
    }

    public class LocationConfig
    {
        public Heightmap.Biome Biome { get; set; }

        public int Quantity { get; set; }

        public bool Priotized { get; set; }

        public float ExteriorRadius { get; set; }

        public float MinAltitude { get; set; }

        public float MaxAltitude { get; set; }

        public bool ClearArea { get; set; }

        public bool SnapToWater { get; set; }

        public float MinDistanceFromSimilar { get; set; }

        public float MinDistance { get; set; }
    }
}

namespace Jotunn.Entities
{
    public class CustomPrefab
    {
        /// <summary>
        /// The fixReference flag is ignored here, unlike Jotunn, which, when it is true, replaces
        /// the prefab's mock references with the game's real objects.
        /// </summary>
        public CustomPrefab(GameObject prefab, bool fixReference)
        {
            Prefab = prefab;
        }

        public GameObject Prefab { get; }
    }

    public class CustomItem
    {
        public CustomItem(GameObject itemPrefab, bool fixReference)
        {
            ItemPrefab = itemPrefab;
        }

        public GameObject ItemPrefab { get; }
    }

    public class CustomStatusEffect
    {
        public CustomStatusEffect(StatusEffect statusEffect, bool fixReference)
        {
            StatusEffect = statusEffect;
        }

        public StatusEffect StatusEffect { get; }
    }

    public class CustomCreature
    {
        public CustomCreature(GameObject creaturePrefab, bool fixReference, CreatureConfig creatureConfig)
        {
            Prefab = creaturePrefab;
            Config = creatureConfig;
        }

        public GameObject Prefab { get; }

        public CreatureConfig Config { get; }
    }

    public class CustomLocation
    {
        public CustomLocation(GameObject exteriorPrefab, bool fixReference, LocationConfig locationConfig)
        {
            Prefab = exteriorPrefab;
            Config = locationConfig;
        }

        public GameObject Prefab { get; }

        public LocationConfig Config { get; }
    }

    public class CustomLocalization
    {
        // Language → token → text.
        private readonly Dictionary<string, Dictionary<string, string>> translations = new Dictionary<string, Dictionary<string, string>>();

        public void AddTranslation(string language, Dictionary<string, string> tokens)
        {
            if (!translations.TryGetValue(language, out var known))
            {
                translations[language] = known = new Dictionary<string, string>();
            }
            foreach (var token in tokens)
            {
                known[token.Key] = token.Value;
            }
        }

        public IReadOnlyDictionary<string, string> GetTranslations(string language)
        {
            return translations.TryGetValue(language, out var known) ? known : new Dictionary<string, string>();
        }
    }
}

namespace Jotunn.Extensions
{
    // Jotunn's extension methods: the plugin imports the namespace and calls none of them.
    internal static class ObjectExtensions
    {
    }
}

namespace Jotunn.Managers
{
    public class PrefabManager
    {
        public static PrefabManager Instance { get; private set; }

        public static event Action OnVanillaPrefabsAvailable;

        public Dictionary<string, CustomPrefab> Prefabs { get; } = new Dictionary<string, CustomPrefab>();

        public void AddPrefab(CustomPrefab customPrefab)
        {
            // A second prefab with a name already held throws here, from Dictionary.Add, unlike
            // Jotunn, which logs a warning and skips it.
            Prefabs.Add(customPrefab.Prefab.name, customPrefab);
        }

        public GameObject GetPrefab(string name)
        {
            return Cache.GetPrefab<GameObject>(name);
        }

        // Raised by the game once its own prefabs are loaded.
        public static void InvokeOnVanillaPrefabsAvailable()
        {
            OnVanillaPrefabsAvailable?.Invoke();
        }

        internal static void Start()
        {
            Instance = new PrefabManager();
            OnVanillaPrefabsAvailable = null;
        }

        // What the game has loaded: every object that the managers were given, found by type and name.
        public static class Cache
        {
            public static T GetPrefab<T>(string name) where T : Object
            {
                // Only objects handed to these managers are searched here, so none of the game's
                // own prefabs is ever found. Jotunn's cache, unlike this one, looks through the
                // objects the game has loaded.
                var loaded = Instance.Prefabs.Values.Select(p => (Object)p.Prefab)
                    .Concat(ItemManager.Instance.Items.Values.Select(i => i.ItemPrefab))
                    .Concat(ItemManager.Instance.StatusEffects.Values.Select(s => s.StatusEffect))
                    .Concat(CreatureManager.Instance.Creatures.Values.Select(c => c.Prefab))
                    .Concat(ZoneManager.Instance.Locations.Values.Select(l => l.Prefab));
                return loaded.OfType<T>().FirstOrDefault(o => o.name == name);
            }
        }
    }

    public class ItemManager
    {
        public static ItemManager Instance { get; internal set; }

        public Dictionary<string, CustomItem> Items { get; } = new Dictionary<string, CustomItem>();

        public Dictionary<string, CustomStatusEffect> StatusEffects { get; } = new Dictionary<string, CustomStatusEffect>();

        public void AddItem(CustomItem customItem)
        {
            Items.Add(customItem.ItemPrefab.name, customItem);
        }

        public void AddStatusEffect(CustomStatusEffect customStatusEffect)
        {
            StatusEffects.Add(customStatusEffect.StatusEffect.name, customStatusEffect);
        }
    }

    public class CreatureManager
    {
        public static CreatureManager Instance { get; internal set; }

        public Dictionary<string, CustomCreature> Creatures { get; } = new Dictionary<string, CustomCreature>();

        public void AddCreature(CustomCreature customCreature)
        {
            Creatures.Add(customCreature.Prefab.name, customCreature);
        }
    }

    public class ZoneManager
    {
        public static ZoneManager Instance { get; private set; }

        public static event Action OnVanillaLocationsAvailable;

        public Dictionary<string, CustomLocation> Locations { get; } = new Dictionary<string, CustomLocation>();

        // The container that a location is made of: named as its prefab (the placeholder's location prefabs carry nothing else).
        public GameObject CreateLocationContainer(GameObject gameObject)
        {
            // Only the name is kept here: none of the given object's components or children is
            // copied, unlike Jotunn, which clones the object into a hidden container.
            return new GameObject(gameObject.name);
        }

        public void AddCustomLocation(CustomLocation customLocation)
        {
            Locations.Add(customLocation.Prefab.name, customLocation);
        }

        // Raised by the game once its own locations are loaded, at world generation.
        public static void InvokeOnVanillaLocationsAvailable()
        {
            OnVanillaLocationsAvailable?.Invoke();
        }

        internal static void Start()
        {
            Instance = new ZoneManager();
            OnVanillaLocationsAvailable = null;
        }
    }

    public class LocalizationManager
    {
        public static LocalizationManager Instance { get; internal set; }

        public List<CustomLocalization> Localizations { get; } = new List<CustomLocalization>();

        public void AddLocalization(CustomLocalization customLocalization)
        {
            Localizations.Add(customLocalization);
        }
    }

    public static class SynchronizationManager
    {
        public static event EventHandler<ConfigurationSynchronizationEventArgs> OnConfigurationSynchronized;

        // Raised by the game once the server's admin-only settings have reached this client.
        public static void InvokeOnConfigurationSynchronized(bool initialSynchronization)
        {
            OnConfigurationSynchronized?.Invoke(null, new ConfigurationSynchronizationEventArgs { InitialSynchronization = initialSynchronization });
        }

        internal static void Start()
        {
            OnConfigurationSynchronized = null;
        }
    }

    public class ConfigurationSynchronizationEventArgs : EventArgs
    {
        public bool InitialSynchronization { get; set; }
    }
}

namespace Jotunn.Utils
{
    public enum CompatibilityLevel
    {
        EveryoneMustHaveMod,
    }

    public enum VersionStrictness
    {
        Minor,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class NetworkCompatibilityAttribute : Attribute
    {
        /// <summary>
        /// Both levels are dropped here, so nothing is checked, unlike Jotunn, which compares the
        /// mod and its version with those of connecting peers.
        /// </summary>
        public NetworkCompatibilityAttribute(CompatibilityLevel enforceMod, VersionStrictness enforceVersion)
        {
        }
    }

    public static class AssetUtils
    {
        // Loads the bundle from the assembly's resource whose name ends with bundleName.
        public static AssetBundle LoadAssetBundleFromResources(string bundleName, Assembly resourceAssembly)
        {
            var resourceName = resourceAssembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(bundleName));
            return AssetBundle.LoadFromStream(resourceAssembly.GetManifestResourceStream(resourceName));
        }
    }
}
