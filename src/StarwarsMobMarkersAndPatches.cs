/*
 * Decides whether a game object is one of this mod's mobs, either by a name prefix or by a child
 * transform whose name reads as an enemy marker, and caches each answer by instance ID. Harmony
 * patches pass awakening and updating AI components to StarwarsMobAIProfiles, and scale outgoing
 * hit damage by the attacker's multiplier when it is above one. One registrar loads a single NPC
 * prefab from an asset bundle. A shader state caches the player's body material and gives
 * supported humanoids copies of it that keep each slot's own texture, with one copy shared per
 * source material.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using ItemManager;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StarwarsMobs
{
    internal static class StarwarsMobMarkers
    {
        /// <summary>
        /// The prefix is matched without regard to case, after "(Clone)" has been stripped from the
        /// name.
        /// </summary>
        private const string StarwarsPrefabPrefix = "STA_";
        /// <summary>
        /// Both caches are keyed by Unity instance ID, and Trim empties each one whole when it
        /// grows past 8192 entries.
        /// </summary>
        private static readonly Dictionary<int, bool> SupportedById = new Dictionary<int, bool>();
        private static readonly Dictionary<int, string> NameById = new Dictionary<int, string>();

        /// <summary>
        /// Removes every "(Clone)" and then trims, so "STA_Trooper(Clone) " becomes "STA_Trooper".
        /// A null name becomes empty.
        /// </summary>
        public static string CleanName(string name)
        {
            return (name ?? string.Empty).Replace("(Clone)", string.Empty).Trim();
        }

        /// <summary>
        /// For example, "sta_droid(Clone)" passes, while null, blank, or "Trooper" fails.
        /// </summary>
        public static bool IsSupportedMob(string name)
        {
            name = CleanName(name);
            return !string.IsNullOrWhiteSpace(name) &&
                   name.StartsWith(StarwarsPrefabPrefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Runs before each insert. It clears the whole dictionary rather than evicting entries, so
        /// later lookups simply recompute their values.
        /// </summary>
        private static void Trim()
        {
            if (SupportedById.Count > 8192) SupportedById.Clear();
            if (NameById.Count > 8192) NameById.Clear();
        }

        /// <summary>
        /// The name is fixed at its first query, so a later rename is not seen. A destroyed or null
        /// object returns empty and is not cached.
        /// </summary>
        public static string CachedName(GameObject go)
        {
            if (!go) return string.Empty;
            int id = go.GetInstanceID();
            string name;
            if (NameById.TryGetValue(id, out name)) return name;
            Trim();
            name = CleanName(go.name);
            NameById[id] = name;
            return name;
        }

        /// <summary>
        /// The cheap name test runs first. The child scan runs only when the name fails. The result
        /// is cached, so children added later or a rename will not change it.
        /// </summary>
        public static bool IsSupportedMob(GameObject go)
        {
            if (!go) return false;
            int id = go.GetInstanceID();
            bool supported;
            if (SupportedById.TryGetValue(id, out supported)) return supported;
            Trim();
            supported = IsSupportedMob(CachedName(go)) || HasStarwarsEnemyMarker(go);
            SupportedById[id] = supported;
            return supported;
        }

        private static bool HasStarwarsEnemyMarker(GameObject go)
        {
            if (!go) return false;

            // Passing true includes inactive children, and the list also contains the root's own
            // transform.
            Transform[] transforms = go.GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < transforms.Length; ++i)
            {
                Transform transform = transforms[i];
                if (transform && IsStarwarsEnemyMarkerName(transform.name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// "STA_Mob_Enemy" normalizes to "stamobenemy" and matches. "StaMobEnemies" gives
        /// "stamobenemies", which lacks "enemy" but contains "enemi". "Mob_STA_Enemy" fails because
        /// it must start with "sta".
        /// </summary>
        private static bool IsStarwarsEnemyMarkerName(string markerName)
        {
            string normalized = NormalizeMarkerName(markerName);
            if (string.IsNullOrWhiteSpace(normalized)) return false;

            if (!normalized.StartsWith("sta", StringComparison.Ordinal)) return false;
            return normalized.Contains("mob") && (normalized.Contains("enemy") || normalized.Contains("enemi"));
        }

        /// <summary>
        /// Keeps only letters and digits, in lower case. The buffer is sized to the input as an
        /// upper bound, and only the first length chars are used.
        /// </summary>
        private static string NormalizeMarkerName(string markerName)
        {
            if (string.IsNullOrWhiteSpace(markerName)) return string.Empty;

            char[] chars = new char[markerName.Length];
            int length = 0;
            for (int i = 0; i < markerName.Length; ++i)
            {
                char ch = markerName[i];
                if (char.IsLetterOrDigit(ch))
                {
                    chars[length++] = char.ToLowerInvariant(ch);
                }
            }

            return new string(chars, 0, length);
        }
    }

    /// <summary>
    /// As postfixes, these run after the game's own Awake, so the component is already set up when
    /// it is passed on.
    /// </summary>
    [HarmonyPatch(typeof(BaseAI), "Awake")]
    internal static class StarwarsMobBaseAIAwakePatch
    {
        private static void Postfix(BaseAI __instance)
        {
            StarwarsMobAIProfiles.Apply(__instance);
        }
    }

    [HarmonyPatch(typeof(MonsterAI), "Awake")]
    internal static class StarwarsMobMonsterAIAwakePatch
    {
        private static void Postfix(MonsterAI __instance)
        {
            StarwarsMobAIProfiles.Apply(__instance);
        }
    }

    [HarmonyPatch(typeof(MonsterAI), "UpdateAI")]
    internal static class StarwarsMobMonsterAIUpdatePatch
    {
        /// <summary>
        /// When another prefix skipped UpdateAI, __runOriginal is false, and the combat update is
        /// skipped with it.
        /// </summary>
        private static void Postfix(MonsterAI __instance, float dt, bool __runOriginal)
        {
            if (!__runOriginal) return;
            StarwarsMobAIProfiles.UpdateCombatBehavior(__instance, dt);
        }
    }

    [HarmonyPatch(typeof(Character), nameof(Character.Damage))]
    internal static class StarwarsMobCharacterDamagePatch
    {
        /// <summary>
        /// Runs before the damage is applied. A multiplier of 1 or less is ignored, so this can
        /// only raise damage. For example, 1.5 turns 20 damage into 30.
        /// </summary>
        private static void Prefix(HitData hit)
        {
            if (hit == null) return;
            Character attacker = hit.GetAttacker();
            float multiplier = StarwarsMobAIProfiles.GetOutgoingDamageMultiplier(attacker);
            if (multiplier <= 1f) return;
            hit.ApplyModifier(multiplier);
        }
    }

    internal static class StarwarsNpcManager
    {
        internal const string WattoPrefabName = "NPC_Watto";

        /// <summary>
        /// A failure is logged and not rethrown, so the plugin keeps loading without the NPC.
        /// </summary>
        internal static void Register()
        {
            try
            {
                AssetBundle bundle = PrefabManager.RegisterAssetBundle("starwarsmobs", "assets");
                PrefabManager.RegisterPrefab(bundle, WattoPrefabName, false);
                StarwarsMobsPlugin.StarwarsMobsLogger.LogInfo("Registered passive NPC prefab 'NPC_Watto'.");
            }
            catch (Exception ex)
            {
                StarwarsMobsPlugin.StarwarsMobsLogger.LogError("Could not register NPC prefab 'NPC_Watto'. Rebuild the asset bundle and replace assets/starwarsmobs. " + $"Details: {ex}");
            }
        }
    }

    internal static class StarwarsPlayerShaderState
    {
        /// <summary>
        /// The template that every mob copy is made from. It stays null until a player body
        /// material is found.
        /// </summary>
        private static Material _playerBodyMaterial;
        // One copy of the template per source material, shared by every spawn.
        private static readonly Dictionary<Material, Material> _bodyCopies = new Dictionary<Material, Material>();
        /// <summary>
        /// Set true once a template is cached. Nothing shown sets it back to false.
        /// </summary>
        private static bool _initialized;
        private static bool _missingMaterialLogged;

        /// <summary>
        /// FejdStartup's player prefab is the first source for the template.
        /// </summary>
        [HarmonyPatch(typeof(FejdStartup), "Awake")]
        private static class FejdStartupPatch
        {
            private static void Postfix(FejdStartup __instance)
            {
                CachePlayerBodyMaterial(__instance);
            }
        }

        private static void CachePlayerBodyMaterial(FejdStartup startup)
        {
            try
            {
                // The Unity bool test also rejects a prefab that has been destroyed.
                if (startup == null || !startup.m_playerPrefab) return;

                VisEquipment visEquipment = startup.m_playerPrefab.GetComponent<VisEquipment>();
                CachePlayerBodyMaterial(visEquipment);
            }
            catch (Exception ex)
            {
                StarwarsMobsPlugin.StarwarsMobsLogger.LogError("Starwars player shader cache failed: " + ex);
            }
        }

        /// <summary>
        /// A fallback for when the startup hook cached nothing. Failures here are logged only at
        /// debug level.
        /// </summary>
        private static void TryCacheLocalPlayerBodyMaterial()
        {
            try
            {
                if (Player.m_localPlayer == null) return;

                VisEquipment visEquipment = Player.m_localPlayer.GetComponent<VisEquipment>();
                CachePlayerBodyMaterial(visEquipment);
            }
            catch (Exception ex)
            {
                StarwarsMobsPlugin.StarwarsMobsLogger.LogDebug("Starwars local player shader cache skipped: " + ex.Message);
            }
        }

        /// <summary>
        /// Caching a new template clears the old copies, so later spawns copy the new one. Copies
        /// already made are left in place, not destroyed.
        /// </summary>
        private static void CachePlayerBodyMaterial(VisEquipment visEquipment)
        {
            if (!visEquipment || !visEquipment.m_bodyModel) return;

            Material material = visEquipment.m_bodyModel.material;
            if (!material) return;

            _playerBodyMaterial = material;
            _bodyCopies.Clear();
            _initialized = true;
            _missingMaterialLogged = false;
            StarwarsMobsPlugin.StarwarsMobsLogger.LogDebug("Starwars player body material cached for mob shader state.");
        }

        [HarmonyPatch(typeof(Humanoid), "Awake")]
        private static class HumanoidAwakePatch
        {
            /// <summary>
            /// The order matters: filter to supported mobs, try the lazy cache, then log once and
            /// give up if there is still no template.
            /// </summary>
            private static void Postfix(Humanoid __instance)
            {
                try
                {
                    if (__instance == null) return;
                    if (!StarwarsMobMarkers.IsSupportedMob(__instance.gameObject)) return;
                    if (!_initialized)
                    {
                        TryCacheLocalPlayerBodyMaterial();
                    }
                    if (!_initialized)
                    {
                        LogMissingMaterialOnce();
                        return;
                    }

                    VisEquipment visEquipment = __instance.GetComponent<VisEquipment>();
                    if (!visEquipment || !visEquipment.m_bodyModel) return;

                    ApplyPlayerBodyMaterial(visEquipment.m_bodyModel);
                }
                catch (Exception ex)
                {
                    StarwarsMobsPlugin.StarwarsMobsLogger.LogError("Starwars player shader state failed: " + ex);
                }
            }
        }

        /// <summary>
        /// Gives each material slot a copy of the player material, carrying over that slot's main
        /// texture. The creature keeps its texture but renders with the player shader. The copy is
        /// made once per source material, so spawns add no new materials.
        /// </summary>
        private static void ApplyPlayerBodyMaterial(Renderer bodyRenderer)
        {
            // Reading sharedMaterials gets the original slot materials without creating instance
            // copies.
            Material[] materials = bodyRenderer.sharedMaterials;
            if (materials == null || materials.Length == 0) return;

            Material[] newMaterials = new Material[materials.Length];
            for (int i = 0; i < materials.Length; ++i)
            {
                Material sourceMaterial = materials[i];
                // An empty slot is keyed by the template itself and gets a plain copy. Slots [A,
                // null, A] yield copies cA, cT, cA, which is two new materials.
                Material key = sourceMaterial ? sourceMaterial : _playerBodyMaterial;
                if (_bodyCopies.TryGetValue(key, out Material material))
                {
                    newMaterials[i] = material;
                    continue;
                }
                material = new Material(_playerBodyMaterial);
                // A slot without a texture keeps the template's texture.
                if (sourceMaterial && sourceMaterial.mainTexture)
                {
                    material.mainTexture = sourceMaterial.mainTexture;
                }
                _bodyCopies[key] = material;
                newMaterials[i] = material;
            }

            // The renderer now holds shared cached copies, so changing one mob's material changes
            // it for every mob with the same source material.
            bodyRenderer.sharedMaterials = newMaterials;
            bodyRenderer.materials = newMaterials;
        }

        /// <summary>
        /// Logs only once until a successful cache resets the flag.
        /// </summary>
        private static void LogMissingMaterialOnce()
        {
            if (_missingMaterialLogged) return;
            _missingMaterialLogged = true;
            StarwarsMobsPlugin.StarwarsMobsLogger.LogDebug("Starwars player body material not ready; mob shader skipped.");
        }
    }
}
