using System.Collections.Generic;
using HarmonyLib;
using UnityEngine;

namespace StarwarsMobs
{
    // Ranged hits on players from Jawa scavengers get a guaranteed stagger plus an ion stun,
    // at most once every 2.5 s per player.
    [HarmonyPatch(typeof(Character), nameof(Character.Damage))]
    internal static class JawaIonShotPatch
    {
        /// <summary>
        /// Keyed by the player's Unity instance ID, holding the time the next stun is allowed.
        /// </summary>
        private static readonly Dictionary<int, float> s_nextStunTime = new Dictionary<int, float>();
        private static void Prefix(Character __instance, HitData hit)
        {
            // Melee hits and missing hit data are left untouched.
            if (hit == null || !hit.m_ranged || __instance == null) return;
            // On players only.
            if (!(__instance is Player)) return;

            if (!(StarwarsMobPowers.On && StarwarsMobPowers.JawaIons != null
                  && StarwarsMobPowers.JawaIons.Value == StarwarsMobsPlugin.Toggle.On)) return;
            Character shooter = hit.GetAttacker();
            // Hits from players, or with no resolvable attacker, never trigger the stun.
            if (shooter == null || shooter is Player) return;
            if (!StarwarsMobAIProfiles.TryGetProfileOf(shooter.gameObject, out StarwarsMobAIProfile prof)) return;
            if (prof != StarwarsMobAIProfile.JawaScavenger) return;

            int id = __instance.GetInstanceID();
            // The entry is refreshed before the stun, so a second hit inside 2.5 s is skipped.
            if (s_nextStunTime.TryGetValue(id, out float next) && Time.time < next) return; // once per 2.5 s
            // Keep the dictionary from growing over a long session; the clear comes before this
            // player's entry, so it keeps its cooldown.
            if (s_nextStunTime.Count >= 64) s_nextStunTime.Clear();
            s_nextStunTime[id] = Time.time + 2.5f;
            // Raises the stagger multiplier to at least 100, which makes the stagger all but
            // certain; it never lowers an existing larger value.
            hit.m_staggerMultiplier = Mathf.Max(hit.m_staggerMultiplier, 100f);

            // VOR's ion stun on top of the stagger.
            if (VorBridge.Ready())
                VorBridge.IonStun?.Invoke(__instance, 1.5f);
        }
    }
}
