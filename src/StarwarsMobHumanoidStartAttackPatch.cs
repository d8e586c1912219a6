/*
 * Harmony prefix and postfix on Humanoid.StartAttack for supported Star Wars mobs. When the mob is
 * free to act and its weapon has a secondary attack, the prefix picks between primary and
 * secondary. After an attack has actually started, the postfix clears the weapon's loaded state on
 * the mob and its ZDO and zeroes bow draw, so ranged mobs can fire again without a reload or draw.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using HarmonyLib;
using Random = UnityEngine.Random;

namespace StarwarsMobs;

[HarmonyPatch(typeof(Humanoid), "StartAttack")]
internal static class StarwarsMobHumanoidStartAttackPatch
{
    /// <summary>
    /// Caches the m_weaponLoaded lookup per runtime Humanoid type, including null when the type
    /// lacks that field, so reflection runs once per type.
    /// </summary>
    private static readonly Dictionary<Type, FieldInfo> WeaponLoadedFields = new();

    private static void Prefix(Humanoid __instance, ref bool secondaryAttack)
    {
        if (__instance == null)
        {
            return;
        }

        if (!StarwarsMobMarkers.IsSupportedMob(__instance.gameObject))
        {
            return;
        }

        if (IsBusy(__instance))
        {
            return;
        }

        var weapon = __instance.GetCurrentWeapon();
        if (weapon == null || weapon.m_shared == null)
        {
            return;
        }

        var hasPrimary = weapon.HavePrimaryAttack();
        var hasSecondary = weapon.HaveSecondaryAttack();
        if (!hasSecondary)
        {
            return;
        }

        // With both attacks, a Random.value above 0.5 picks the secondary, about half the time.
        // With no primary attack, the secondary is always chosen, and spear weapons always keep
        // the primary.
        var useSecondary = !hasPrimary || Random.value > 0.5f;
        if (weapon.m_shared.m_skillType == Skills.SkillType.Spears)
        {
            useSecondary = false;
        }

        // The flag is only ever set to true here, so a caller's own request for the secondary
        // attack is never cleared.
        if (useSecondary)
        {
            secondaryAttack = true;
        }
    }

    private static void Postfix(Humanoid __instance, bool __result)
    {
        if (!__result || __instance == null)
        {
            return;
        }

        if (!StarwarsMobMarkers.IsSupportedMob(__instance.gameObject))
        {
            return;
        }

        var weapon = __instance.GetCurrentWeapon();
        if (weapon?.m_shared == null)
        {
            return;
        }

        ResetReloadStateForMobWeapon(__instance, weapon);
        ResetBowDrawForMobWeapon(weapon);
    }

    private static bool IsBusy(Humanoid humanoid)
    {
        // A running attack counts as busy only when no chain is queued. Dodging, staggering,
        // knockback, a minor action or blocked movement also count as busy.
        return (humanoid.InAttack() && !humanoid.HaveQueuedChain()) ||
               humanoid.InDodge() ||
               !humanoid.CanMove() ||
               humanoid.IsKnockedBack() ||
               humanoid.IsStaggering() ||
               humanoid.InMinorAction();
    }

    private static void ResetReloadStateForMobWeapon(Humanoid humanoid, ItemDrop.ItemData weapon)
    {
        try
        {
            var attack = weapon.m_shared.m_attack;
            // Crossbows keep the game's own reload cycle; only other reload weapons are reset.
            if (attack == null || !attack.m_requiresReload || weapon.m_shared.m_skillType == Skills.SkillType.Crossbows)
            {
                return;
            }

            var nview = humanoid.m_nview;
            if (nview != null && nview.IsValid())
            {
                // Clears the loaded flag in the mob's networked ZDO as well as the local field
                // below.
                nview.GetZDO()?.Set(ZDOVars.s_weaponLoaded, false);
            }

            var type = humanoid.GetType();
            if (!WeaponLoadedFields.TryGetValue(type, out var field))
            {
                field = AccessTools.Field(type, "m_weaponLoaded");
                WeaponLoadedFields[type] = field;
            }

            field?.SetValue(humanoid, null);
        }
        catch (Exception ex)
        {
            StarwarsMobsPlugin.StarwarsMobsLogger.LogDebug($"Starwars mob reload reset skipped: {ex.Message}");
        }
    }

    private static void ResetBowDrawForMobWeapon(ItemDrop.ItemData weapon)
    {
        try
        {
            var attack = weapon.m_shared.m_attack;
            if (attack != null && attack.m_bowDraw)
            {
                attack.m_attackDrawPercentage = 0f;
            }
        }
        catch (Exception ex)
        {
            StarwarsMobsPlugin.StarwarsMobsLogger.LogDebug($"Starwars mob bow draw reset skipped: {ex.Message}");
        }
    }

    private static bool CallBool(object instance, string methodName, bool fallback = false)
    {
        try
        {
            var method = AccessTools.Method(instance.GetType(), methodName, Type.EmptyTypes);
            if (method == null || method.ReturnType != typeof(bool))
            {
                return fallback;
            }

            return (bool)method.Invoke(instance, null);
        }
        catch
        {
            return fallback;
        }
    }
}
