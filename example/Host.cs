/*
 * Plays out the host's side of a game start: it sets the config folder, loads each listed plug-in
 * assembly from the program's base directory and gives every type marked BepInPlugin its own
 * GameObject and component. It then adds the zone system, builds a player prefab for a start
 * screen, and wakes a world whose ZNetScene and ObjectDB arrive together, with two of the game's
 * ammo items already in ObjectDB. Plugins, PlayerPrefab and GameItems are filled only by Start,
 * which the example program calls once before it reads the game's state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using UnityEngine;

namespace StarwarsMobs.Example
{
    /// <summary>
    /// The host's part of a start: BepInEx loads the plug-in assemblies and creates each plug-in on
    /// a GameObject, then the game shows its start screen and wakes a world.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// The plug-in assemblies as they sit in BepInEx/plugins: this plug-in and the companion
        /// mod's API.
        /// </summary>
        private static readonly string[] PluginFiles = { "StarwarsMobs.dll", "Vikingsoldrepublic.dll" };

        public static List<BaseUnityPlugin> Plugins { get; } = new List<BaseUnityPlugin>();
        public static GameObject PlayerPrefab { get; private set; }
        /// <summary>
        /// The game's own items that the mobs' bows and crossbows use.
        /// </summary>
        public static List<GameObject> GameItems { get; } = new List<GameObject>();

        public static void Start(string configPath)
        {
            // Set first, because each plug-in opens its config file under this folder while it is
            // being constructed.
            Paths.ConfigPath = configPath;
            Directory.CreateDirectory(configPath);
            foreach (string file in PluginFiles)
            {
                Assembly assembly = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, file));
                // Plug-ins are kept in load order, the types of StarwarsMobs.dll before those of
                // the companion, each on a GameObject named after the type's full name.
                foreach (Type type in assembly.GetTypes().Where(type => type.GetCustomAttribute<BepInPlugin>() != null))
                    Plugins.Add((BaseUnityPlugin)new GameObject(type.FullName).AddComponent(type));
            }

            new GameObject("_ZoneSystem").AddComponent<ZoneSystem>();
            PlayerPrefab = MakePlayerPrefab();
            var startScreen = new GameObject("_StartScreen");
            // FejdStartup is added while the object is inactive, so the player prefab is assigned
            // before the component wakes on activation.
            startScreen.SetActive(false);
            startScreen.AddComponent<FejdStartup>().m_playerPrefab = PlayerPrefab;
            startScreen.SetActive(true);

            var world = new GameObject("_GameMain");
            // The world wakes only once ZNetScene and an ObjectDB that already holds the ammo are
            // both attached, so the Awake patches see them complete.
            world.SetActive(false);
            world.AddComponent<ZNetScene>();
            GameItems.Add(MakeAmmo("ArrowWood", "$ammo_arrows"));
            GameItems.Add(MakeAmmo("BoltBone", "$ammo_bolts"));
            world.AddComponent<ObjectDB>().m_items.AddRange(GameItems);
            world.SetActive(true);
        }

        private static GameObject MakePlayerPrefab()
        {
            var player = new GameObject("Player");
            player.SetActive(false);
            player.AddComponent<ZNetView>();
            player.AddComponent<Player>();
            var body = new GameObject("body");
            body.transform.SetParent(player.transform, false);
            var renderer = body.AddComponent<SkinnedMeshRenderer>();
            renderer.sharedMaterials = new[] { new Material(Shader.Find("Custom/Player")) { name = "PlayerBody" } };
            player.AddComponent<VisEquipment>().m_bodyModel = renderer;
            return player;
        }

        private static GameObject MakeAmmo(string name, string ammoType)
        {
            var ammo = new GameObject(name);
            ammo.SetActive(false);
            ItemDrop.ItemData.SharedData shared = ammo.AddComponent<ItemDrop>().m_itemData.m_shared;
            shared.m_name = name;
            shared.m_ammoType = ammoType;
            shared.m_maxStackSize = 100;
            return ammo;
        }
    }
}
