/*
 * Registers a set of mushroom creatures, their attacks, items, sounds, status effects and optional
 * boss locations with the game through Jotunn, all loaded from one asset bundle embedded in the
 * plugin assembly. At startup Awake binds two admin-only config switches and, when the first is
 * on, runs the loaders in sequence. Each loader pulls named assets from the shared MPAssets bundle
 * and hands them to a Jotunn manager inside its own try/catch, so a failure stops only the rest of
 * that loader. Location and audio work waits for Jotunn events whose handlers remove themselves
 * after one run. LoadBundle must run before every asset loader, and the location handler that
 * unloads the bundle must fire after the other two location handlers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using BepInEx;
using BepInEx.Configuration;
using Jotunn;
using System.Security.Permissions;
using System.Security;
using System.Runtime.CompilerServices;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Extensions;
using Jotunn.Managers;
using Jotunn.Utils;
using static Heightmap;
using Debug = UnityEngine.Debug;


#pragma warning disable CS0618
namespace MushroomMonsters
{
/// <summary>
/// Plugin identity comes from the constants below. The compatibility attribute makes Jotunn require
/// the mod on every peer, with versions compared at Minor strictness: with PluginVersion 1.0.0, a
/// peer on 1.0.3 passes while one on 1.1.0 is refused. The dependency attribute makes BepInEx load
/// Jotunn before this plugin, which every manager call here relies on.
/// </summary>
[BepInPlugin(PluginGUID, PluginName, PluginVersion)]
[NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]
[BepInDependency(Jotunn.Main.ModGuid)]

// Define our class, inheriting from the Base class offered by BepInEx
internal class mushroomMonsterBundle : BaseUnityPlugin
{
    // BepInEx plugin info
    public const string PluginGUID = "cynerel.MushroomMonsters";
    /// <summary>
    /// Display name passed to the BepInPlugin attribute; only the GUID above identifies the plugin
    /// to BepInEx, so renaming this does not change the config file or dependency key.
    /// </summary>
    public const string PluginName = "Mushroom Monsters";
    /// <summary>
    /// Compared across peers through the NetworkCompatibility attribute at Minor strictness, so
    /// changing the first or second part stops old and new installs from joining each other, while
    /// changing the third part does not.
    /// </summary>
    public const string PluginVersion = "1.0.0";
    
    public static bool isModded = true;

    /// <summary>
    /// Shared by every loader below. It stays null if LoadBundle fails, and then each loader throws
    /// on its first LoadAsset call and logs only its own warning. AddLocations unloads it after the
    /// boss groves are registered, so nothing may be loaded from it after that handler has run.
    /// </summary>
    public AssetBundle MPAssets;

    /// <summary>
    /// Master switch, read once in Awake. When false, no asset is registered and no event handler
    /// is attached for the rest of the session.
    /// </summary>
    public ConfigEntry<bool> ModEnable;
    /// <summary>
    /// Only consulted when ModEnable is true. It decides whether the three location handlers are
    /// attached at all, which is why its description ties it to world generation or a world-upgrade
    /// tool: locations are placed when terrain is generated.
    /// </summary>
    public ConfigEntry<bool> BossEnable;

    /// <summary>
    /// Kept as a field so that the instance registered with LocalizationManager is the same object
    /// later filled with the English table.
    /// </summary>
    private CustomLocalization LocalMP;

    // In a method where configuration is being loaded
    public void CreateConfigurationValues()
    {
        
        // Exceptions during binding or event subscription are caught and logged as a warning, so
        // plugin loading itself continues.
        try
        {
            // Save the configuration automatically when it is changed
            Config.SaveOnConfigSet = true;

            // Bind creates the entry with the given default when the config file lacks it and
            // otherwise returns the stored value. IsAdminOnly lets Jotunn push the server's value
            // to clients and keeps non-admins from changing it. The leading digit in the section
            // name sorts this section ahead of the boss section wherever sections are listed by
            // name.
            ModEnable = Config.Bind("0 Mushroom Monsters",
                "Enable",
                true, // Default Value
                new ConfigDescription("Admin only, Enables this mod",
                null,
                new ConfigurationManagerAttributes { IsAdminOnly = true }));
            // Defaults to off, so boss groves, runestones and vegvisirs are only added once an
            // admin opts in.
            BossEnable = Config.Bind("1 Boss Locations, Runestones and Vegvisirs",
            "Enable",
            false, // Default Value
            new ConfigDescription("Admin only, Enables Mon Mon and Non Non locations, works on World Generation or with a mod like Upgrade World",
            null,
            new ConfigurationManagerAttributes { IsAdminOnly = true }));

            // Jotunn raises this after applying admin-only values received from a server. The
            // handler only logs: Awake has already acted on both switches, so a synced value
            // neither registers nor removes anything in the running session.
            SynchronizationManager.OnConfigurationSynchronized += (obj, attr) =>
            {
                // True for the first sync after joining a server, false for later updates pushed
                // while connected.
                if (attr.InitialSynchronization)
                {
                    Jotunn.Logger.LogMessage("Initial Config sync event received for Mushroom Monster's");
                }
                else
                {
                    Jotunn.Logger.LogMessage("Config sync event received for Mushroom Monster's");
                }
            };

        }
        catch (Exception e)
        {
            this.Logger.LogWarning($"Exception caught while adding configuration values: {e}");
        }
    
    }

    /// <summary>
    /// Unity calls Awake once when BepInEx creates the plugin component, which happens before the
    /// player can join a server, so ModEnable and BossEnable are read here from the local config
    /// file. Order matters where a step depends on the bundle: LoadBundle must precede every loader
    /// that reads MPAssets, while AddLocalization needs no bundle and can come first.
    /// </summary>
    private void Awake()
    {
        //bind configurations
        CreateConfigurationValues();
        // When false, nothing is registered and no handler is subscribed; a changed value takes
        // effect on the next start of the game.
        if (ModEnable.Value)
        {
            // Load embedded resources
            AddLocalization();
            // Every call after this one reads MPAssets, so it has to stay ahead of them.
            LoadBundle();
            // Each loader catches its own exceptions, so a failure in one still lets the following
            // loaders run.
            AddStatusEffects();
            AddSFX();
            AddPrefabs();
            AddAttacks();
            AddItems();
            AddRagdolls();
            AddMonsters();
            // The three location handlers run when vanilla locations become available. Handlers of
            // a multicast event run in the order they were added, so AddVegvisr and AddRunestones
            // load their assets before AddLocations runs and unloads MPAssets in its finally
            // block; subscribing AddLocations first would leave the other two loading from an
            // unloaded bundle.
            if (BossEnable.Value)
            {
                ZoneManager.OnVanillaLocationsAvailable += AddVegvisr;
                ZoneManager.OnVanillaLocationsAvailable += AddRunestones;
                ZoneManager.OnVanillaLocationsAvailable += AddLocations;
            }
            // Attached whether or not BossEnable is on. FixSFX reads prefabs from Jotunn's cache
            // rather than from MPAssets, so the bundle unload in AddLocations does not affect it.
            PrefabManager.OnVanillaPrefabsAvailable += FixSFX;
        }
    }

    /// <summary>
    /// Registers English strings for the tokens used by the mod's items, creatures, locations,
    /// runestone hints and summoning pieces. It does not touch MPAssets, so these strings are
    /// registered even when the bundle fails to load.
    /// </summary>
    private void AddLocalization()
    {
        try
        {
            // The instance is handed to LocalizationManager first and filled afterwards; both
            // calls act on the same object, so the translations added next still reach the
            // manager.
            LocalMP = new CustomLocalization();
            LocalizationManager.Instance.AddLocalization(LocalMP);

            // The collection initializer calls Dictionary.Add for each pair, so a repeated key
            // throws ArgumentException before AddTranslation is reached; the catch below then logs
            // it and no string from this table is registered. Values may carry Unity rich-text
            // tags such as size and color, and \n starts a new line in the hover text.
            LocalMP.AddTranslation("English", new Dictionary<string, string>
            {
                // Non Non lore and runestone hints
                { "lore_nonnon_mp", "Non Non" },
                { "hint_nonnon_1_mp", "Very Weak to Fire, Spirit and Pierce damage during Regeneration and immune to all other damage types" },
                { "hint_nonnon_2_mp", "Summons allies shortly before Regeneration" },
                { "hint_nonnon_3_mp", "Summons Jack O Spore every two minutes" },
                { "hint_nonnon_4_mp", "Casts Poison Circle every sixty seconds" },
                { "hint_nonnon_5_mp", "Casts Poison Spit every six seconds" },
                { "hint_nonnon_6_mp", "Regeneration triggers after eight minutes and then every five minutes for the rest of the fight" },
                { "hint_nonnon_7_mp", "All attacks have a minimum of ten damage" },
                { "hint_nonnon_8_mp", "Has a total of seven attacks and one phase" },
                { "hint_nonnon_9_mp", "Does not like Fire or Blunt damage" },
                { "hint_nonnon_10_mp", "Regeneration lasts for three minutes" },
                // Mon Mon lore and runestone hints
                { "lore_monmon_mp", "Mon Mon" },
                { "hint_monmon_1_mp", "Very Weak to Fire, Spirit and Pierce damage during Regeneration and immune to all other damage types" },
                { "hint_monmon_2_mp", "Summons allies shortly before Regeneration" },
                { "hint_monmon_3_mp", "Summons Spores every ninety seconds" },
                { "hint_monmon_4_mp", "Casts Frost Circle every sixty seconds" },
                { "hint_monmon_5_mp", "Summons Sporelings every three minutes" },
                { "hint_monmon_6_mp", "Regeneration triggers after seven minutes and then every four minutes for the rest of the fight" },
                { "hint_monmon_7_mp", "All attacks have a minimum of twelve damage" },
                { "hint_monmon_8_mp", "Has a total of eight attacks and one phase" },
                { "hint_monmon_9_mp", "Does not like Fire or Slash damage" },
                { "hint_monmon_10_mp", "Casts Poison Spores every forty five seconds" },
                { "hint_monmon_11_mp", "Regeneration lasts for three minutes" },
                //Summoning Piece Text
                { "prop_monmonsummoningbowl_name_mp", "<size=20><color=olive>Mysterious Mushroom</color></size>" },
                { "prop_monmonsummoningbowl_use_mp", "You need Ice Cap's to summon <color=orange>Mon Mon</color>\n<size=20><color=#b25e4b>Group Encounter</color></size>\nType: <color=teal>3 to 5 Man</color>\nDifficulty Tier: <color=blue>Deep North</color>" },
                { "prop_nonnonsummoningbowl_name_mp", "<size=20><color=olive>Mysterious Mushroom</color></size>" },
                { "prop_nonnonsummoningbowl_use_mp", "You need Thistle Cap's to summon <color=orange>Non Non</color><size=20>\n<color=#b25e4b>Group Encounter</color></size>\nType: <color=teal>3 to 5 Man</color>\nDifficulty Tier: <color=orange>Plains</color>" },
                //Items for summoning
                { "item_monmonfungus_mp", "Mon Mon Fungus" },
                { "item_monmonfungus_desc_mp", "Has a strange aura around it" },
                { "item_nonnonfungus_mp", "Non Non Fungus" },
                { "item_nonnonfungus_desc_mp", "Has a strange aura around it" },
                { "item_icecap_mp", "Ice Cap" },
                { "item_icecap_desc_mp", "Used to summon Mon Mon" },
                { "item_thistlecap_mp", "Thistle Cap" },
                { "item_thistlecap_desc_mp", "Used to summon Non Non" },
                { "item_monmonkey_mp", "Portal Key" },
                { "item_monmonkey_desc_mp", "Opens the gate to Mon Mon's portal" },
                // Statue Items
                { "item_goldnonnonstatue_mp", "Gold Non Non" },
                { "item_goldnonnonstatue_desc_mp", "Solid gold statue of Non Non, Haldor covets these..." },
                { "item_goldmonmonstatue_mp", "Gold Mon Mon" },
                { "item_goldmonmonstatue_desc_mp", "Solid gold statue of Mon Mon, Haldor covets these..." },
                { "item_silvernonnonstatue_mp", "Silver Non Non" },
                { "item_silvernonnonstatue_desc_mp", "Solid silver statue of Non Non, Haldor covets these..." },
                { "item_silvermonmonstatue_mp", "Silver Mon Mon" },
                { "item_silvermonmonstatue_desc_mp", "Solid silver statue of Mon Mon, Haldor covets these..." },
                // Localization color tags and names
                { "vegvisir_monmon_mp", "<size=20><color=#b25e4b>Group Encounter:</color></size>" },
                { "location_monmon_mp", "Mon Mon" },
                { "vegvisir_nonnon_mp", "<size=20><color=#b25e4b>Group Encounter:</color></size>" },
                { "location_nonnon_mp", "Non Non" },
                { "enemy_sporeswamp_mp", "Spore" },
                { "enemy_sporeplains_mp", "Spore" },
                { "enemy_sporedeepnorth_mp", "Spore" },
                { "enemy_sporemountain_mp", "Spore" },
                { "enemy_sporemistland_mp", "Spore" },
                { "enemy_sporeforest_mp", "Spore" },
                { "enemy_jackspore_mp", "Jack O Spore" },
                { "enemy_sporeling_mp", "Sporeling" },
                { "enemy_spore_mp", "Spore" },
                { "enemy_monmon_mp", "Mon Mon" },
                { "enemy_nonnon_mp", "Non Non" },
                { "enemy_mushroom_mp", "Nom Nom" },
                { "enemy_mushroomash_mp", "Nom Nom" },
                { "enemy_mushroomnorth_mp", "Nom Nom" },
                { "enemy_mushroomforest_mp", "Nom Nom" },
                { "enemy_mushroommeadow_mp", "Nom Nom" },
                { "enemy_mushroommist_mp", "Nom Nom" },
                { "enemy_mushroommount_mp", "Nom Nom" },
                { "enemy_mushroomplains_mp", "Nom Nom" },
                { "enemy_mushroomswamp_mp", "Nom Nom" },
            });
        }
        catch (Exception e)
        {
            this.Logger.LogWarning($"Exception caught while adding Localication: {e}");
        }
    }

    /// <summary>
    /// Reads the asset bundle named mushmonsters from the resources embedded in this plugin's
    /// assembly. On failure the warning is logged and MPAssets keeps its previous value, which is
    /// null at first startup, so every loader that follows fails on its first LoadAsset and logs
    /// separately.
    /// </summary>
    public void LoadBundle()
    {
        try
        {
            MPAssets = AssetUtils.LoadAssetBundleFromResources("mushmonsters", Assembly.GetExecutingAssembly());
        }
        catch (Exception e)
        {
            this.Logger.LogWarning($"Exception caught while loading bundles: {e}");
        }
    }

    /// <summary>
    /// Registers the twelve audio prefabs that FixSFX later routes to the ambient mixer group. Both
    /// methods use the same asset names, since FixSFX finds these prefabs by name in Jotunn's
    /// prefab cache. The false flag registers each prefab without Jotunn resolving mock references
    /// inside it.
    /// </summary>
    private void AddSFX() // Adds SFX, assigns to prefabs on sfx fix
    {
        try
        {
            var sfxPrefab = MPAssets.LoadAsset<GameObject>("Music_MushroomGrove_MP");
            // Unity's Object-to-bool conversion is false for a missing asset, so the whole group
            // hinges on the first music track; the eleven later loads inside the block are not
            // tested one by one.
            if (sfxPrefab)
            {
                CustomPrefab customPrefab = new CustomPrefab(sfxPrefab, false);
                PrefabManager.Instance.AddPrefab(customPrefab);
                var sfxPrefab2 = MPAssets.LoadAsset<GameObject>("Music_MushroomForestGrove_MP");
                CustomPrefab customPrefab2 = new CustomPrefab(sfxPrefab2, false);
                PrefabManager.Instance.AddPrefab(customPrefab2);

                var sfxPrefab3 = MPAssets.LoadAsset<GameObject>("SFX_MushroomAlert_MP");
                CustomPrefab customPrefab3 = new CustomPrefab(sfxPrefab3, false);
                PrefabManager.Instance.AddPrefab(customPrefab3);

                var sfxPrefab4 = MPAssets.LoadAsset<GameObject>("SFX_MushroomAttack1_MP");
                CustomPrefab customPrefab4 = new CustomPrefab(sfxPrefab4, false);
                PrefabManager.Instance.AddPrefab(customPrefab4);
                var sfxPrefab5 = MPAssets.LoadAsset<GameObject>("SFX_MushroomAttack2_MP");
                CustomPrefab customPrefab5 = new CustomPrefab(sfxPrefab5, false);
                PrefabManager.Instance.AddPrefab(customPrefab5);
                var sfxPrefab6 = MPAssets.LoadAsset<GameObject>("SFX_MushroomAttack3_MP");
                CustomPrefab customPrefab6 = new CustomPrefab(sfxPrefab6, false);
                PrefabManager.Instance.AddPrefab(customPrefab6);
                var sfxPrefab7 = MPAssets.LoadAsset<GameObject>("SFX_MushroomAttack4_MP");
                CustomPrefab customPrefab7 = new CustomPrefab(sfxPrefab7, false);
                PrefabManager.Instance.AddPrefab(customPrefab7);

                var sfxPrefab8 = MPAssets.LoadAsset<GameObject>("SFX_MushroomBlock_MP");
                CustomPrefab customPrefab8 = new CustomPrefab(sfxPrefab8, false);
                PrefabManager.Instance.AddPrefab(customPrefab8);

                var sfxPrefab9 = MPAssets.LoadAsset<GameObject>("SFX_MushroomDeath_MP");
                CustomPrefab customPrefab9 = new CustomPrefab(sfxPrefab9, false);
                PrefabManager.Instance.AddPrefab(customPrefab9);

                var sfxPrefab10 = MPAssets.LoadAsset<GameObject>("SFX_MushroomHit_MP");
                CustomPrefab customPrefab10 = new CustomPrefab(sfxPrefab10, false);
                PrefabManager.Instance.AddPrefab(customPrefab10);

                var sfxPrefab11 = MPAssets.LoadAsset<GameObject>("SFX_MushroomIdle_MP");
                CustomPrefab customPrefab11 = new CustomPrefab(sfxPrefab11, false);
                PrefabManager.Instance.AddPrefab(customPrefab11);

                var sfxPrefab12 = MPAssets.LoadAsset<GameObject>("SFX_MushroomSquash_MP");
                CustomPrefab customPrefab12 = new CustomPrefab(sfxPrefab12, false);
                PrefabManager.Instance.AddPrefab(customPrefab12);
            }
            else
            {
                // Reached when the first music asset is absent; then none of the twelve sounds is
                // registered and FixSFX will find none of them.
                this.Logger.LogMessage($"SFX Prefabs not found");
            }
        }
        catch (Exception e)
        {
            this.Logger.LogWarning($"Exception caught while adding SFX: {e}");
        }
    }

    /// <summary>
    /// Creature attacks in Valheim are weapon items carried by the creature, so attack assets go
    /// through ItemManager as CustomItem, while the area effects, projectiles and hit effects those
    /// attacks spawn go through PrefabManager as CustomPrefab. The whole list is gated on the first
    /// mushroom attack asset, and an exception partway stops registration of everything after it in
    /// this method.
    /// </summary>
    private void AddAttacks() // Attacks and Attack Prefabs
    {
        try
        {
            var mushroomAttack1Prefab = MPAssets.LoadAsset<GameObject>("Mushroom_Attack1_MP");
            // Only Mushroom_Attack1_MP is tested. If it is missing, none of the attack items or
            // attack prefabs below is registered and only a message is logged.
            if (mushroomAttack1Prefab)
            {
                this.Logger.LogMessage($"Mushroom Attacks");
                // The true flag asks Jotunn to resolve mock references in the item when it is
                // added, so bundle assets can point at vanilla game objects.
                CustomItem CImushroomAttack1Prefab = new CustomItem(mushroomAttack1Prefab, true);
                ItemManager.Instance.AddItem(CImushroomAttack1Prefab);
                var mushroomAttack2Prefab = MPAssets.LoadAsset<GameObject>("Mushroom_Attack2_MP");
                CustomItem CImushroomAttack2Prefab = new CustomItem(mushroomAttack2Prefab, true);
                ItemManager.Instance.AddItem(CImushroomAttack2Prefab);
                var mushroomAttack3Prefab = MPAssets.LoadAsset<GameObject>("Mushroom_Attack3_MP");
                CustomItem CImushroomAttack3Prefab = new CustomItem(mushroomAttack3Prefab, true);
                ItemManager.Instance.AddItem(CImushroomAttack3Prefab);
                // The generic mushroom group ends with an AoE attack and two spore attacks, the
                // second frost-named; their spawned prefabs are registered further down in the
                // Mushroom Prefabs section.
                var mushroomAttackMPrefab = MPAssets.LoadAsset<GameObject>("Mushroom_AttackAoE_MP");
                CustomItem CImushroomAttackMPrefab = new CustomItem(mushroomAttackMPrefab, true);
                ItemManager.Instance.AddItem(CImushroomAttackMPrefab);
                var mushroomAttackSPrefab = MPAssets.LoadAsset<GameObject>("MushroomSporeAttack_MP");
                CustomItem CImushroomAttackSPrefab = new CustomItem(mushroomAttackSPrefab, true);
                ItemManager.Instance.AddItem(CImushroomAttackSPrefab);
                var mushroomAttackFPrefab = MPAssets.LoadAsset<GameObject>("MushroomSporeAttackFrost_MP");
                CustomItem CImushroomAttackFPrefab = new CustomItem(mushroomAttackFPrefab, true);
                ItemManager.Instance.AddItem(CImushroomAttackFPrefab);
                
                // Mountain mushrooms get three attacks plus the fire-named spore attack; the
                // fire-named area effect and projectile are registered further down with the other
                // spore pairs.
                var mountainAttack1Prefab = MPAssets.LoadAsset<GameObject>("MushroomMountain_Attack1_MP");
                CustomItem CImountainAttack1Prefab = new CustomItem(mountainAttack1Prefab, true);
                ItemManager.Instance.AddItem(CImountainAttack1Prefab);
                var mountainAttack2Prefab = MPAssets.LoadAsset<GameObject>("MushroomMountain_Attack2_MP");
                CustomItem CImountainAttack2Prefab = new CustomItem(mountainAttack2Prefab, true);
                ItemManager.Instance.AddItem(CImountainAttack2Prefab);
                var mountainAttack3Prefab = MPAssets.LoadAsset<GameObject>("MushroomMountain_Attack3_MP");
                CustomItem CImountainAttack3Prefab = new CustomItem(mountainAttack3Prefab, true);
                ItemManager.Instance.AddItem(CImountainAttack3Prefab);
                var mountainAttackSPrefab = MPAssets.LoadAsset<GameObject>("MushroomSporeAttackFire_MP");
                CustomItem CImountainAttackSPrefab = new CustomItem(mountainAttackSPrefab, true);
                ItemManager.Instance.AddItem(CImountainAttackSPrefab);
                
                // Plains mushrooms get three attacks plus the boss-named spore attack, whose area
                // effect and projectile also appear in the spore pairs below.
                var plainsAttack1Prefab = MPAssets.LoadAsset<GameObject>("MushroomPlains_Attack1_MP");
                CustomItem CIplainsAttack1Prefab = new CustomItem(plainsAttack1Prefab, true);
                ItemManager.Instance.AddItem(CIplainsAttack1Prefab);
                var plainsAttack2Prefab = MPAssets.LoadAsset<GameObject>("MushroomPlains_Attack2_MP");
                CustomItem CIplainsAttack2Prefab = new CustomItem(plainsAttack2Prefab, true);
                ItemManager.Instance.AddItem(CIplainsAttack2Prefab);
                var plainsAttack3Prefab = MPAssets.LoadAsset<GameObject>("MushroomPlains_Attack3_MP");
                CustomItem CIplainsAttack3Prefab = new CustomItem(plainsAttack3Prefab, true);
                ItemManager.Instance.AddItem(CIplainsAttack3Prefab);
                var plainsAttackSPrefab = MPAssets.LoadAsset<GameObject>("MushroomSporeAttackBoss_MP");
                CustomItem CIplainsAttackSPrefab = new CustomItem(plainsAttackSPrefab, true);
                ItemManager.Instance.AddItem(CIplainsAttackSPrefab);
                
                // Deep North mushrooms get three attacks plus the poison-named spore attack.
                var deepNorthAttack1Prefab = MPAssets.LoadAsset<GameObject>("MushroomDeepNorth_Attack1_MP");
                CustomItem CIdeepNorthAttack1Prefab = new CustomItem(deepNorthAttack1Prefab, true);
                ItemManager.Instance.AddItem(CIdeepNorthAttack1Prefab);
                var deepNorthAttack2Prefab = MPAssets.LoadAsset<GameObject>("MushroomDeepNorth_Attack2_MP");
                CustomItem CIdeepNorthAttack2Prefab = new CustomItem(deepNorthAttack2Prefab, true);
                ItemManager.Instance.AddItem(CIdeepNorthAttack2Prefab);
                var deepNorthAttack3Prefab = MPAssets.LoadAsset<GameObject>("MushroomDeepNorth_Attack3_MP");
                CustomItem CIdeepNorthAttack3Prefab = new CustomItem(deepNorthAttack3Prefab, true);
                ItemManager.Instance.AddItem(CIdeepNorthAttack3Prefab);
                var deepNorthAttackSPrefab = MPAssets.LoadAsset<GameObject>("MushroomSporeAttackPoison_MP");
                CustomItem CIdeepNorthAttackSPrefab = new CustomItem(deepNorthAttackSPrefab, true);
                ItemManager.Instance.AddItem(CIdeepNorthAttackSPrefab);

                // The Swamp, Ash Lands, Mistlands, Meadows and Black Forest groups each register
                // exactly three attacks and no spore attack of their own.
                var swampAttack1Prefab = MPAssets.LoadAsset<GameObject>("MushroomSwamp_Attack1_MP");
                CustomItem CIswampAttack1Prefab = new CustomItem(swampAttack1Prefab, true);
                ItemManager.Instance.AddItem(CIswampAttack1Prefab);
                var swampAttack2Prefab = MPAssets.LoadAsset<GameObject>("MushroomSwamp_Attack2_MP");
                CustomItem CIswampAttack2Prefab = new CustomItem(swampAttack2Prefab, true);
                ItemManager.Instance.AddItem(CIswampAttack2Prefab);
                var swampAttack3Prefab = MPAssets.LoadAsset<GameObject>("MushroomSwamp_Attack3_MP");
                CustomItem CIswampAttack3Prefab = new CustomItem(swampAttack3Prefab, true);
                ItemManager.Instance.AddItem(CIswampAttack3Prefab);
                
                var ashlandsAttack1Prefab = MPAssets.LoadAsset<GameObject>("MushroomAshLands_Attack1_MP");
                CustomItem CIashlandsAttack1Prefab = new CustomItem(ashlandsAttack1Prefab, true);
                ItemManager.Instance.AddItem(CIashlandsAttack1Prefab);
                var ashlandsAttack2Prefab = MPAssets.LoadAsset<GameObject>("MushroomAshLands_Attack2_MP");
                CustomItem CIashlandsAttack2Prefab = new CustomItem(ashlandsAttack2Prefab, true);
                ItemManager.Instance.AddItem(CIashlandsAttack2Prefab);
                var ashlandsAttack3Prefab = MPAssets.LoadAsset<GameObject>("MushroomAshLands_Attack3_MP");
                CustomItem CIashlandsAttack3Prefab = new CustomItem(ashlandsAttack3Prefab, true);
                ItemManager.Instance.AddItem(CIashlandsAttack3Prefab);
                
                var mistlandsAttack1Prefab = MPAssets.LoadAsset<GameObject>("MushroomMistlands_Attack1_MP");
                CustomItem CImistlandsAttack1Prefab = new CustomItem(mistlandsAttack1Prefab, true);
                ItemManager.Instance.AddItem(CImistlandsAttack1Prefab);
                var mistlandsAttack2Prefab = MPAssets.LoadAsset<GameObject>("MushroomMistlands_Attack2_MP");
                CustomItem CImistlandsAttack2Prefab = new CustomItem(mistlandsAttack2Prefab, true);
                ItemManager.Instance.AddItem(CImistlandsAttack2Prefab);
                var mistlandsAttack3Prefab = MPAssets.LoadAsset<GameObject>("MushroomMistlands_Attack3_MP");
                CustomItem CImistlandsAttack3Prefab = new CustomItem(mistlandsAttack3Prefab, true);
                ItemManager.Instance.AddItem(CImistlandsAttack3Prefab);

                var meadowsAttack1Prefab = MPAssets.LoadAsset<GameObject>("MushroomMeadows_Attack1_MP");
                CustomItem CImeadowsAttack1Prefab = new CustomItem(meadowsAttack1Prefab, true);
                ItemManager.Instance.AddItem(CImeadowsAttack1Prefab);
                var meadowsAttack2Prefab = MPAssets.LoadAsset<GameObject>("MushroomMeadows_Attack2_MP");
                CustomItem CImeadowsAttack2Prefab = new CustomItem(meadowsAttack2Prefab, true);
                ItemManager.Instance.AddItem(CImeadowsAttack2Prefab);
                var meadowsAttack3Prefab = MPAssets.LoadAsset<GameObject>("MushroomMeadows_Attack3_MP");
                CustomItem CImeadowsAttack3Prefab = new CustomItem(meadowsAttack3Prefab, true);
                ItemManager.Instance.AddItem(CImeadowsAttack3Prefab);

                var blackForestAttack1Prefab = MPAssets.LoadAsset<GameObject>("MushroomForest_Attack1_MP");
                CustomItem CIblackForestAttack1Prefab = new CustomItem(blackForestAttack1Prefab, true);
                ItemManager.Instance.AddItem(CIblackForestAttack1Prefab);
                var blackForestAttack2Prefab = MPAssets.LoadAsset<GameObject>("MushroomForest_Attack2_MP");
                CustomItem CIblackForestAttack2Prefab = new CustomItem(blackForestAttack2Prefab, true);
                ItemManager.Instance.AddItem(CIblackForestAttack2Prefab);
                var blackForestAttack3Prefab = MPAssets.LoadAsset<GameObject>("MushroomForest_Attack3_MP");
                CustomItem CIblackForestAttack3Prefab = new CustomItem(blackForestAttack3Prefab, true);
                ItemManager.Instance.AddItem(CIblackForestAttack3Prefab);
                // From here the spawned effects are registered. Spore area effects and projectiles
                // come in pairs for the generic, fire, frost, boss and poison variants, one pair
                // for each spore attack item registered above.
                this.Logger.LogMessage($"Mushroom Prefabs");
                var mushroomPrefab = MPAssets.LoadAsset<GameObject>("AoE_MushroomAttack_MP");
                CustomPrefab CImushroomPrefab = new CustomPrefab(mushroomPrefab, false);
                PrefabManager.Instance.AddPrefab(CImushroomPrefab);
                var spmushroomPrefab = MPAssets.LoadAsset<GameObject>("MushroomSporeProjectile_MP");
                CustomPrefab CIspmushroomPrefab = new CustomPrefab(spmushroomPrefab, false);
                PrefabManager.Instance.AddPrefab(CIspmushroomPrefab);
                var mnprefab = MPAssets.LoadAsset<GameObject>("AoE_MushroomSporesFire_MP");
                CustomPrefab CImnprefab = new CustomPrefab(mnprefab, false);
                PrefabManager.Instance.AddPrefab(CImnprefab);
                var spmnprefab = MPAssets.LoadAsset<GameObject>("MushroomSporeProjectileFire_MP");
                CustomPrefab CIspmnprefab = new CustomPrefab(spmnprefab, false);
                PrefabManager.Instance.AddPrefab(CIspmnprefab);
                var pcprefab = MPAssets.LoadAsset<GameObject>("AoE_MushroomSporesFrost_MP");
                CustomPrefab CIpcprefab = new CustomPrefab(pcprefab, false);
                PrefabManager.Instance.AddPrefab(CIpcprefab);
                var sppcprefab = MPAssets.LoadAsset<GameObject>("MushroomSporeProjectileFrost_MP");
                CustomPrefab CIsppcprefab = new CustomPrefab(sppcprefab, false);
                PrefabManager.Instance.AddPrefab(CIsppcprefab);
                var plprefab = MPAssets.LoadAsset<GameObject>("AoE_MushroomSporesBoss_MP");
                CustomPrefab CIplprefab = new CustomPrefab(plprefab, false);
                PrefabManager.Instance.AddPrefab(CIplprefab);
                var spplprefab = MPAssets.LoadAsset<GameObject>("MushroomSporeProjectileBoss_MP");
                CustomPrefab CIspplprefab = new CustomPrefab(spplprefab, false);
                PrefabManager.Instance.AddPrefab(CIspplprefab);
                var dnprefab = MPAssets.LoadAsset<GameObject>("AoE_MushroomSporesPoison_MP");
                CustomPrefab CIdnprefab = new CustomPrefab(dnprefab, false);
                PrefabManager.Instance.AddPrefab(CIdnprefab);
                var spdnprefab = MPAssets.LoadAsset<GameObject>("MushroomSporeProjectilePoison_MP");
                CustomPrefab CIspdnprefab = new CustomPrefab(spdnprefab, false);
                PrefabManager.Instance.AddPrefab(CIspdnprefab);
                // Sporeling assets mix both kinds: four prefabs for its area effects and frost
                // projectile, then three attack items.
                this.Logger.LogMessage($"Sporeling Attacks");
                var sporelingPrefab = MPAssets.LoadAsset<GameObject>("AoE_SporelingAttack_MP");
                CustomPrefab CIsporelingPrefab = new CustomPrefab(sporelingPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporelingPrefab);
                var sporelingssPrefab = MPAssets.LoadAsset<GameObject>("AoE_SporelingSporesAttack_MP");
                CustomPrefab CIsporelingssPrefab = new CustomPrefab(sporelingssPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporelingssPrefab);
                var sporelingsFPrefab = MPAssets.LoadAsset<GameObject>("AoE_SporelingSporesFrost_MP");
                CustomPrefab CIsporelingsFPrefab = new CustomPrefab(sporelingsFPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporelingsFPrefab);
                var sporelingProjectileFPrefab = MPAssets.LoadAsset<GameObject>("Sporeling_SporeProjectileFrost_MP");
                CustomPrefab CIsporelingProjectileFPrefab = new CustomPrefab(sporelingProjectileFPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporelingProjectileFPrefab);
                var sporelingsAttackS3Prefab = MPAssets.LoadAsset<GameObject>("Sporeling_Attack3_MP");
                CustomItem CIsporelingsAttackS3Prefab = new CustomItem(sporelingsAttackS3Prefab, true);
                ItemManager.Instance.AddItem(CIsporelingsAttackS3Prefab);
                var sporelingsAttackSPrefab = MPAssets.LoadAsset<GameObject>("Sporeling_AttackAoE_MP");
                CustomItem CIsporelingsAttackSPrefab = new CustomItem(sporelingsAttackSPrefab, true);
                ItemManager.Instance.AddItem(CIsporelingsAttackSPrefab);
                var sporelingssAttackSPrefab = MPAssets.LoadAsset<GameObject>("Sporeling_SporeAttackFrost_MP");
                CustomItem CIsporelingssAttackSPrefab = new CustomItem(sporelingssAttackSPrefab, true);
                ItemManager.Instance.AddItem(CIsporelingssAttackSPrefab);
                // The Deep North boss group registers one area-effect prefab, the generic boss
                // AoE, spore and sporeling attack items, three Deep North melee attacks and two
                // spawn projectiles.
                this.Logger.LogMessage($"Boss DN Attacks");
                var dnBossPrefab = MPAssets.LoadAsset<GameObject>("AoE_BossAttack_MP");
                CustomPrefab CIdnBossPrefab = new CustomPrefab(dnBossPrefab, false);
                PrefabManager.Instance.AddPrefab(CIdnBossPrefab);
                var bossAttackSPrefab = MPAssets.LoadAsset<GameObject>("Boss_AttackAoE_MP");
                CustomItem CIbossAttackSPrefab = new CustomItem(bossAttackSPrefab, true);
                ItemManager.Instance.AddItem(CIbossAttackSPrefab);
                var bossAttackSPSPrefab = MPAssets.LoadAsset<GameObject>("Boss_AttackSpore_MP");
                CustomItem CIbossAttackSPSPrefab = new CustomItem(bossAttackSPSPrefab, true);
                ItemManager.Instance.AddItem(CIbossAttackSPSPrefab);
                var bossAttackSSPrefab = MPAssets.LoadAsset<GameObject>("Boss_AttackSporeling_MP");
                CustomItem CIbossAttackSSPrefab = new CustomItem(bossAttackSSPrefab, true);
                ItemManager.Instance.AddItem(CIbossAttackSSPrefab);
                var dnBossAttack1Prefab = MPAssets.LoadAsset<GameObject>("Boss_DeepNorth_Attack1_MP");
                CustomItem CIdnBossAttack1Prefab = new CustomItem(dnBossAttack1Prefab, true);
                ItemManager.Instance.AddItem(CIdnBossAttack1Prefab);
                var dnBossAttack2Prefab = MPAssets.LoadAsset<GameObject>("Boss_DeepNorth_Attack2_MP");
                CustomItem CIdnBossAttack2Prefab = new CustomItem(dnBossAttack2Prefab, true);
                ItemManager.Instance.AddItem(CIdnBossAttack2Prefab);
                var dnBossAttack3Prefab = MPAssets.LoadAsset<GameObject>("Boss_DeepNorth_Attack3_MP");
                CustomItem CIdnBossAttack3Prefab = new CustomItem(dnBossAttack3Prefab, true);
                ItemManager.Instance.AddItem(CIdnBossAttack3Prefab);
                // These two spawn projectiles, and Spawn_SporeSwamp_Projectile_MP just below, are
                // the only CustomPrefab calls in this method with the true flag, so mock
                // references inside them are resolved; every other prefab here is added as is.
                var dnBossAttackSpPrefab = MPAssets.LoadAsset<GameObject>("Spawn_Spore_Projectile_MP");
                CustomPrefab CIdnBossAttackSpPrefab = new CustomPrefab(dnBossAttackSpPrefab, true);
                PrefabManager.Instance.AddPrefab(CIdnBossAttackSpPrefab);
                var dnBossAttackSsPrefab = MPAssets.LoadAsset<GameObject>("Spawn_Sporeling_Projectile_MP");
                CustomPrefab CIdnBossAttackSsPrefab = new CustomPrefab(dnBossAttackSsPrefab, true);
                PrefabManager.Instance.AddPrefab(CIdnBossAttackSsPrefab);
                // The swamp boss gets its own area effect and projectile prefabs, then six attack
                // items: three melee, an AoE, a spit and a spore attack.
                this.Logger.LogMessage($"Boss Swamp Attacks");
                var bossAttackSpPrefab = MPAssets.LoadAsset<GameObject>("Spawn_SporeSwamp_Projectile_MP");
                CustomPrefab CIbossAttackSpPrefab = new CustomPrefab(bossAttackSpPrefab, true);
                PrefabManager.Instance.AddPrefab(CIbossAttackSpPrefab);
                var swampBossAttackPrefab = MPAssets.LoadAsset<GameObject>("AoE_Boss_Swamp_AttackAoE_MP");
                CustomPrefab CIswampBossAttackPrefab = new CustomPrefab(swampBossAttackPrefab, false);
                PrefabManager.Instance.AddPrefab(CIswampBossAttackPrefab);
                var swampBossProjectilePrefab = MPAssets.LoadAsset<GameObject>("Boss_Swamp_Projectile_MP");
                CustomPrefab CIswampBossProjectilePrefab = new CustomPrefab(swampBossProjectilePrefab, false);
                PrefabManager.Instance.AddPrefab(CIswampBossProjectilePrefab);
                var swampBossAttack1Prefab = MPAssets.LoadAsset<GameObject>("Boss_Swamp_Attack1_MP");
                CustomItem CIswampBossAttack1Prefab = new CustomItem(swampBossAttack1Prefab, true);
                ItemManager.Instance.AddItem(CIswampBossAttack1Prefab);
                var swampBossAttack2Prefab = MPAssets.LoadAsset<GameObject>("Boss_Swamp_Attack2_MP");
                CustomItem CIswampBossAttack2Prefab = new CustomItem(swampBossAttack2Prefab, true);
                ItemManager.Instance.AddItem(CIswampBossAttack2Prefab);
                var swampBossAttack3Prefab = MPAssets.LoadAsset<GameObject>("Boss_Swamp_Attack3_MP");
                CustomItem CIswampBossAttack3Prefab = new CustomItem(swampBossAttack3Prefab, true);
                ItemManager.Instance.AddItem(CIswampBossAttack3Prefab);
                var swampBossAttackSPrefab = MPAssets.LoadAsset<GameObject>("Boss_Swamp_AttackAoE_MP");
                CustomItem CIswampBossAttackSPrefab = new CustomItem(swampBossAttackSPrefab, true);
                ItemManager.Instance.AddItem(CIswampBossAttackSPrefab);
                var swampBossAttackSpit = MPAssets.LoadAsset<GameObject>("Boss_Swamp_AttackSpit_MP");
                CustomItem CIswampBossAttackSpit = new CustomItem(swampBossAttackSpit, true);
                ItemManager.Instance.AddItem(CIswampBossAttackSpit);
                var swampBossAttackSporePrefab = MPAssets.LoadAsset<GameObject>("Boss_Swamp_AttackSpore_MP");
                CustomItem CIswampBossAttackSporePrefab = new CustomItem(swampBossAttackSporePrefab, true);
                ItemManager.Instance.AddItem(CIswampBossAttackSporePrefab);
                // The regeneration phases of both bosses are registered as items, the same way as
                // their attacks.
                var swampBossRegenPrefab = MPAssets.LoadAsset<GameObject>("Boss_Swamp_RegenPhase_MP");
                CustomItem CIswampBossRegenPrefab = new CustomItem(swampBossRegenPrefab, true);
                ItemManager.Instance.AddItem(CIswampBossRegenPrefab);
                var dnBossRegenPrefab = MPAssets.LoadAsset<GameObject>("Boss_DeepNorth_RegenPhase_MP");
                CustomItem CIdnBossRegenPrefab = new CustomItem(dnBossRegenPrefab, true);
                ItemManager.Instance.AddItem(CIdnBossRegenPrefab);
                // Jack O Spore gets a hit effect, an area effect and a projectile prefab here, and
                // three attack items after them.
                this.Logger.LogMessage($"Jack Prefabs");
                var jackFPrefab = MPAssets.LoadAsset<GameObject>("VFX_JackProjectileHit_MP");
                CustomPrefab CIjackFPrefab = new CustomPrefab(jackFPrefab, false);
                PrefabManager.Instance.AddPrefab(CIjackFPrefab);
                var jackFPrefab3 = MPAssets.LoadAsset<GameObject>("AoE_JackAttack_MP");
                CustomPrefab CIjackFPrefab3 = new CustomPrefab(jackFPrefab3, false);
                PrefabManager.Instance.AddPrefab(CIjackFPrefab3);
                var jackFPrefab2 = MPAssets.LoadAsset<GameObject>("SporeJack_Projectile_MP");
                CustomPrefab CIjackFPrefab2 = new CustomPrefab(jackFPrefab2, false);
                PrefabManager.Instance.AddPrefab(CIjackFPrefab2);
                this.Logger.LogMessage($"Jack Attacks");
                var jackAttackFPrefab = MPAssets.LoadAsset<GameObject>("SporeJack_AttackAoE_MP");
                CustomItem CIjackAttackFPrefab = new CustomItem(jackAttackFPrefab, true);
                ItemManager.Instance.AddItem(CIjackAttackFPrefab);
                var jackAttack1FPrefab = MPAssets.LoadAsset<GameObject>("SporeJack_Attack_MP");
                CustomItem CIjackAttack1FPrefab = new CustomItem(jackAttack1FPrefab, true);
                ItemManager.Instance.AddItem(CIjackAttack1FPrefab);
                var jackAttack2FPrefab = MPAssets.LoadAsset<GameObject>("SporeJack_AttackJump_MP");
                CustomItem CIjackAttack2FPrefab = new CustomItem(jackAttack2FPrefab, true);
                ItemManager.Instance.AddItem(CIjackAttack2FPrefab);
                // Area effects for the six spore variants: Forest, Mistland, Mountain, North,
                // Plains and Swamp; the projectiles that follow use the same variant names.
                var sporeForest2FPrefab = MPAssets.LoadAsset<GameObject>("AoE_SporeForest_AttackAoE_MP");
                CustomPrefab CIsporeForest2FPrefab = new CustomPrefab(sporeForest2FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporeForest2FPrefab);
                var sporeMist2FPrefab = MPAssets.LoadAsset<GameObject>("AoE_SporeMistland_AttackAoE_MP");
                CustomPrefab CIsporeMist2FPrefab = new CustomPrefab(sporeMist2FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporeMist2FPrefab);
                var sporeMountain2FPrefab = MPAssets.LoadAsset<GameObject>("AoE_SporeMountain_AttackAoE_MP");
                CustomPrefab CIsporeMountain2FPrefab = new CustomPrefab(sporeMountain2FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporeMountain2FPrefab);
                var sporeNorth2FPrefab = MPAssets.LoadAsset<GameObject>("AoE_SporeNorth_AttackAoE_MP");
                CustomPrefab CIsporeNorth2FPrefab = new CustomPrefab(sporeNorth2FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporeNorth2FPrefab);
                var sporePlains2FPrefab = MPAssets.LoadAsset<GameObject>("AoE_SporePlains_AttackAoE_MP");
                CustomPrefab CIsporePlains2FPrefab = new CustomPrefab(sporePlains2FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporePlains2FPrefab);
                var sporeSwamp2FPrefab = MPAssets.LoadAsset<GameObject>("AoE_SporeSwamp_AttackAoE_MP");
                CustomPrefab CIsporeSwamp2FPrefab = new CustomPrefab(sporeSwamp2FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporeSwamp2FPrefab);
                // Projectiles for the spore variants; each has a matching hit effect registered in
                // AddPrefabs under the same variant name.
                var sporeForest3FPrefab = MPAssets.LoadAsset<GameObject>("SporeForest_Projectile_MP");
                CustomPrefab CIsporeForest3FPrefab = new CustomPrefab(sporeForest3FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporeForest3FPrefab);
                var sporeMist3FPrefab = MPAssets.LoadAsset<GameObject>("SporeMistland_Projectile_MP");
                CustomPrefab CIsporeMist3FPrefab = new CustomPrefab(sporeMist3FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporeMist3FPrefab);
                var sporeNorth3FPrefab = MPAssets.LoadAsset<GameObject>("SporeNorth_Projectile_MP");
                CustomPrefab CIsporeNorth3FPrefab = new CustomPrefab(sporeNorth3FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporeNorth3FPrefab);
                var sporePlains3FPrefab = MPAssets.LoadAsset<GameObject>("SporePlains_Projectile_MP");
                CustomPrefab CIsporePlains3FPrefab = new CustomPrefab(sporePlains3FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporePlains3FPrefab);
                var sporeSwamp3FPrefab = MPAssets.LoadAsset<GameObject>("SporeSwamp_Projectile_MP");
                CustomPrefab CIsporeSwamp3FPrefab = new CustomPrefab(sporeSwamp3FPrefab, false);
                PrefabManager.Instance.AddPrefab(CIsporeSwamp3FPrefab);
                // Each of the six spore variants gets a melee attack item and an AoE attack item,
                // matching the six spore creatures registered in AddMonsters.
                this.Logger.LogMessage($"Spore Attacks");
                var sporeForestFPrefab = MPAssets.LoadAsset<GameObject>("SporeForest_Attack_MP");
                CustomItem CIsporeForestFPrefab = new CustomItem(sporeForestFPrefab, true);
                ItemManager.Instance.AddItem(CIsporeForestFPrefab);
                var sporeForest3FPrefab2 = MPAssets.LoadAsset<GameObject>("SporeForest_AttackAoE_MP");
                CustomItem CIsporeForest3FPrefab2 = new CustomItem(sporeForest3FPrefab2, true);
                ItemManager.Instance.AddItem(CIsporeForest3FPrefab2);
                var sporeMistFPrefab = MPAssets.LoadAsset<GameObject>("SporeMistland_Attack_MP");
                CustomItem CIsporeMistFPrefab = new CustomItem(sporeMistFPrefab, true);
                ItemManager.Instance.AddItem(CIsporeMistFPrefab);
                var sporeMist2FPrefab2 = MPAssets.LoadAsset<GameObject>("SporeMistland_AttackAoE_MP");
                CustomItem CIsporeMist2FPrefab2 = new CustomItem(sporeMist2FPrefab2, true);
                ItemManager.Instance.AddItem(CIsporeMist2FPrefab2);
                var sporeMountainFPrefab = MPAssets.LoadAsset<GameObject>("SporeMountain_Attack_MP");
                CustomItem CIsporeMountainFPrefab = new CustomItem(sporeMountainFPrefab, true);
                ItemManager.Instance.AddItem(CIsporeMountainFPrefab);
                var sporeMount2FPrefab2 = MPAssets.LoadAsset<GameObject>("SporeMountain_AttackAoE_MP");
                CustomItem CIsporeMount2FPrefab2 = new CustomItem(sporeMount2FPrefab2, true);
                ItemManager.Instance.AddItem(CIsporeMount2FPrefab2);
                var sporeNorthFPrefab = MPAssets.LoadAsset<GameObject>("SporeNorth_Attack_MP");
                CustomItem CIsporeNorthFPrefab = new CustomItem(sporeNorthFPrefab, true);
                ItemManager.Instance.AddItem(CIsporeNorthFPrefab);
                var sporeNorth2FPrefab2 = MPAssets.LoadAsset<GameObject>("SporeNorth_AttackAoE_MP");
                CustomItem CIsporeNorth2FPrefab2 = new CustomItem(sporeNorth2FPrefab2, true);
                ItemManager.Instance.AddItem(CIsporeNorth2FPrefab2);
                var sporePlainsFPrefab = MPAssets.LoadAsset<GameObject>("SporePlains_Attack_MP");
                CustomItem CIsporePlainsFPrefab = new CustomItem(sporePlainsFPrefab, true);
                ItemManager.Instance.AddItem(CIsporePlainsFPrefab);
                var sporePlains2FPrefab2 = MPAssets.LoadAsset<GameObject>("SporePlains_AttackAoE_MP");
                CustomItem CIsporePlains2FPrefab2 = new CustomItem(sporePlains2FPrefab2, true);
                ItemManager.Instance.AddItem(CIsporePlains2FPrefab2);
                var sporeSwampFPrefab = MPAssets.LoadAsset<GameObject>("SporeSwamp_Attack_MP");
                CustomItem CIsporeSwampFPrefab = new CustomItem(sporeSwampFPrefab, true);
                ItemManager.Instance.AddItem(CIsporeSwampFPrefab);
                var sporeSwamp2FPrefab2 = MPAssets.LoadAsset<GameObject>("SporeSwamp_AttackAoE_MP");
                CustomItem CIsporeSwamp2FPrefab2 = new CustomItem(sporeSwamp2FPrefab2, true);
                ItemManager.Instance.AddItem(CIsporeSwamp2FPrefab2);
            }
            else
            {
                // Reached only when Mushroom_Attack1_MP is absent from the bundle.
                this.Logger.LogMessage($"Attack Prefabs not found");
            }
        }
        catch (Exception e)
        {
            this.Logger.LogWarning($"Exception caught while adding Attacks: {e}");
        }
    }

    /// <summary>
    /// Registers spawners, boss shrine environments and their area effects, vegvisir and runestone
    /// objects, spore hit effects and boss regeneration and summon assets. Unlike the gated loaders
    /// there is no presence check: each asset is passed to Jotunn as loaded, and any exception ends
    /// the method with the remaining entries unregistered.
    /// </summary>
    private void AddPrefabs() // Environment, VFX and Boss Prefabs
    {
        try
        {
            // Logged unconditionally, before any asset is loaded, so it appears even when the
            // bundle is null.
            this.Logger.LogMessage($"Environment Prefabs");
            // Spawner prefabs come first: one for Mon Mon and four for mushroom biomes.
            var mmmPrefab = MPAssets.LoadAsset<GameObject>("Spawner_MonMon_MP");
            CustomPrefab CImmmPrefab = new CustomPrefab(mmmPrefab, false);
            PrefabManager.Instance.AddPrefab(CImmmPrefab);
            var mmdnPrefab = MPAssets.LoadAsset<GameObject>("Spawner_MushroomDeepNorth_MP");
            CustomPrefab CImmdnPrefab = new CustomPrefab(mmdnPrefab, false);
            PrefabManager.Instance.AddPrefab(CImmdnPrefab);
            var mmbfPrefab = MPAssets.LoadAsset<GameObject>("Spawner_MushroomForest_MP");
            CustomPrefab CImmbfPrefab = new CustomPrefab(mmbfPrefab, false);
            PrefabManager.Instance.AddPrefab(CImmbfPrefab);
            var mmmaPrefab = MPAssets.LoadAsset<GameObject>("Spawner_MushroomMountain_MP");
            CustomPrefab CImmmaPrefab = new CustomPrefab(mmmaPrefab, false);
            PrefabManager.Instance.AddPrefab(CImmmaPrefab);
            var mmsPrefab = MPAssets.LoadAsset<GameObject>("Spawner_MushroomSwamp_MP");
            CustomPrefab CImmsPrefab = new CustomPrefab(mmsPrefab, false);
            PrefabManager.Instance.AddPrefab(CImmsPrefab);
            // Environment prefabs and their location area effects are named per boss; MonMon
            // matches the Deep North boss and NonNon the swamp boss, as the drop tables in
            // AddMonsters and the log text in AddLocations show.
            var monShrinePrefab = MPAssets.LoadAsset<GameObject>("MonMon_Environment");
            CustomPrefab CImonShrinePrefab = new CustomPrefab(monShrinePrefab, false);
            PrefabManager.Instance.AddPrefab(CImonShrinePrefab);
            var nonShrinePrefab = MPAssets.LoadAsset<GameObject>("NonNon_Environment");
            CustomPrefab CInonShrinePrefab = new CustomPrefab(nonShrinePrefab, false);
            PrefabManager.Instance.AddPrefab(CInonShrinePrefab);
            var monShrineAoEPrefab = MPAssets.LoadAsset<GameObject>("AoE_Loc_MonMon_MP");
            CustomPrefab CImonShrineAoEPrefab = new CustomPrefab(monShrineAoEPrefab, false);
            PrefabManager.Instance.AddPrefab(CImonShrineAoEPrefab);
            var nonShrineAoEPrefab = MPAssets.LoadAsset<GameObject>("AoE_Loc_NonNon_MP");
            CustomPrefab CInonShrineAoEPrefab = new CustomPrefab(nonShrineAoEPrefab, false);
            PrefabManager.Instance.AddPrefab(CInonShrineAoEPrefab);
            // These vegvisir and runestone objects are plain prefabs; the placed locations are
            // separate Loc_ assets registered by AddVegvisr and AddRunestones.
            var monmonvegvisrPrefab = MPAssets.LoadAsset<GameObject>("Vegvisir_MonMon_MP");
            CustomPrefab CImonmonvegvisrPrefab = new CustomPrefab(monmonvegvisrPrefab, false);
            PrefabManager.Instance.AddPrefab(CImonmonvegvisrPrefab);
            var nonnonvegvisrPrefab = MPAssets.LoadAsset<GameObject>("Vegvisir_NonNon_MP");
            CustomPrefab CInonnonvegvisrPrefab = new CustomPrefab(nonnonvegvisrPrefab, false);
            PrefabManager.Instance.AddPrefab(CInonnonvegvisrPrefab);
            var monmonrunestonePrefab = MPAssets.LoadAsset<GameObject>("Runestone_MonMon_MP");
            CustomPrefab CImonmonrunestonePrefab = new CustomPrefab(monmonrunestonePrefab, false);
            PrefabManager.Instance.AddPrefab(CImonmonrunestonePrefab);
            var nonnonrunestonePrefab = MPAssets.LoadAsset<GameObject>("Runestone_NonNon_MP");
            CustomPrefab CInonnonrunestonePrefab = new CustomPrefab(nonnonrunestonePrefab, false);
            PrefabManager.Instance.AddPrefab(CInonnonrunestonePrefab);
            // Hit effects for five spore variants, matching by name the five spore projectiles
            // registered in AddAttacks.
            this.Logger.LogMessage($"VFX Prefabs");
            var sporeFHitPrefab = MPAssets.LoadAsset<GameObject>("VFX_SporeForest_ProjectileHit_MP");
            CustomPrefab CIsporeFHitPrefab = new CustomPrefab(sporeFHitPrefab, false);
            PrefabManager.Instance.AddPrefab(CIsporeFHitPrefab);
            var sporeHHitPrefab = MPAssets.LoadAsset<GameObject>("VFX_SporeMistland_ProjectileHit_MP");
            CustomPrefab CIsporeHHitPrefab = new CustomPrefab(sporeHHitPrefab, false);
            PrefabManager.Instance.AddPrefab(CIsporeHHitPrefab);
            var sporeNHitPrefab = MPAssets.LoadAsset<GameObject>("VFX_SporeNorth_ProjectileHit_MP");
            CustomPrefab CIsporeNHitPrefab = new CustomPrefab(sporeNHitPrefab, false);
            PrefabManager.Instance.AddPrefab(CIsporeNHitPrefab);
            var sporePHitPrefab = MPAssets.LoadAsset<GameObject>("VFX_SporePlains_ProjectileHit_MP");
            CustomPrefab CIsporePHitPrefab = new CustomPrefab(sporePHitPrefab, false);
            PrefabManager.Instance.AddPrefab(CIsporePHitPrefab);
            var sporeSHitPrefab = MPAssets.LoadAsset<GameObject>("VFX_SporeSwamp_ProjectileHit_MP");
            CustomPrefab CIsporeSHitPrefab = new CustomPrefab(sporeSHitPrefab, false);
            PrefabManager.Instance.AddPrefab(CIsporeSHitPrefab);
            // Regeneration and regeneration-buff area effects for each boss, then two mushroom
            // spawn projectiles and two boss mushroom attacks.
            this.Logger.LogMessage($"Boss Extra Prefabs");
            var sporeSwampR2FPrefab = MPAssets.LoadAsset<GameObject>("AoE_BossSwamp_Regen_MP");
            CustomPrefab CIsporeSwampR2FPrefab = new CustomPrefab(sporeSwampR2FPrefab, false);
            PrefabManager.Instance.AddPrefab(CIsporeSwampR2FPrefab);
            var sporeDNR2FPrefab = MPAssets.LoadAsset<GameObject>("AoE_BossDN_Regen_MP");
            CustomPrefab CIsporeDNR2FPrefab = new CustomPrefab(sporeDNR2FPrefab, false);
            PrefabManager.Instance.AddPrefab(CIsporeDNR2FPrefab);
            var sporeDNRBF2FPrefab = MPAssets.LoadAsset<GameObject>("AoE_BossDN_RegenBuff_MP");
            CustomPrefab CIsporeDNRBF2FPrefab = new CustomPrefab(sporeDNRBF2FPrefab, false);
            PrefabManager.Instance.AddPrefab(CIsporeDNRBF2FPrefab);
            var sporeSwampRBF2FPrefab = MPAssets.LoadAsset<GameObject>("AoE_BossSwamp_RegenBuff_MP");
            CustomPrefab CIsporeSwampRBF2FPrefab = new CustomPrefab(sporeSwampRBF2FPrefab, false);
            PrefabManager.Instance.AddPrefab(CIsporeSwampRBF2FPrefab);
            // The local names repeat ones used in AddAttacks, but these are separate method scopes
            // and load different assets. These spawn projectiles are added without reference
            // resolution, unlike the spore spawn projectiles in AddAttacks.
            var dnBossAttackSpPrefab = MPAssets.LoadAsset<GameObject>("Spawn_MushroomDeepNorth_Projectile_MP");
            CustomPrefab CIdnBossAttackSpPrefab = new CustomPrefab(dnBossAttackSpPrefab, false);
            PrefabManager.Instance.AddPrefab(CIdnBossAttackSpPrefab);
            var bossAttackSpPrefab = MPAssets.LoadAsset<GameObject>("Spawn_MushroomSwamp_Projectile_MP");
            CustomPrefab CIbossAttackSpPrefab = new CustomPrefab(bossAttackSpPrefab, false);
            PrefabManager.Instance.AddPrefab(CIbossAttackSpPrefab);
            // Boss mushroom attacks are items, so they go through ItemManager even though they sit
            // in this prefab loader.
            var dnAttackPrefab = MPAssets.LoadAsset<GameObject>("Boss_DeepNorth_AttackMushroom_MP");
            CustomItem CIdnAttackPrefab = new CustomItem(dnAttackPrefab, true);
            ItemManager.Instance.AddItem(CIdnAttackPrefab);
            var swampAttackPrefab = MPAssets.LoadAsset<GameObject>("Boss_Swamp_AttackMushroom_MP");
            CustomItem CIswampAttackPrefab = new CustomItem(swampAttackPrefab, true);
            ItemManager.Instance.AddItem(CIswampAttackPrefab);
        }
        catch (Exception e)
        {
            this.Logger.LogWarning($"Exception caught while adding Prefabs: {e}");
        }
    }

    /// <summary>
    /// Registers ten items: the portal key, the Ice Cap and Thistle Cap, the unedible mushroom,
    /// four statues and two boss fungi. All but the key are names used by the drop tables in
    /// AddMonsters, so renaming one of these assets means changing the matching DropConfig.Item as
    /// well.
    /// </summary>
    private void AddItems() // Items
    {
        try
        {
            // Logged before loading, so it appears even if the first load throws.
            this.Logger.LogMessage($"Items");
            var keyPrefab = MPAssets.LoadAsset<GameObject>("Key_MonMon_MP");
            CustomItem CIkeyPrefab = new CustomItem(keyPrefab, true);
            ItemManager.Instance.AddItem(CIkeyPrefab);
            var icPrefab = MPAssets.LoadAsset<GameObject>("IceCap_MP");
            CustomItem CIicPrefab = new CustomItem(icPrefab, true);
            ItemManager.Instance.AddItem(CIicPrefab);
            var usPrefab = MPAssets.LoadAsset<GameObject>("UnedibleMushroom_MP");
            CustomItem CIusPrefab = new CustomItem(usPrefab, true);
            ItemManager.Instance.AddItem(CIusPrefab);
            var tcPrefab = MPAssets.LoadAsset<GameObject>("ThistleCap_MP");
            CustomItem CItcPrefab = new CustomItem(tcPrefab, true);
            ItemManager.Instance.AddItem(CItcPrefab);
            var gnsPrefab = MPAssets.LoadAsset<GameObject>("GoldNonNonStatue_MP");
            CustomItem CIgnsPrefab = new CustomItem(gnsPrefab, true);
            ItemManager.Instance.AddItem(CIgnsPrefab);
            var gmsPrefab = MPAssets.LoadAsset<GameObject>("GoldMonMonStatue_MP");
            CustomItem CIgmsPrefab = new CustomItem(gmsPrefab, true);
            ItemManager.Instance.AddItem(CIgmsPrefab);
            var snsPrefab = MPAssets.LoadAsset<GameObject>("SilverNonNonStatue_MP");
            CustomItem CIsnsPrefab = new CustomItem(snsPrefab, true);
            ItemManager.Instance.AddItem(CIsnsPrefab);
            var smsPrefab = MPAssets.LoadAsset<GameObject>("SilverMonMonStatue_MP");
            CustomItem CIsmsPrefab = new CustomItem(smsPrefab, true);
            ItemManager.Instance.AddItem(CIsmsPrefab);
            var mmfPrefab = MPAssets.LoadAsset<GameObject>("MonMonFungus_MP");
            CustomItem CImmfPrefab = new CustomItem(mmfPrefab, true);
            ItemManager.Instance.AddItem(CImmfPrefab);
            var nnfPrefab = MPAssets.LoadAsset<GameObject>("NonNonFungus_MP");
            CustomItem CInnfPrefab = new CustomItem(nnfPrefab, true);
            ItemManager.Instance.AddItem(CInnfPrefab);
        }
        catch (Exception e)
        {
            this.Logger.LogWarning($"Exception caught while adding Items: {e}");
        }
    }

    /// <summary>
    /// Registers fourteen ragdoll prefabs, gated on the first one and added with reference
    /// resolution on. When the first asset is missing nothing is registered and, unlike the other
    /// gated loaders, nothing is logged.
    /// </summary>
    private void AddRagdolls() // Ragdolls
    {
        try
        {
            var blackBlueRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomBlackBlue_RD_MP");
            if (blackBlueRagdollPrefab)
            {
                this.Logger.LogMessage($"Ragdolls");
                CustomPrefab CIblackBlueRagdollPrefab = new CustomPrefab(blackBlueRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIblackBlueRagdollPrefab);
                var blackRedRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomBlackRed_RD_MP");
                CustomPrefab CIblackRedRagdollPrefab = new CustomPrefab(blackRedRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIblackRedRagdollPrefab);
                var blueRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomBlue_RD_MP");
                CustomPrefab CIblueRagdollPrefab = new CustomPrefab(blueRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIblueRagdollPrefab);
                var coldRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomCold_RD_MP");
                CustomPrefab CIcoldRagdollPrefab = new CustomPrefab(coldRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIcoldRagdollPrefab);
                var greenRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomGreen_RD_MP");
                CustomPrefab CIgreenRagdollPrefab = new CustomPrefab(greenRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIgreenRagdollPrefab);
                var jackRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomJack_RD_MP");
                CustomPrefab CIjackRagdollPrefab = new CustomPrefab(jackRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIjackRagdollPrefab);
                var jungleRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomJungle_RD_MP");
                CustomPrefab CIjungleRagdollPrefab = new CustomPrefab(jungleRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIjungleRagdollPrefab);
                var orangeRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomOrange_RD_MP");
                CustomPrefab CIorangeRagdollPrefab = new CustomPrefab(orangeRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIorangeRagdollPrefab);
                var purpleRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomPurple_RD_MP");
                CustomPrefab CIpurpleRagdollPrefab = new CustomPrefab(purpleRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIpurpleRagdollPrefab);
                var redRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomRed_RD_MP");
                CustomPrefab CIredRagdollPrefab = new CustomPrefab(redRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIredRagdollPrefab);
                var swampRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomSwamp_RD_MP");
                CustomPrefab CIswampRagdollPrefab = new CustomPrefab(swampRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIswampRagdollPrefab);
                var yellowRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomYellow_RD_MP");
                CustomPrefab CIyellowRagdollPrefab = new CustomPrefab(yellowRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIyellowRagdollPrefab);
                var bossDNRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomBossDN_RD_MP");
                CustomPrefab CIbossDNRagdollPrefab = new CustomPrefab(bossDNRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIbossDNRagdollPrefab);
                var bossSwampRagdollPrefab = MPAssets.LoadAsset<GameObject>("MushroomBossSwamp_RD_MP");
                CustomPrefab CIbossSwampRagdollPrefab = new CustomPrefab(bossSwampRagdollPrefab, true);
                PrefabManager.Instance.AddPrefab(CIbossSwampRagdollPrefab);
            }
        }
        catch (Exception e)
        {
            this.Logger.LogWarning($"Exception caught while adding Ragdolls: {e}");
        }
    }

    /// <summary>
    /// Registers two bosses, the summoned Spore and Sporeling, eight biome mushrooms, the Jack O
    /// Spore and six biome spores as Jotunn creatures, each with a drop table. Each creature is
    /// loaded and tested separately, except the Sporeling, which is only loaded when the Spore
    /// exists. DropConfig.Chance is a percentage, and MinAmount to MaxAmount is the count range on
    /// a successful roll.
    /// </summary>
    private void AddMonsters() // Monsters
    {
        try
        {
            // Logged before any creature is tested, so it appears even when none is found.
            this.Logger.LogMessage($"Monsters");
            var DNbossPrefab = MPAssets.LoadAsset<GameObject>("MushroomBossDN_MP");
            if (DNbossPrefab)
            {
                this.Logger.LogMessage($"Boss Deep North");
                // Deep North boss table: 10 to 20 unedible mushrooms every time, then separate
                // rolls for the Mon Mon fungus at 75%, the silver statue at 50% and the gold
                // statue at 25%. OnePerPlayer makes a successful roll give one per player, so with
                // two players a successful gold roll yields two statues.
                var MPBossData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 100f, MinAmount = 10, MaxAmount = 20 },
                         new DropConfig { Item = "MonMonFungus_MP", Chance = 75f, MinAmount = 1, MaxAmount = 1, OnePerPlayer = true },
                          new DropConfig { Item = "SilverMonMonStatue_MP", Chance = 50f, MinAmount = 1, MaxAmount = 1, OnePerPlayer = true },
                           new DropConfig { Item = "GoldMonMonStatue_MP", Chance = 25f, MinAmount = 1, MaxAmount = 1, OnePerPlayer = true },
                    }
                };
                // The true flag resolves mock references in the creature prefab; Jotunn turns the
                // DropConfigs into the creature's drop list.
                CustomCreature CIDNbossPrefab = new CustomCreature(DNbossPrefab, true, MPBossData);
                CreatureManager.Instance.AddCreature(CIDNbossPrefab);
            }
            var SWbossPrefab = MPAssets.LoadAsset<GameObject>("MushroomBossSwamp_MP");
            if (SWbossPrefab)
            {
                this.Logger.LogMessage($"Boss Swamp");
                // Mirrors the Deep North table, with the Non Non fungus and statues in place of
                // the Mon Mon ones.
                var MPBossDataS = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 100f, MinAmount = 10, MaxAmount = 20 },
                         new DropConfig { Item = "NonNonFungus_MP", Chance = 75f, MinAmount = 1, MaxAmount = 1, OnePerPlayer = true },
                          new DropConfig { Item = "SilverNonNonStatue_MP", Chance = 50f, MinAmount = 1, MaxAmount = 1, OnePerPlayer = true },
                           new DropConfig { Item = "GoldNonNonStatue_MP", Chance = 25f, MinAmount = 1, MaxAmount = 1, OnePerPlayer = true },
                    }
                };
                CustomCreature CIbossPrefab = new CustomCreature(SWbossPrefab, true, MPBossDataS);
                CreatureManager.Instance.AddCreature(CIbossPrefab);
            }
            // The Spore gates the Sporeling as well; if the Spore asset is missing, the Sporeling
            // is never loaded or registered.
            var sporePrefab = MPAssets.LoadAsset<GameObject>("MushroomSummonSpore_MP");
            if (sporePrefab)
            {
                this.Logger.LogMessage($"Spore");
                // A 1% chance of a single unedible mushroom, so about one Spore kill in a hundred
                // drops anything.
                var mushroomData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 1f, MinAmount = 1, MaxAmount = 1 },
                    }
                };
                CustomCreature CIsporePrefab = new CustomCreature(sporePrefab, true, mushroomData);
                CreatureManager.Instance.AddCreature(CIsporePrefab);
                this.Logger.LogMessage($"Sporeling");
                var sporelingPrefab = MPAssets.LoadAsset<GameObject>("MushroomSummonSporeling_MP");
                // Always drops exactly one MushroomSummonSpore_MP: Chance 100 with an amount range
                // of 1 to 1.
                var mushroomSData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "MushroomSummonSpore_MP", Chance = 100f, MinAmount = 1, MaxAmount = 1 },
                    }
                };
                CustomCreature CIsporelingPrefab = new CustomCreature(sporelingPrefab, true, mushroomSData);
                CreatureManager.Instance.AddCreature(CIsporelingPrefab);
            }
            // All eight biome mushrooms share a 50% roll for one or two unedible mushrooms. Forest
            // and Swamp add a Thistle Cap roll, Mountain and Deep North an Ice Cap roll, matching
            // the caps the summoning texts name for Non Non and Mon Mon.
            var meadowsPrefab = MPAssets.LoadAsset<GameObject>("MushroomMeadows_MP");
            if (meadowsPrefab)
            {
                var mushroomData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 50f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CImeadowsPrefab = new CustomCreature(meadowsPrefab, true, mushroomData);
                CreatureManager.Instance.AddCreature(CImeadowsPrefab);
            }
            var forestPrefab = MPAssets.LoadAsset<GameObject>("MushroomForest_MP");
            if (forestPrefab)
            {
                // Thistle Cap at 7.5% averages one per 13 or 14 kills (100 / 7.5 ≈ 13.3), against
                // about one per 7 for the Swamp mushroom's 15%.
                var mushroomData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 50f, MinAmount = 1, MaxAmount = 2 },
                         new DropConfig { Item = "ThistleCap_MP", Chance = 7.5f, MinAmount = 1, MaxAmount = 1 },
                    }
                };
                CustomCreature CIforestPrefab = new CustomCreature(forestPrefab, true, mushroomData);
                CreatureManager.Instance.AddCreature(CIforestPrefab);
            }
            var swampPrefab = MPAssets.LoadAsset<GameObject>("MushroomSwamp_MP");
            if (swampPrefab)
            {
                // The richer Thistle Cap source: 15%, double the Forest mushroom's chance.
                var mushroomData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 50f, MinAmount = 1, MaxAmount = 2 },
                         new DropConfig { Item = "ThistleCap_MP", Chance = 15f, MinAmount = 1, MaxAmount = 1 },
                    }
                };
                CustomCreature CIswampPrefab = new CustomCreature(swampPrefab, true, mushroomData);
                CreatureManager.Instance.AddCreature(CIswampPrefab);
            }
            var mountainPrefab = MPAssets.LoadAsset<GameObject>("MushroomMountain_MP");
            if (mountainPrefab)
            {
                // Ice Cap at 7.5%, half the Deep North mushroom's 15%, so Mon Mon's summoning cap
                // comes faster from the Deep North.
                var mushroomData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 50f, MinAmount = 1, MaxAmount = 2 },
                         new DropConfig { Item = "IceCap_MP", Chance = 7.5f, MinAmount = 1, MaxAmount = 1 },
                    }
                };
                CustomCreature CImountainPrefab = new CustomCreature(mountainPrefab, true, mushroomData);
                CreatureManager.Instance.AddCreature(CImountainPrefab);
            }
            var plainsPrefab = MPAssets.LoadAsset<GameObject>("MushroomPlains_MP");
            if (plainsPrefab)
            {
                var mushroomData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 50f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CIplainsPrefab = new CustomCreature(plainsPrefab, true, mushroomData);
                CreatureManager.Instance.AddCreature(CIplainsPrefab);
            }
            var mistlandsPrefab = MPAssets.LoadAsset<GameObject>("MushroomMistlands_MP");
            if (mistlandsPrefab)
            {
                var mushroomData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 50f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CImistlandsPrefab = new CustomCreature(mistlandsPrefab, true, mushroomData);
                CreatureManager.Instance.AddCreature(CImistlandsPrefab);
            }
            var deepPrefab = MPAssets.LoadAsset<GameObject>("MushroomDeepNorth_MP");
            if (deepPrefab)
            {
                var mushroomData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 50f, MinAmount = 1, MaxAmount = 2 },
                         new DropConfig { Item = "IceCap_MP", Chance = 15f, MinAmount = 1, MaxAmount = 1 },
                    }
                };
                CustomCreature CIdeepPrefab = new CustomCreature(deepPrefab, true, mushroomData);
                CreatureManager.Instance.AddCreature(CIdeepPrefab);
            }
            var ashPrefab = MPAssets.LoadAsset<GameObject>("MushroomAshLands_MP");
            if (ashPrefab)
            {
                var mushroomData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 50f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CIashPrefab = new CustomCreature(ashPrefab, true, mushroomData);
                CreatureManager.Instance.AddCreature(CIashPrefab);
            }
            // Jack O Spore and the six biome spores that follow all use the same table: a 5%
            // chance of one or two unedible mushrooms.
            var jackPrefab = MPAssets.LoadAsset<GameObject>("MushroomSporeJack_MP");
            if (jackPrefab)
            {
                var mushroomData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 5f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CIjackPrefab = new CustomCreature(jackPrefab, true, mushroomData);
                CreatureManager.Instance.AddCreature(CIjackPrefab);
            }
            var SFPrefab = MPAssets.LoadAsset<GameObject>("SporeForest_MP");
            if (SFPrefab)
            {
                var SFData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 5f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CISFPrefab = new CustomCreature(SFPrefab, true, SFData);
                CreatureManager.Instance.AddCreature(CISFPrefab);
            }
            var SHPrefab = MPAssets.LoadAsset<GameObject>("SporeMistland_MP");
            if (SHPrefab)
            {
                var SHData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 5f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CISHPrefab = new CustomCreature(SHPrefab, true, SHData);
                CreatureManager.Instance.AddCreature(CISHPrefab);
            }
            var SMPrefab = MPAssets.LoadAsset<GameObject>("SporeMountain_MP");
            if (SMPrefab)
            {
                var SMData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 5f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CISMPrefab = new CustomCreature(SMPrefab, true, SMData);
                CreatureManager.Instance.AddCreature(CISMPrefab);
            }
            var SNPrefab = MPAssets.LoadAsset<GameObject>("SporeNorth_MP");
            if (SNPrefab)
            {
                var SNData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 5f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CISNPrefab = new CustomCreature(SNPrefab, true, SNData);
                CreatureManager.Instance.AddCreature(CISNPrefab);
            }
            var SPPrefab = MPAssets.LoadAsset<GameObject>("SporePlains_MP");
            if (SPPrefab)
            {
                var SPData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 5f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CISPPrefab = new CustomCreature(SPPrefab, true, SPData);
                CreatureManager.Instance.AddCreature(CISPPrefab);
            }
            var SSPrefab = MPAssets.LoadAsset<GameObject>("SporeSwamp_MP");
            if (SSPrefab)
            {
                var SSData = new CreatureConfig
                {
                    DropConfigs = new[]
                    {
                        new DropConfig { Item = "UnedibleMushroom_MP", Chance = 5f, MinAmount = 1, MaxAmount = 2 },
                    }
                };
                CustomCreature CISSPrefab = new CustomCreature(SSPrefab, true, SSData);
                CreatureManager.Instance.AddCreature(CISSPrefab);
            }
        }
        catch (Exception e)
        {
            this.Logger.LogWarning($"Exception caught while adding Monsters: {e}");
        }
    }

    /// <summary>
    /// Handler for ZoneManager.OnVanillaLocationsAvailable that places the two boss groves, Mon
    /// Mon's fungus grove in the Deep North and Non Non's mushroom grove in the swamp. The inner
    /// catch logs errors; the outer finally always unsubscribes and unloads the bundle, so the
    /// handler runs once and the bundle is released even when registration fails.
    /// </summary>
    private void AddLocations() // Boss Locations
    {
        try
        {
            // Nested inside try/finally so that an error is logged here and the cleanup still
            // runs; an error on the first grove also skips the second one.
            try
            {
                // A prefab of this name already known to PrefabManager is taken to mean the grove
                // is registered, so it is not added twice.
                var LocationLoaded = PrefabManager.Instance.GetPrefab("Loc_FungusGrove_MP");
                if (!LocationLoaded)
                {
                    this.Logger.LogMessage("Location: Mon Mon");
                    // CreateLocationContainer makes a copy of the bundle asset under an inactive
                    // container, so the copy's components do not start running while it serves
                    // only as a template for placement.
                    var LocationAsset = ZoneManager.Instance.CreateLocationContainer(MPAssets.LoadAsset<GameObject>("Loc_FungusGrove_MP"));
                    // Up to three Deep North groves, placed in the prioritized pass, at least 1000
                    // units apart, above altitude 1, with a 15-unit exterior radius and the area
                    // cleared.
                    ZoneManager.Instance.AddCustomLocation(new CustomLocation(LocationAsset, true, new LocationConfig()
                    { Biome = Biome.DeepNorth, Quantity = 3, Priotized = true, ExteriorRadius = 15, MinAltitude = 1, ClearArea = true, MinDistanceFromSimilar = 1000 }));
                }
                else
                {
                    // Reached when the name check finds an existing prefab; nothing else is done
                    // for this grove.
                    this.Logger.LogMessage("Deep North location already added");
                }


                // Same check for the swamp grove, made independently of the result for the Deep
                // North grove.
                var LocationLoaded2 = PrefabManager.Instance.GetPrefab("Loc_MushroomGrove_MP");
                if (!LocationLoaded2)
                {
                    this.Logger.LogMessage("Location: Non Non");
                    var LocationAsset2 = ZoneManager.Instance.CreateLocationContainer(MPAssets.LoadAsset<GameObject>("Loc_MushroomGrove_MP"));
                    // Up to three swamp groves with a 27-unit exterior radius, between altitude 0
                    // and 1 and snapped to the water level, at least 3000 apart from each other
                    // and at least 1500 from the world center.
                    ZoneManager.Instance.AddCustomLocation(new CustomLocation(LocationAsset2, true, new LocationConfig()
                    { Biome = Biome.Swamp, Quantity = 3, Priotized = true, ExteriorRadius = 27, MinAltitude = 0, MaxAltitude = 1, ClearArea = true, SnapToWater = true, MinDistanceFromSimilar = 3000, MinDistance = 1500 }));
                }
                else
                {
                    this.Logger.LogMessage("Swamp location already added");
                }
            }
            catch (Exception e)
            {
                this.Logger.LogWarning($"Exception caught while adding Locations: {e}");
            }
        }
        finally
        {
            // Removing the handler during the event's own dispatch does not skip other handlers of
            // that dispatch, because C# invokes the delegate list captured when the event was
            // raised; it only keeps later firings from calling this again.
            ZoneManager.OnVanillaLocationsAvailable -= AddLocations;
            // Unload(false) frees the bundle's own data but keeps every asset already loaded from
            // it alive. AddVegvisr and AddRunestones also load from MPAssets, which works only
            // because they were subscribed earlier and therefore run before this handler.
            MPAssets.Unload(false);
        }
    }

    /// <summary>
    /// Places the vegvisir locations named for the two bosses, Mon Mon's in the Mountains and Non
    /// Non's in the Black Forest, using the same check, register and unsubscribe pattern as
    /// AddLocations but without unloading the bundle.
    /// </summary>
    private void AddVegvisr() // Vegvisr Locations
    {
        try
        {
            // Errors are logged here and the unsubscribe in finally still runs; an error on the
            // Mountain vegvisir also skips the Black Forest one.
            try
            {
                // Skipped when PrefabManager already holds a prefab of this name.
                var LocationLoaded = PrefabManager.Instance.GetPrefab("Loc_Vegvisr_MonMon_MP");
                if (!LocationLoaded)
                {
                    this.Logger.LogMessage("Vegvisr: Mon Mon");
                    var LocationAsset = ZoneManager.Instance.CreateLocationContainer(MPAssets.LoadAsset<GameObject>("Loc_Vegvisr_MonMon_MP"));
                    // Up to five Mountain vegvisirs with a small 3-unit exterior radius, at least
                    // 1000 units apart.
                    ZoneManager.Instance.AddCustomLocation(new CustomLocation(LocationAsset, true, new LocationConfig()
                    { Biome = Biome.Mountain, Quantity = 5, Priotized = true, ExteriorRadius = 3, MinAltitude = 1, ClearArea = true, MinDistanceFromSimilar = 1000 }));
                }
                else
                {
                    this.Logger.LogMessage("Mountain Vegvisr already added");
                }

                var LocationLoaded2 = PrefabManager.Instance.GetPrefab("Loc_Vegvisr_NonNon_MP");
                if (!LocationLoaded2)
                {
                    this.Logger.LogMessage("Vegvisr: Non Non");
                    var LocationAsset2 = ZoneManager.Instance.CreateLocationContainer(MPAssets.LoadAsset<GameObject>("Loc_Vegvisr_NonNon_MP"));
                    // Up to five Black Forest vegvisirs, spaced at least 2000 apart, twice the
                    // Mountain spacing.
                    ZoneManager.Instance.AddCustomLocation(new CustomLocation(LocationAsset2, true, new LocationConfig()
                    { Biome = Biome.BlackForest, Quantity = 5, Priotized = true, ExteriorRadius = 3, MinAltitude = 1, ClearArea = true, MinDistanceFromSimilar = 2000 }));
                }
                else
                {
                    this.Logger.LogMessage("Black Forest Vegvisr already added");
                }
            }
            catch (Exception e)
            {
                this.Logger.LogWarning($"Exception caught while adding Vegvisr: {e}");
            }
        }
        finally
        {
            // MPAssets is left loaded here, because AddLocations runs after this handler and
            // unloads it.
            ZoneManager.OnVanillaLocationsAvailable -= AddVegvisr;
        }
    }

    /// <summary>
    /// Places runestones for both bosses, Mon Mon's in the Deep North and Non Non's in the swamp,
    /// with the same one-shot pattern as AddVegvisr; it relies on running before AddLocations for
    /// the same reason.
    /// </summary>
    private void AddRunestones() // Runestone Locations
    {
        try
        {
            try
            {
                // Skipped when PrefabManager already holds a prefab of this name.
                var LocationLoaded = PrefabManager.Instance.GetPrefab("Loc_Runestone_MonMon_MP");
                if (!LocationLoaded)
                {
                    this.Logger.LogMessage("Runestone: Mon Mon");
                    var LocationAsset = ZoneManager.Instance.CreateLocationContainer(MPAssets.LoadAsset<GameObject>("Loc_Runestone_MonMon_MP"));
                    // Up to eleven Deep North runestones at least 800 units apart, above altitude
                    // 1.
                    ZoneManager.Instance.AddCustomLocation(new CustomLocation(LocationAsset, true, new LocationConfig()
                    { Biome = Biome.DeepNorth, Quantity = 11, Priotized = true, ExteriorRadius = 3, MinAltitude = 1, ClearArea = true, MinDistanceFromSimilar = 800 }));
                }
                else
                {
                    this.Logger.LogMessage("Deep North Runestone already added");
                }

                var LocationLoaded2 = PrefabManager.Instance.GetPrefab("Loc_Runestone_NonNon_MP");
                if (!LocationLoaded2)
                {
                    this.Logger.LogMessage("Runestone: Non Non");
                    var LocationAsset2 = ZoneManager.Instance.CreateLocationContainer(MPAssets.LoadAsset<GameObject>("Loc_Runestone_NonNon_MP"));
                    // Up to ten swamp runestones between altitude 0.1 and 1, at least 1000 units
                    // apart.
                    ZoneManager.Instance.AddCustomLocation(new CustomLocation(LocationAsset2, true, new LocationConfig()
                    { Biome = Biome.Swamp, Quantity = 10, Priotized = true, ExteriorRadius = 3, MinAltitude = 0.1f, MaxAltitude = 1, ClearArea = true, MinDistanceFromSimilar = 1000 }));
                }
                else
                {
                    this.Logger.LogMessage("Swamp Runestone already added");
                }
            }
            catch (Exception e)
            {
                this.Logger.LogWarning($"Exception caught while adding Runestones: {e}");
            }
        }
        finally
        {
            // Removed after the first run so a later firing of the event does not attempt
            // registration again.
            ZoneManager.OnVanillaLocationsAvailable -= AddRunestones;
        }
    }

    /// <summary>
    /// Loads six SE_Stats status effects and registers each through ItemManager, where Jotunn keeps
    /// status effects for the game's object database. Each asset is checked on its own, so one
    /// missing effect only logs a message and the rest still register.
    /// </summary>
    private void AddStatusEffects() // Status Effects
    {
        try
        {
            // LoadAsset<SE_Stats> returns null when no asset of that name and type exists, and the
            // else branch then logs its name.
            var seBossDN = MPAssets.LoadAsset<SE_Stats>("SE_BossHealDN_MP");
            if (seBossDN)
            {
                CustomStatusEffect CIseBossDN = new CustomStatusEffect(seBossDN, true);
                ItemManager.Instance.AddStatusEffect(CIseBossDN);
            }
            else
            {
                this.Logger.LogMessage($"SE_BossHealDN_MP not found");
            }

            var seBossSwamp = MPAssets.LoadAsset<SE_Stats>("SE_BossHealSwamp_MP");
            if (seBossSwamp)
            {
                CustomStatusEffect CIseBossSwamp = new CustomStatusEffect(seBossSwamp, true);
                ItemManager.Instance.AddStatusEffect(CIseBossSwamp);
            }
            else
            {
                this.Logger.LogMessage($"SE_BossHealSwamp_MP not found");
            }

            var seMushHealHuge = MPAssets.LoadAsset<SE_Stats>("SE_MushroomHealHuge_MP");
            if (seMushHealHuge)
            {
                CustomStatusEffect CIseMushHealHuge = new CustomStatusEffect(seMushHealHuge, true);
                ItemManager.Instance.AddStatusEffect(CIseMushHealHuge);
            }
            else
            {
                this.Logger.LogMessage($"SE_MushroomHealHuge_MP not found");
            }

            var seMushHealLarge = MPAssets.LoadAsset<SE_Stats>("SE_MushroomHealLarge_MP");
            if (seMushHealLarge)
            {
                CustomStatusEffect CIseMushHealLarge = new CustomStatusEffect(seMushHealLarge, true);
                ItemManager.Instance.AddStatusEffect(CIseMushHealLarge);
            }
            else
            {
                this.Logger.LogMessage($"SE_MushroomHealLarge_MP not found");
            }

            var seMushHealMedium = MPAssets.LoadAsset<SE_Stats>("SE_MushroomHealMedium_MP");
            if (seMushHealMedium)
            {
                CustomStatusEffect CIseMushHealMedium = new CustomStatusEffect(seMushHealMedium, true);
                ItemManager.Instance.AddStatusEffect(CIseMushHealMedium);
            }
            else
            {
                this.Logger.LogMessage($"SE_MushroomHealMedium_MP not found");
            }

            var seMushHealSmall = MPAssets.LoadAsset<SE_Stats>("SE_MushroomHealSmall_MP");
            if (seMushHealSmall)
            {
                CustomStatusEffect CIseMushHealSmall = new CustomStatusEffect(seMushHealSmall, true);
                ItemManager.Instance.AddStatusEffect(CIseMushHealSmall);
            }
            else
            {
                this.Logger.LogMessage($"SE_MushroomHealSmall_MP not found");
            }
        }
        catch (Exception e)
        {
            this.Logger.LogWarning($"Exception caught while adding Status Effects: {e}");
        }
    }

    /// <summary>
    /// Runs on the first OnVanillaPrefabsAvailable and sends all twelve sounds registered by AddSFX
    /// through the game's ambient mixer group, so their volume follows whatever the game applies to
    /// that group.
    /// </summary>
    private void FixSFX() // Fixes SFX
    {
        try
        {
            try
            {
                // Looked up by name in Jotunn's cache; a name not found yields null and is skipped
                // below, so these names must stay identical to those in AddSFX.
                GameObject existingPrefab = PrefabManager.Cache.GetPrefab<GameObject>("Music_MushroomGrove_MP");
                GameObject existingPrefab2 = PrefabManager.Cache.GetPrefab<GameObject>("Music_MushroomForestGrove_MP");
                GameObject existingPrefab3 = PrefabManager.Cache.GetPrefab<GameObject>("SFX_MushroomAlert_MP");
                GameObject existingPrefab4 = PrefabManager.Cache.GetPrefab<GameObject>("SFX_MushroomAttack1_MP");
                GameObject existingPrefab5 = PrefabManager.Cache.GetPrefab<GameObject>("SFX_MushroomAttack2_MP");
                GameObject existingPrefab6 = PrefabManager.Cache.GetPrefab<GameObject>("SFX_MushroomAttack3_MP");
                GameObject existingPrefab7 = PrefabManager.Cache.GetPrefab<GameObject>("SFX_MushroomAttack4_MP");
                GameObject existingPrefab8 = PrefabManager.Cache.GetPrefab<GameObject>("SFX_MushroomBlock_MP");
                GameObject existingPrefab9 = PrefabManager.Cache.GetPrefab<GameObject>("SFX_MushroomDeath_MP");
                GameObject existingPrefab10 = PrefabManager.Cache.GetPrefab<GameObject>("SFX_MushroomHit_MP");
                GameObject existingPrefab11 = PrefabManager.Cache.GetPrefab<GameObject>("SFX_MushroomIdle_MP");
                GameObject existingPrefab12 = PrefabManager.Cache.GetPrefab<GameObject>("SFX_MushroomSquash_MP");



                // Each block expects the prefab to carry an AudioSource; if one lacks it,
                // GetComponent returns null, the assignment throws, and the bare catch logs once
                // and skips every later prefab in the list.
                if (existingPrefab != null)
                {
                    // The music tracks and the combat sounds alike get m_ambientMixer; no sound
                    // here is routed to a different group.
                    existingPrefab.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab2 != null)
                {
                    existingPrefab2.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab3 != null)
                {
                    existingPrefab3.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab4 != null)
                {
                    existingPrefab4.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab5 != null)
                {
                    existingPrefab5.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab6 != null)
                {
                    existingPrefab6.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab7 != null)
                {
                    existingPrefab7.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab8 != null)
                {
                    existingPrefab8.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab9 != null)
                {
                    existingPrefab9.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab10 != null)
                {
                    existingPrefab10.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab11 != null)
                {
                    existingPrefab11.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                if (existingPrefab12 != null)
                {
                    existingPrefab12.GetComponent<AudioSource>().outputAudioMixerGroup = AudioMan.instance.m_ambientMixer;

                }
                
            }
            catch
            {
                // Written through Unity's Debug, aliased at the top of the file, instead of the
                // plugin logger, and the exception itself is not recorded.
                Debug.LogWarning($"Mushroom Monster: SFX Fix Failed");
            }
        }
        finally
        {
            // Unsubscribing in finally makes this a one-time attempt even when it fails; later
            // firings of the event will not retry it.
            PrefabManager.OnVanillaPrefabsAvailable -= FixSFX;
        }
    }
}
}
#pragma warning restore CS0618
