// The start: runs the plugin as BepInEx and the game do, and prints what the game received.
using BepInEx;
using Jotunn.Managers;
using UnityEngine;

Console.WriteLine($"Game: settings in {Paths.ConfigPath}");
// Game.Start readies Jotunn's managers and then creates the plugin, so Unity's call to Awake has
// run before the next line. Everything the plugin registers in Awake is what the following lines
// count and print.
Game.Start();

// The English tokens of all registered localizations are merged into one dictionary. ToDictionary
// throws if two localizations define the same token.
var english = LocalizationManager.Instance.Localizations.SelectMany(l => l.GetTranslations("English")).ToDictionary(t => t.Key, t => t.Value);
Console.WriteLine($"Game: {english.Count} translations" + (english.TryGetValue("enemy_monmon_mp", out var monMon) ? $", enemy_monmon_mp = {monMon}" : ""));
Console.WriteLine($"Game: {ItemManager.Instance.StatusEffects.Count} status effects, {PrefabManager.Instance.Prefabs.Count} prefabs, " +
    $"{ItemManager.Instance.Items.Count} items, {CreatureManager.Instance.Creatures.Count} creatures");
foreach (var creature in CreatureManager.Instance.Creatures.Values)
{
    var drops = creature.Config.DropConfigs.Select(d => $"{d.Item} {d.Chance}% x{d.MinAmount}-{d.MaxAmount}" + (d.OnePerPlayer ? " one per player" : ""));
    Console.WriteLine($"Game: creature {creature.Prefab.name} drops {string.Join(", ", drops)}");
}

// AudioMan.instance is null from Game.Start until this line. Setting it before
// OnVanillaPrefabsAvailable is raised means that event's handlers find the ambient mixer group,
// which Awake could not.
Game.SetUpAudio();
PrefabManager.InvokeOnVanillaPrefabsAvailable();
foreach (var prefab in PrefabManager.Instance.Prefabs.Values.Select(p => p.Prefab).Where(p => p.GetComponent<AudioSource>()))
{
    Console.WriteLine($"Game: {prefab.name} outputs to {prefab.GetComponent<AudioSource>().outputAudioMixerGroup?.name ?? "no mixer"}");
}

// Locations are raised as the game does at world generation, after the prefab event, and only then
// counted.
ZoneManager.InvokeOnVanillaLocationsAvailable();
Console.WriteLine($"Game: {ZoneManager.Instance.Locations.Count} locations");
foreach (var location in ZoneManager.Instance.Locations.Values)
{
    Console.WriteLine($"Game: location {location.Prefab.name} in {location.Config.Biome} x{location.Config.Quantity}");
}

// The event is raised once as the initial synchronization and once as a later one, so a handler
// sees both values of InitialSynchronization.
SynchronizationManager.InvokeOnConfigurationSynchronized(true);
SynchronizationManager.InvokeOnConfigurationSynchronized(false);
