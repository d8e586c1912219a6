/*
 * Harmony prefix that runs as an attack starts. Every attacker is first passed to
 * ReactToPlayerAttack. After that, only supported Star Wars mobs are changed: super battle droids
 * with their dual cannon fire two projectiles per attack, and bow-draw attacks start fully drawn.
 */
using System;
using HarmonyLib;

namespace StarwarsMobs;

[HarmonyPatch(typeof(Attack), "Start")]
internal static class StarwarsMobAttackStartPatch
{
    private static void Prefix(Attack __instance, Character character, ref float attackDrawPercentage)
    {
        if (__instance == null || character == null)
        {
            return;
        }

        StarwarsMobAIProfiles.ReactToPlayerAttack(character, __instance);

        if (character is not Humanoid humanoid)
        {
            return;
        }

        if (!StarwarsMobMarkers.IsSupportedMob(humanoid.gameObject))
        {
            return;
        }

        if (IsSuperBattleDroidDualCannon(humanoid))
        {
            // Two bursts with no interval, so both shots leave together; the projectile patch
            // places them on alternating muzzles.
            __instance.m_projectileBursts = 2;
            __instance.m_burstInterval = 0f;
        }

        if (!__instance.m_bowDraw)
        {
            return;
        }

        // The draw percentage handed to Start is forced to full power.
        attackDrawPercentage = 1f;
        try
        {
            __instance.m_attackDrawPercentage = 0f;
        }
        catch (Exception ex)
        {
            StarwarsMobsPlugin.StarwarsMobsLogger.LogDebug($"Starwars mob bow draw force skipped: {ex.Message}");
        }
    }

    private static bool IsSuperBattleDroidDualCannon(Humanoid humanoid)
    {
        var prefabName = StarwarsMobMarkers.CachedName(humanoid.gameObject);
        if (!prefabName.StartsWith("STA_SUPERBATLEDROID", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        var clean = StarwarsMobMarkers.CleanName(humanoid.GetCurrentWeapon()?.m_dropPrefab?.name);
        return string.Equals(clean, "SUPERBATLEDROIDATTACK1", StringComparison.OrdinalIgnoreCase);
    }
}
