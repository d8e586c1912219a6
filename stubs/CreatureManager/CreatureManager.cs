// Replacement for the CreatureManager library. A creature's prefab comes from the bundle embedded
// in the plug-in and keeps the settings the plug-in gives it; when ZNetScene wakes the creature is
// registered, named, given its faction and drops, and a spawn entry where spawning is on.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using ItemManager;
using LocalizationManager;
using UnityEngine;

namespace CreatureManager
{
    /// <summary>
    /// SpawnTime holds only Always here, while the CreatureManager library's SpawnTime also has Day
    /// and Night.
    /// </summary>
    public enum SpawnTime
    {
        Always
    }

    public enum GlobalKey
    {
        None
    }

    public enum SpawnArea
    {
        Everywhere
    }

    public enum Forest
    {
        Yes,
        No
    }

    public enum Weather
    {
        None
    }

    public class Range
    {
        public Range(float min, float max)
        {
            Min = min;
            Max = max;
        }

        public float Min { get; }
        public float Max { get; }
    }

    public class Drop
    {
        public Range Amount { get; set; } = new Range(1, 1);
        // A percentage.
        public float DropChance { get; set; } = 100f;
    }

    // Drops by item name; naming an item for the first time adds its drop.
    public class DropList : Dictionary<string, Drop>
    {
        public new Drop this[string prefabName] => TryGetValue(prefabName, out Drop drop) ? drop : base[prefabName] = new Drop();
    }

    public class Creature
    {
        private static readonly List<Creature> RegisteredCreatures = new List<Creature>();
        private readonly Assembly m_owner;
        private ConfigEntry<bool> m_canSpawn;
        private ConfigEntry<float> m_spawnChance;
        private ConfigEntry<int> m_maximum;

        static Creature()
        {
            new Harmony("CreatureManager").Patch(AccessTools.Method(typeof(ZNetScene), nameof(ZNetScene.Awake)),
                postfix: new HarmonyMethod(typeof(Creature), nameof(SetUpAll)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Creature(string assetBundleFileName, string prefabName, string folderName)
        {
            m_owner = Assembly.GetCallingAssembly();
            Prefab = PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle(assetBundleFileName, folderName), prefabName);
            RegisteredCreatures.Add(this);
        }

        public GameObject Prefab { get; }
        public DropList Drops { get; } = new DropList();
        public bool ConfigurationEnabled { get; set; }
        public bool CanSpawn { get; set; } = true;
        public bool CanBeTamed { get; set; }
        public string FoodItems { get; set; } = "";
        public Character.Faction? CreatureFaction { get; set; }
        public SpawnTime SpecificSpawnTime { get; set; }
        public Range RequiredAltitude { get; set; } = new Range(0, 1000);
        public Range RequiredOceanDepth { get; set; } = new Range(0, 0);
        public GlobalKey RequiredGlobalKey { get; set; }
        public Heightmap.Biome Biome { get; set; }
        public SpawnArea SpecificSpawnArea { get; set; }
        public Range GroupSize { get; set; } = new Range(1, 1);
        public float CheckSpawnInterval { get; set; } = 600;
        public float SpawnChance { get; set; } = 10;
        public Forest ForestSpawn { get; set; }
        public Weather RequiredWeather { get; set; }
        public float SpawnAltitude { get; set; }
        public bool CanHaveStars { get; set; }
        public bool AttackImmediately { get; set; }
        public int Maximum { get; set; } = 1;

        public LocalizeKey Localize() => new LocalizeKey(Prefab.name.ToLowerInvariant());

        private static void SetUpAll(ZNetScene __instance)
        {
            foreach (Creature creature in RegisteredCreatures) creature.SetUp(__instance);
        }

        private void SetUp(ZNetScene scene)
        {
            Character character = Prefab.GetComponent<Character>();
            character.m_name = "$" + Localize().Key;
            if (CreatureFaction != null) character.m_faction = CreatureFaction.Value;
            CharacterDrop characterDrop = Prefab.GetComponent<CharacterDrop>();
            if (characterDrop)
                characterDrop.m_drops = Drops.Where(drop => scene.GetPrefab(drop.Key)).Select(drop => new CharacterDrop.Drop
                {
                    m_prefab = scene.GetPrefab(drop.Key),
                    m_amountMin = (int)drop.Value.Amount.Min,
                    m_amountMax = (int)drop.Value.Amount.Max,
                    m_chance = drop.Value.DropChance / 100f
                }).ToList();
            if (ConfigurationEnabled && m_canSpawn == null) BindConfig();
            UpdateSpawn();
        }

        // A section per creature, with the plug-in's values as defaults.
        private void BindConfig()
        {
            ConfigFile config = Resources.FindObjectsOfTypeAll<BaseUnityPlugin>().First(plugin => plugin.GetType().Assembly == m_owner).Config;
            string section = Prefab.name;
            m_canSpawn = config.Bind(section, "Can Spawn", CanSpawn, new ConfigDescription($"If {section} spawns in the world."));
            m_spawnChance = config.Bind(section, "Spawn Chance", SpawnChance, new ConfigDescription($"Chance in percent that {section} spawns at a check."));
            m_maximum = config.Bind(section, "Maximum", Maximum, new ConfigDescription($"Most {section} spawned at once."));
            m_canSpawn.SettingChanged += (_, _) => UpdateSpawn();
            m_spawnChance.SettingChanged += (_, _) => UpdateSpawn();
            m_maximum.SettingChanged += (_, _) => UpdateSpawn();
        }

        /// <summary>
        /// Only biome, chance, interval, group size and maximum reach the spawn data here; spawn
        /// time, altitude, ocean depth, global key, area, forest, weather, stars and attacking at
        /// once are never read, and taming and food items add nothing, whereas the CreatureManager
        /// library uses them for the spawn data and for taming.
        /// </summary>
        private void UpdateSpawn()
        {
            SpawnSystem.s_spawners.RemoveAll(spawn => spawn.m_prefab == Prefab);
            if (!(m_canSpawn?.Value ?? CanSpawn)) return;
            SpawnSystem.s_spawners.Add(new SpawnSystem.SpawnData
            {
                m_prefab = Prefab,
                m_biome = Biome,
                m_spawnChance = m_spawnChance?.Value ?? SpawnChance,
                m_spawnInterval = CheckSpawnInterval,
                m_groupSizeMin = (int)GroupSize.Min,
                m_groupSizeMax = (int)GroupSize.Max,
                m_maxSpawned = m_maximum?.Value ?? Maximum
            });
        }
    }
}
