/*
 * Drives the MushroomMonsters plugin as the game would: each test writes or removes the .cfg,
 * starts the plugin through Game.Start, fires Jotunn's events by hand, and then checks what
 * reached Jotunn's managers or what was printed to the console. The order matters. Start must come
 * before any event, and Game.SetUpAudio must come before the prefab event whenever the sound fix
 * is expected to succeed. The counts and Assert.Empty checks only hold if each Start begins with
 * empty managers.
 */
using BepInEx;
using Jotunn.Entities;
using Jotunn.Managers;
using MushroomMonsters;
using UnityEngine;
using Xunit;

// The stand-ins keep their state in statics: one test at a time, and each starts a new game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PluginTests
{
    /// <summary>
    /// Turns the boss-locations setting on. The section header has to match the written file
    /// exactly, number prefix included, or the value is ignored.
    /// </summary>
    private const string BossEnabled = "[1 Boss Locations, Runestones and Vegvisirs]\nEnable = true\n";

    private static string ConfigFile => Path.Combine(Paths.ConfigPath, "cynerel.MushroomMonsters.cfg");

    // Starts the plugin as the start does, on the .cfg text given (null: a first start, with no .cfg yet).
    private static mushroomMonsterBundle Start(string cfg = null)
    {
        // The folder must exist before the delete and write. Deleting first means a file left by
        // an earlier test can't leak into this start.
        Directory.CreateDirectory(Paths.ConfigPath);
        File.Delete(ConfigFile);
        if (cfg != null)
        {
            File.WriteAllText(ConfigFile, cfg);
        }
        // The cast throws unless the assembly's [BepInPlugin] class is mushroomMonsterBundle.
        return (mushroomMonsterBundle)Game.Start();
    }

    // What the action printed.
    private static string Output(Action action)
    {
        // Output is collected only while the writer is set.
        var previous = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // This runs in finally, so a throwing action still gives later tests their console
            // back.
            Console.SetOut(previous);
        }
        return output.ToString();
    }

    [Fact]
    public void FirstStartWritesBothSettingsAndTheNextStartReadsEachFromItsOwnSection()
    {
        Start();
        // Line endings are normalised so the \n-based expectations also hold where the file is
        // written with \r\n.
        var written = File.ReadAllText(ConfigFile).ReplaceLineEndings("\n");
        Assert.Contains("[0 Mushroom Monsters]\n\n## Admin only, Enables this mod\n# Default value: true\nEnable = true\n", written);
        Assert.Contains("[1 Boss Locations, Runestones and Vegvisirs]\n\n## Admin only, Enables Mon Mon and Non Non locations", written);
        Assert.Contains("Upgrade World\n# Default value: false\nEnable = false\n", written);

        // Both keys are named Enable. Mod off with boss on shows each value is read from its own
        // section.
        var plugin = Start("[0 Mushroom Monsters]\nEnable = false\n" + BossEnabled);
        Assert.False(plugin.ModEnable.Value);
        Assert.True(plugin.BossEnable.Value);
    }

    [Fact]
    public void ConfigSyncEventsAreAnsweredInitialThenLater()
    {
        Start();
        var printed = Output(() =>
        {
            // The true call must print the Initial message and the false call the plain one, in
            // that order.
            SynchronizationManager.InvokeOnConfigurationSynchronized(true);
            SynchronizationManager.InvokeOnConfigurationSynchronized(false);
        });
        Assert.Equal("[Message:Jotunn] Initial Config sync event received for Mushroom Monster's\n" +
            "[Message:Jotunn] Config sync event received for Mushroom Monster's\n", printed.ReplaceLineEndings("\n"));
    }

    [Fact]
    public void EnglishTranslationsReachLocalization()
    {
        Start();
        var english = Assert.Single(LocalizationManager.Instance.Localizations).GetTranslations("English");
        Assert.Equal(69, english.Count);
        Assert.Equal("Mon Mon", english["enemy_monmon_mp"]);
        Assert.Equal("Ice Cap", english["item_icecap_mp"]);
        // Assert.Equal on sequences also checks order, so the hints must appear as 1 through 11,
        // not just be present.
        Assert.Equal(Enumerable.Range(1, 11).Select(n => $"hint_monmon_{n}_mp"), english.Keys.Where(k => k.StartsWith("hint_monmon_")));
        Assert.Equal(Enumerable.Range(1, 10).Select(n => $"hint_nonnon_{n}_mp"), english.Keys.Where(k => k.StartsWith("hint_nonnon_")));
    }

    [Fact]
    public void BundleContentFromTheEmbeddedResourceReachesTheManagersByAssetName()
    {
        // Start is inside Output so the printed text covers the whole load. No "not found" means
        // every asset name resolved in the bundle.
        var printed = Output(() => Start());
        Assert.DoesNotContain("not found", printed);
        Assert.DoesNotContain("Exception caught", printed);
        Assert.Equal(6, ItemManager.Instance.StatusEffects.Count);
        Assert.Equal(84, PrefabManager.Instance.Prefabs.Count);
        Assert.Equal(77, ItemManager.Instance.Items.Count);
        // IsType requires the exact type SE_Stats, not merely a StatusEffect.
        Assert.IsType<SE_Stats>(ItemManager.Instance.StatusEffects["SE_BossHealDN_MP"].StatusEffect);
        Assert.Contains("MushroomBossSwamp_RD_MP", PrefabManager.Instance.Prefabs.Keys);
        Assert.Contains("Boss_Swamp_AttackMushroom_MP", ItemManager.Instance.Items.Keys);
        Assert.Contains("Key_MonMon_MP", ItemManager.Instance.Items.Keys);
    }

    [Fact]
    public void MonstersReachCreatureManagerWithTheirDropTables()
    {
        Start();
        var creatures = CreatureManager.Instance.Creatures;
        Assert.Equal(19, creatures.Count);
        // Each drop is rendered as item, chance, min-max and one-per-player. For example, the
        // first one is a 100 chance of 10 to 20 UnedibleMushroom_MP, not one per player.
        Assert.Equal(
            new[] { "UnedibleMushroom_MP 100 10-20 False", "MonMonFungus_MP 75 1-1 True", "SilverMonMonStatue_MP 50 1-1 True", "GoldMonMonStatue_MP 25 1-1 True" },
            creatures["MushroomBossDN_MP"].Config.DropConfigs.Select(d => $"{d.Item} {d.Chance} {d.MinAmount}-{d.MaxAmount} {d.OnePerPlayer}"));
        Assert.Equal("MushroomSummonSpore_MP", Assert.Single(creatures["MushroomSummonSporeling_MP"].Config.DropConfigs).Item);
        // Comparing floats exactly is fine here because 7.5 is exactly representable.
        Assert.Contains(creatures["MushroomForest_MP"].Config.DropConfigs, d => d.Item == "ThistleCap_MP" && d.Chance == 7.5f);
    }

    [Fact]
    public void ModDisabledInTheFileLoadsNothing()
    {
        // Only the mod section is given, so the boss setting stays at its default.
        Start("[0 Mushroom Monsters]\nEnable = false\n");
        // Every event is fired, so the check covers both loading at start and loading later on
        // events.
        Game.SetUpAudio();
        PrefabManager.InvokeOnVanillaPrefabsAvailable();
        ZoneManager.InvokeOnVanillaLocationsAvailable();
        Assert.Empty(LocalizationManager.Instance.Localizations);
        Assert.Empty(ItemManager.Instance.StatusEffects);
        Assert.Empty(ItemManager.Instance.Items);
        Assert.Empty(PrefabManager.Instance.Prefabs);
        Assert.Empty(CreatureManager.Instance.Creatures);
        Assert.Empty(ZoneManager.Instance.Locations);
    }

    [Fact]
    public void SoundFixOutputsEachMusicAndSfxPrefabToTheAmbientMixerOnce()
    {
        Start();
        Game.SetUpAudio();
        var ambient = AudioMan.instance.m_ambientMixer;
        PrefabManager.InvokeOnVanillaPrefabsAvailable();
        // The Where relies on Object's implicit bool, which keeps only the prefabs that actually
        // carry an AudioSource.
        var sources = PrefabManager.Instance.Prefabs.Values.Select(p => p.Prefab.GetComponent<AudioSource>()).Where(s => s).ToList();
        Assert.Equal(12, sources.Count);
        Assert.All(sources, s => Assert.Same(ambient, s.outputAudioMixerGroup));

        // SetUpAudio makes a new AudioMan with a new mixer group. The sources still holding the
        // first group shows the second event reassigns nothing.
        Game.SetUpAudio();
        PrefabManager.InvokeOnVanillaPrefabsAvailable();
        Assert.All(sources, s => Assert.Same(ambient, s.outputAudioMixerGroup));
    }

    [Fact]
    public void SoundFixWithoutTheGamesAudioWarnsAndGoesOn()
    {
        Start();
        // No SetUpAudio here, so AudioMan.instance is still null from Game.Start. The handler must
        // warn instead of throwing.
        var printed = Output(PrefabManager.InvokeOnVanillaPrefabsAvailable);
        Assert.Contains("Mushroom Monster: SFX Fix Failed", printed);
    }

    [Fact]
    public void BossLocationsAreAddedAtWorldGenerationThenTheBundleIsUnloaded()
    {
        var plugin = Start(BossEnabled);
        ZoneManager.InvokeOnVanillaLocationsAvailable();
        var locations = ZoneManager.Instance.Locations;
        // The keys are compared in order, so locations must be added in this sequence.
        Assert.Equal(
            new[]
            {
                "Loc_Vegvisr_MonMon_MP Mountain 5", "Loc_Vegvisr_NonNon_MP BlackForest 5", "Loc_Runestone_MonMon_MP DeepNorth 11",
                "Loc_Runestone_NonNon_MP Swamp 10", "Loc_FungusGrove_MP DeepNorth 3", "Loc_MushroomGrove_MP Swamp 3",
            },
            locations.Select(l => $"{l.Key} {l.Value.Config.Biome} {l.Value.Config.Quantity}"));
        var grove = locations["Loc_MushroomGrove_MP"].Config;
        Assert.True(grove.SnapToWater);
        Assert.Equal(1500, grove.MinDistance);
        Assert.Equal(1, grove.MaxAltitude);
        // A null result means the bundle was unloaded after the locations were added, since
        // LoadAsset returns null once the assets map is cleared.
        Assert.Null(plugin.MPAssets.LoadAsset<GameObject>("Loc_FungusGrove_MP"));

        // A second world generation must print nothing and leave the count at 6.
        var printed = Output(ZoneManager.InvokeOnVanillaLocationsAvailable);
        Assert.Equal("", printed);
        Assert.Equal(6, locations.Count);
    }

    [Fact]
    public void LocationWhosePrefabIsKnownIsSkipped()
    {
        Start(BossEnabled);
        // Registering a prefab with the location's name first makes the plugin skip that location
        // and report it by biome.
        PrefabManager.Instance.AddPrefab(new CustomPrefab(new GameObject("Loc_Runestone_NonNon_MP"), false));
        var printed = Output(ZoneManager.InvokeOnVanillaLocationsAvailable);
        Assert.Contains("Swamp Runestone already added", printed);
        Assert.DoesNotContain("Loc_Runestone_NonNon_MP", ZoneManager.Instance.Locations.Keys);
        // Only the pre-registered location is missing; the other 5 of 6 are still added.
        Assert.Equal(5, ZoneManager.Instance.Locations.Count);
    }

    [Fact]
    public void BossLocationsOffByDefaultAddNoLocation()
    {
        Start();
        // With no .cfg the boss setting defaults to off, so the event adds nothing.
        ZoneManager.InvokeOnVanillaLocationsAvailable();
        Assert.Empty(ZoneManager.Instance.Locations);
    }
}
