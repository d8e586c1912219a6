// Replacement for the ItemManager library. Prefabs come from an asset bundle embedded in a loaded
// assembly; items go into ObjectDB and ZNetScene, other prefabs into ZNetScene, when those wake.
// An item with configurable stats gets one entry per damage type it deals.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using LocalizationManager;
using UnityEngine;

namespace ItemManager
{
    /// <summary>
    /// Configurability holds two values here, while ItemManager's is a flags enum that also names
    /// Recipe, Drop, Trader and Full.
    /// </summary>
    public enum Configurability
    {
        Disabled,
        Stats
    }

    public static class PrefabManager
    {
        private static readonly Dictionary<string, AssetBundle> Bundles = new Dictionary<string, AssetBundle>();
        private static readonly List<GameObject> ScenePrefabs = new List<GameObject>();
        private static readonly List<GameObject> Items = new List<GameObject>();

        static PrefabManager()
        {
            var harmony = new Harmony("ItemManager");
            harmony.Patch(AccessTools.Method(typeof(ZNetScene), nameof(ZNetScene.Awake)), new HarmonyMethod(typeof(PrefabManager), nameof(AddToScene)));
            harmony.Patch(AccessTools.Method(typeof(ObjectDB), nameof(ObjectDB.Awake)), new HarmonyMethod(typeof(PrefabManager), nameof(AddToObjectDB)));
        }

        // The bundle that a loaded assembly embeds as "<folder>.<file>", loaded once per name.
        public static AssetBundle RegisterAssetBundle(string assetBundleFileName, string folderName = "assets")
        {
            if (Bundles.TryGetValue(assetBundleFileName, out AssetBundle bundle)) return bundle;
            string resource = "." + folderName + "." + assetBundleFileName;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(assembly => !assembly.IsDynamic))
            {
                string name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(resource));
                if (name == null) continue;
                using Stream stream = assembly.GetManifestResourceStream(name);
                return Bundles[assetBundleFileName] = AssetBundle.LoadFromStream(stream);
            }
            throw new FileNotFoundException($"No loaded assembly embeds the asset bundle {folderName}/{assetBundleFileName}.");
        }

        public static GameObject RegisterPrefab(string assetBundleFileName, string prefabName) =>
            RegisterPrefab(RegisterAssetBundle(assetBundleFileName), prefabName);

        public static GameObject RegisterPrefab(AssetBundle assets, string prefabName, bool addToObjectDb = false)
        {
            GameObject prefab = assets.LoadAsset<GameObject>(prefabName) ?? throw new ArgumentException($"The asset bundle holds no prefab '{prefabName}'.");
            ScenePrefabs.Add(prefab);
            if (addToObjectDb) Items.Add(prefab);
            return prefab;
        }

        private static void AddToScene(ZNetScene __instance) => __instance.m_prefabs.AddRange(ScenePrefabs);

        private static void AddToObjectDB(ObjectDB __instance)
        {
            Item.BindConfigs();
            __instance.m_items.AddRange(Items);
        }
    }

    public class Item
    {
        private static readonly List<Item> RegisteredItems = new List<Item>();
        private readonly Assembly m_owner;
        private bool m_bound;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Item(string assetBundleFileName, string prefabName)
        {
            m_owner = Assembly.GetCallingAssembly();
            Prefab = PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle(assetBundleFileName), prefabName, true);
            Name = new LocalizeKey("item_" + prefabName.ToLowerInvariant());
            Description = new LocalizeKey(Name.Key + "_description");
            Shared.m_name = "$" + Name.Key;
            Shared.m_description = "$" + Description.Key;
            RegisteredItems.Add(this);
        }

        public GameObject Prefab { get; }
        public LocalizeKey Name { get; }
        public LocalizeKey Description { get; }
        public Configurability Configurable { get; set; }

        private ItemDrop.ItemData.SharedData Shared => Prefab.GetComponent<ItemDrop>().m_itemData.m_shared;

        // A blank icon: the renderer that would draw the item is not here.
        public void Snapshot() => Shared.m_icons = new[] { new Sprite { name = Prefab.name } };

        internal static void BindConfigs()
        {
            foreach (Item item in RegisteredItems.Where(item => item.Configurable == Configurability.Stats && !item.m_bound)) item.BindStats();
        }

        // One entry per damage type that the item deals, in a section named after it, with the
        // plug-in's value as the default.
        private void BindStats()
        {
            m_bound = true;
            ConfigFile config = Resources.FindObjectsOfTypeAll<BaseUnityPlugin>().First(plugin => plugin.GetType().Assembly == m_owner).Config;
            foreach (FieldInfo field in typeof(HitData.DamageTypes).GetFields())
            {
                var damage = (float)field.GetValue(Shared.m_damages);
                if (damage <= 0f) continue;
                string type = char.ToUpperInvariant(field.Name[2]) + field.Name.Substring(3);
                ConfigEntry<float> entry = config.Bind(Prefab.name, type, damage, new ConfigDescription($"{type} damage of {Prefab.name}."));
                void Apply()
                {
                    object damages = Shared.m_damages;
                    field.SetValue(damages, entry.Value);
                    Shared.m_damages = (HitData.DamageTypes)damages;
                }
                entry.SettingChanged += (_, _) => Apply();
                Apply();
            }
        }
    }
}
