/*
 * Checks what the plug-in registers with the game and how its config reaches it: creature stats,
 * names and drops, spawn entries, item data, material fixes, resistances and server-sync entries.
 * Most tests read prefabs from ZNetScene or ObjectDB, change one config value, then set it back
 * before asserting so the shared game stays as other tests expect. The file-watch test edits the
 * config file on disk and pumps frames with Wait until the change shows on the prefab.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using ServerSync;
using UnityEngine;
using Xunit;

namespace StarwarsMobs.Tests;

public class RegistrationTests : GameTest
{
    public RegistrationTests(GameFixture fixture) : base(fixture)
    {
    }

    private static GameObject Prefab(string name) => ZNetScene.instance.GetPrefab(name);

    [Fact]
    public void CreatureStatsFollowTheConfigFileWhileTheGameRuns()
    {
        Character wookiee = Prefab("STA_Wookiee").GetComponent<Character>();
        // Defaults read from the config before any change.
        Assert.Equal((800f, 6.7f, 2.7f), (wookiee.m_health, wookiee.m_runSpeed, wookiee.m_walkSpeed));
        string path = Path.Combine(Fixture.ConfigPath, "Norvalio.StarwarsMobs.cfg");
        string original = File.ReadAllText(path);

        // (?s) lets .*? cross lines; it stops at the first Run Speed after the wookiee's header,
        // and ${1} keeps everything before the number while 6.7 becomes 9.5.
        File.WriteAllText(path, Regex.Replace(original, @"(?s)(\[2 - STA_Wookiee\]\s.*?Run Speed = )6\.7", "${1}9.5"));
        bool applied = Wait(() => wookiee.m_runSpeed == 9.5f);
        // The original text is written back before asserting, so a failed check still leaves the
        // file as it was.
        File.WriteAllText(path, original);

        Assert.True(applied);
        // Restoring the file sets the speed back as well.
        Assert.True(Wait(() => wookiee.m_runSpeed == 6.7f));
    }

    // The watcher's events reach the game's thread on the next frames.
    private static bool Wait(System.Func<bool> condition)
    {
        // Up to 250 rounds of a 20 ms sleep plus a 0.02 s frame, about 5 s in all; the final check
        // decides the result.
        for (int i = 0; i < 250 && !condition(); i++)
        {
            Thread.Sleep(20);
            FrameDriver.Step(0.02f);
        }
        return condition();
    }

    [Fact]
    public void CreaturesAreNamedDropTheirTrophyAndSpawnOnlyWhenTurnedOn()
    {
        Character warrior = Prefab("STA_Wookiee1").GetComponent<Character>();
        Assert.Equal("Wookiee Warrior", Localization.instance.Localize(warrior.m_name));
        // Reads the Spanish name, then switches back to English before asserting so later tests
        // see English.
        Localization.instance.SetupLanguage("Spanish");
        string spanish = Localization.instance.Localize(warrior.m_name);
        Localization.instance.SetupLanguage("English");
        Assert.Equal("Guerrero Wookiee", spanish);
        Assert.Equal(Character.Faction.ForestMonsters, warrior.m_faction);

        CharacterDrop.Drop drop = Assert.Single(Prefab("STA_Wookiee").GetComponent<CharacterDrop>().m_drops);
        Assert.Equal("STA_TrophyWookie", drop.m_prefab.name);
        // One trophy, exactly one per drop, at a 10% chance.
        Assert.Equal((1, 1, 0.1f), (drop.m_amountMin, drop.m_amountMax, drop.m_chance));

        // No spawn entries exist while every creature's Can Spawn is off.
        Assert.Empty(SpawnSystem.s_spawners);
        var canSpawn = Entry<bool>("STA_Wookiee3", "Can Spawn");
        canSpawn.Value = true;
        // Copied before the switch is turned off, because turning it off removes the entry again.
        SpawnSystem.SpawnData[] spawns = SpawnSystem.s_spawners.ToArray();
        canSpawn.Value = false;

        SpawnSystem.SpawnData spawn = Assert.Single(spawns);
        Assert.Same(Prefab("STA_Wookiee3"), spawn.m_prefab);
        Assert.Equal((Heightmap.Biome.BlackForest, 5f, 1800f, 1, 1, 1),
            (spawn.m_biome, spawn.m_spawnChance, spawn.m_spawnInterval, spawn.m_groupSizeMin, spawn.m_groupSizeMax, spawn.m_maxSpawned));
        Assert.Empty(SpawnSystem.s_spawners);
    }

    [Fact]
    public void ItemsCarryTheirWordsWeightDamageAndBursts()
    {
        // Shared data of an item registered in ObjectDB.
        ItemDrop.ItemData.SharedData Item(string name) => ObjectDB.instance.GetItemPrefab(name).GetComponent<ItemDrop>().m_itemData.m_shared;
        ItemDrop.ItemData.SharedData trophy = Item("STA_TrophyWampa");
        Assert.Equal("Wampa Trophy", Localization.instance.Localize(trophy.m_name));
        Assert.Equal("The severed head of a ferocious Wampa.", Localization.instance.Localize(trophy.m_description));
        Assert.Equal((4f, 10), (trophy.m_weight, trophy.m_maxStackSize));
        Assert.Single(trophy.m_icons);

        ItemDrop.ItemData.SharedData rifle = Item("TuskenRiffle");
        Assert.Equal((35f, 25f, 0f), (rifle.m_damages.m_slash, rifle.m_damages.m_pierce, rifle.m_damages.m_fire));
        var slash = Entry<float>("TuskenRiffle", "Slash");
        // Changing the Slash entry rewrites the item's shared damage at once; the value is read,
        // then set back before asserting.
        slash.Value = 50f;
        float changed = rifle.m_damages.m_slash;
        slash.Value = 35f;
        Assert.Equal(50f, changed);
        Assert.Equal(35f, rifle.m_damages.m_slash);

        Attack cannon = Item("SUPERBATLEDROIDATTACK1").m_attack;
        // Two bursts with no pause between them.
        Assert.Equal((2, 0f), (cannon.m_projectileBursts, cannon.m_burstInterval));
        Assert.NotNull(Prefab("fx_Lava_explosion"));
        Assert.NotNull(Prefab("Tuskenrifle_proyectile").GetComponent<Projectile>());
    }

    [Fact]
    public void MaterialFixesApplyWhenTheSceneWakes()
    {
        // Renderers with materials stand in for the missing art; the bundle's materials carry
        // their own copies of the game's shaders.
        Material Art(string prefab, string renderer, string shader)
        {
            // Each child is tracked so Dispose removes it from the prefab after the test.
            GameObject child = Track(new GameObject(renderer));
            child.transform.SetParent(Prefab(prefab).transform, false);
            // A new shader object that only carries the game shader's name, so a swap shows as a
            // different instance from Shader.Find.
            var material = new Material(new Shader { name = shader }) { mainTexture = new Texture() };
            child.AddComponent<SkinnedMeshRenderer>().sharedMaterials = new[] { material };
            return material;
        }
        Material fur = Art("STA_Wookiee", "fur", "Custom/Creature");
        // The art culls back faces until the double-sided fix runs.
        fur.SetFloat("_Cull", 2f);
        Material armor = Art("STA_SITHACOLITYO", "armor", "Standard");
        Material blade = Art("STA_SITHACOLITYO", "Saber_Blade", "Standard");
        Material glow = Art("vfx_HitverdeSta", "ring", "Particles/Standard Unlit");
        Material yoda = Art("STA_TrophyYODA", "head", "Standard");
        Texture armorTexture = armor.mainTexture;

        // Adding ZNetScene to a _GameMain object wakes the scene, which is when the fixes run;
        // every assert below reads the materials after that.
        Track(new GameObject("_GameMain")).AddComponent<ZNetScene>();

        Assert.Same(Shader.Find("Custom/Creature"), fur.shader);
        Assert.Equal(0f, fur.GetFloat("_Cull"));
        // Armor gets the creature shader but keeps its own texture and no emission.
        Assert.Same(Shader.Find("Custom/Creature"), armor.shader);
        Assert.Same(armorTexture, armor.mainTexture);
        Assert.False(armor.IsKeywordEnabled("_EMISSION"));
        Assert.True(blade.IsKeywordEnabled("_EMISSION"));
        // The saber blade gets red emission.
        Assert.Equal(new Color(1f, 0.04f, 0.015f), blade.GetColor("_EmissionColor"));
        Assert.Equal(new Color(3f / 25f, 1f, 0.28f), glow.GetColor("_EmissionColor"));
        // The trophy material keeps Standard.
        Assert.Same(Shader.Find("Standard"), yoda.shader);
    }

    [Fact]
    public void ResistancesFollowTheProfileOnPrefabsAndWakingMobs()
    {
        Character prefab = Prefab("STA_WAMPA").GetComponent<Character>();
        HitData.DamageModifiers loaded = prefab.m_damageModifiers;
        Assert.Equal((HitData.DamageModifier.SlightlyResistant, HitData.DamageModifier.Resistant, HitData.DamageModifier.Weak, HitData.DamageModifier.Normal),
            (loaded.m_blunt, loaded.m_frost, loaded.m_fire, loaded.m_slash));

        // The prefab's resistances are cleared only while spawning, so the spawned wampa's Weak
        // fire must come from the profile applied as it wakes.
        prefab.m_damageModifiers = default;
        var wampa = Spawn<Character>("STA_WAMPA", Vector3.zero);
        prefab.m_damageModifiers = loaded;
        Assert.Equal(HitData.DamageModifier.Weak, wampa.m_damageModifiers.m_fire);

        // A creature of the game's own keeps its resistances.
        GameObject troll = Track(new GameObject("Troll"));
        // Inactive while components are added, so Awake runs only at SetActive(true), with the
        // Resistant fire already set.
        troll.SetActive(false);
        var character = troll.AddComponent<Humanoid>();
        troll.AddComponent<MonsterAI>();
        character.m_damageModifiers.m_fire = HitData.DamageModifier.Resistant;
        troll.SetActive(true);
        Assert.Equal(HitData.DamageModifier.Resistant, character.m_damageModifiers.m_fire);
    }

    [Fact]
    public void EveryEntryIsRegisteredWithServerSync()
    {
        // Reads the plug-in's private static ConfigSync field by reflection.
        var sync = (ConfigSync)typeof(StarwarsMobsPlugin).GetField("ConfigSync", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null)!;

        Assert.Equal("Lock Configuration", sync.LockingEntry.Definition.Key);
        // 1 lock, 55 creatures with three stats each, 9 power settings.
        Assert.Equal(1 + 55 * 3 + 9, sync.Entries.Count);
        Assert.Contains(sync.Entries, entry => entry.BaseConfig == Entry<float>("55 - STA_SUPERBATLEDROID", "Walk Speed"));
        Assert.Contains(sync.Entries, entry => entry.BaseConfig == Entry<string>("3 - Mob Powers", "CloneProfiles"));
        // Each description ends with the tag that matches its sync flag.
        Assert.All(sync.Entries, entry => Assert.EndsWith(entry.SynchronizedConfig ? " [Synced with Server]" : " [Not Synced with Server]",
            entry.BaseConfig.Description.Description));
    }
}
