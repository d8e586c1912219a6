/*
 * Postfix on Attack.GetAttackOrigin. It acts only when the attacker's cached name begins with
 * STA_SUPERBATLEDROID and its weapon's cleaned prefab name is SUPERBATLEDROIDATTACK or
 * SUPERBATLEDROIDATTACK1. In that case the game's origin supplies only the position, copied onto a
 * helper that GetStableOrigin reuses per droid root, and GetAimRotation supplies the direction.
 */
using System.Runtime.CompilerServices;
using HarmonyLib;
using UnityEngine;

namespace StarwarsMobs;

/// <summary>
/// Replaces the attack origin for super battle droids with a per-droid helper transform whose
/// rotation aims at the current target.
/// </summary>
[HarmonyPatch(typeof(Attack), nameof(Attack.GetAttackOrigin))]
internal static class SuperBattleDroidAttackOriginPatch
{
    /// <summary>
    /// ConditionalWeakTable keys on the droid's root without keeping it alive, so entries vanish
    /// when the droid is collected. Each attack is a new instance, so keying on it would add a
    /// helper per attack.
    /// </summary>
    private static readonly ConditionalWeakTable<Transform, Transform> StableOrigins = new();

    private static void Postfix(Attack __instance, ref Transform __result)
    {
        if (__instance == null || __result == null)
        {
            return;
        }

        var character = __instance.m_character;
        if (character is not Humanoid humanoid || !IsSuperBattleDroid(humanoid))
        {
            return;
        }

        var weapon = humanoid.GetCurrentWeapon();
        if (!IsSuperBattleDroidGun(weapon))
        {
            return;
        }

        var stableOrigin = GetStableOrigin(character.transform);
        if (stableOrigin == null)
        {
            return;
        }

        // The position is copied from the game's origin on every call, because the helper is
        // parented to the root and does not follow the muzzle.
        stableOrigin.position = __result.position;
        stableOrigin.rotation = GetAimRotation(humanoid, stableOrigin.position);
        // Callers get the helper; the game's own origin transform is left untouched.
        __result = stableOrigin;
    }

    private static Quaternion GetAimRotation(Humanoid humanoid, Vector3 origin)
    {
        var monsterAi = humanoid.GetComponent<MonsterAI>();
        var target = monsterAi?.GetTargetCreature();
        // A missing or dead target, or one closer than about 0.03 units (squared distance 0.001),
        // falls back to the droid's own facing.
        if (target != null && !target.IsDead())
        {
            var direction = target.GetCenterPoint() - origin;
            if (direction.sqrMagnitude > 0.001f)
            {
                return Quaternion.LookRotation(direction.normalized, Vector3.up);
            }
        }

        return humanoid.transform.rotation;
    }

    private static Transform GetStableOrigin(Transform characterRoot)
    {
        // Unity's bool conversion treats a destroyed helper as missing, so a destroyed helper is
        // replaced.
        if (StableOrigins.TryGetValue(characterRoot, out var stableOrigin) && stableOrigin)
        {
            return stableOrigin;
        }

        var go = new GameObject("StarwarsSuperBattleDroidStableMuzzle");
        go.transform.SetParent(characterRoot, true);
        // HideAndDontSave hides the helper from the hierarchy and keeps it out of saved scenes.
        go.hideFlags = HideFlags.HideAndDontSave;
        stableOrigin = go.transform;

        // Remove comes before Add because ConditionalWeakTable.Add throws when the key already
        // exists, as it does when the stored helper was destroyed.
        StableOrigins.Remove(characterRoot);
        StableOrigins.Add(characterRoot, stableOrigin);
        return stableOrigin;
    }

    private static bool IsSuperBattleDroid(Humanoid humanoid)
    {
        var name = StarwarsMobMarkers.CachedName(humanoid.gameObject);
        return name.StartsWith("STA_SUPERBATLEDROID", System.StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsSuperBattleDroidGun(ItemDrop.ItemData weapon)
    {
        var prefabName = weapon?.m_dropPrefab?.name ?? string.Empty;
        var clean = StarwarsMobMarkers.CleanName(prefabName);
        return string.Equals(clean, "SUPERBATLEDROIDATTACK", System.StringComparison.OrdinalIgnoreCase) ||
               string.Equals(clean, "SUPERBATLEDROIDATTACK1", System.StringComparison.OrdinalIgnoreCase);
    }

    private static bool CallBool(object instance, string methodName)
    {
        var method = AccessTools.Method(instance.GetType(), methodName, null);
        return method != null && method.ReturnType == typeof(bool) && (bool)method.Invoke(instance, null);
    }
}
