/*
 * Harmony prefix on Projectile.Setup for shots fired by super battle droids. With the
 * SUPERBATLEDROIDATTACK1 weapon, each shot moves to a muzzle, alternating between the muzzle.l and
 * muzzle.r children. Then, if the droid's MonsterAI has a live target, the velocity is aimed at
 * the target's center at the same speed, and gravity is turned off.
 */
using HarmonyLib;
using UnityEngine;

namespace StarwarsMobs;

[HarmonyPatch(typeof(Projectile), nameof(Projectile.Setup))]
internal static class SuperBattleDroidProjectileAimPatch
{
    /// <summary>
    /// Both tables are keyed by the droid's instance ID. The muzzle table is cleared once it passes
    /// 512 entries; the toggle table has no limit.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<int, bool> NextLeftMuzzleByDroid = new();
    private static readonly System.Collections.Generic.Dictionary<int, (Transform left, Transform right)> MuzzlesByDroid = new();

    private static void Prefix(Projectile __instance, Character owner, ref Vector3 velocity)
    {
        if (__instance == null || owner is not Humanoid humanoid)
        {
            return;
        }

        if (!IsSuperBattleDroid(humanoid))
        {
            return;
        }

        if (UsesDualMuzzleAttack(humanoid))
        {
            var muzzle = GetNextMuzzle(humanoid);
            if (muzzle != null)
            {
                __instance.transform.position = muzzle.position;
            }
        }

        var monsterAi = humanoid.GetComponent<MonsterAI>();
        var target = monsterAi?.GetTargetCreature();
        if (target == null || IsDead(target))
        {
            return;
        }

        var direction = target.GetCenterPoint() - __instance.transform.position;
        if (direction.sqrMagnitude < 0.001f)
        {
            return;
        }

        // For example, an incoming speed of 30 stays 30 but points at the target; a speed below
        // 0.01 becomes 40.
        var speed = velocity.magnitude;
        if (speed < 0.01f)
        {
            speed = 40f;
        }

        velocity = direction.normalized * speed;
        __instance.m_gravity = 0f;
    }

    private static bool UsesDualMuzzleAttack(Humanoid humanoid)
    {
        var clean = StarwarsMobMarkers.CleanName(humanoid.GetCurrentWeapon()?.m_dropPrefab?.name);
        return string.Equals(clean, "SUPERBATLEDROIDATTACK1", System.StringComparison.OrdinalIgnoreCase);
    }

    private static Transform GetNextMuzzle(Humanoid humanoid)
    {
        var id = humanoid.GetInstanceID();
        // A missing entry reads as false, so the first shot uses the right muzzle and the next the
        // left. The stored flag is flipped before use.
        NextLeftMuzzleByDroid.TryGetValue(id, out var left);
        NextLeftMuzzleByDroid[id] = !left;

        // The muzzles are searched again when there is no entry or both cached transforms are
        // destroyed.
        if (!MuzzlesByDroid.TryGetValue(id, out var muzzles) || (muzzles.left == null && muzzles.right == null))
        {
            muzzles = (FindChildByName(humanoid.transform, "muzzle.l"), FindChildByName(humanoid.transform, "muzzle.r"));
            if (MuzzlesByDroid.Count > 512) MuzzlesByDroid.Clear();
            MuzzlesByDroid[id] = muzzles;
        }

        var preferred = left ? muzzles.left : muzzles.right;
        // If the preferred side is missing, the other side is used. With neither, null leaves the
        // projectile at its spawn point.
        return preferred != null ? preferred : (left ? muzzles.right : muzzles.left);
    }

    private static Transform FindChildByName(Transform root, string childName)
    {
        // The search includes inactive children and the root itself; the first case-insensitive
        // match wins.
        foreach (var transform in root.GetComponentsInChildren<Transform>(true))
        {
            if (string.Equals(transform.name, childName, System.StringComparison.OrdinalIgnoreCase))
            {
                return transform;
            }
        }

        return null;
    }

    private static bool IsSuperBattleDroid(Humanoid humanoid)
    {
        var name = StarwarsMobMarkers.CachedName(humanoid.gameObject);
        return name.StartsWith("STA_SUPERBATLEDROID", System.StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsDead(Character character)
    {
        return character.IsDead();
    }
}
