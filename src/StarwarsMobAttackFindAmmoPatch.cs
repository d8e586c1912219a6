/*
 * Harmony postfix on Attack.FindAmmo that lets supported Star Wars mobs fire ranged weapons
 * without carrying ammo. When the game finds nothing, it maps the weapon's ammo type to a vanilla
 * ammo prefab, adds ten of it to the mob's inventory and returns that stack as the found ammo.
 */
using HarmonyLib;

namespace StarwarsMobs;

[HarmonyPatch(typeof(Attack), "FindAmmo")]
internal static class StarwarsMobAttackFindAmmoPatch
{
    private static void Postfix(Humanoid character, ItemDrop.ItemData weapon, ref ItemDrop.ItemData __result)
    {
        // Ammo the game already found is kept; injection only fills a miss.
        if (__result != null)
        {
            return;
        }

        if (character == null || weapon?.m_shared == null)
        {
            return;
        }

        if (!StarwarsMobMarkers.IsSupportedMob(character.gameObject))
        {
            return;
        }

        if (string.IsNullOrWhiteSpace(weapon.m_shared.m_ammoType))
        {
            return;
        }

        var inventory = character.m_inventory;
        if (inventory == null)
        {
            return;
        }

        var ammoPrefab = ResolveAmmoPrefabName(weapon.m_shared.m_ammoType);
        if (string.IsNullOrWhiteSpace(ammoPrefab))
        {
            return;
        }

        try
        {
            // Adds a stack of 10 at quality 1 with variant 0. Any exception from the add is logged
            // at debug level and leaves the result null.
            var ammoItem = inventory.AddItem(ammoPrefab, 10, 1, 0, 0L, "", false, false);
            if (ammoItem != null)
            {
                __result = ammoItem;
            }
        }
        catch (System.Exception ex)
        {
            StarwarsMobsPlugin.StarwarsMobsLogger.LogDebug($"Starwars mob ammo injection skipped: {ex.Message}");
        }
    }

    private static string ResolveAmmoPrefabName(string ammoType)
    {
        switch (ammoType)
        {
            case "$ammo_arrows":
                return "ArrowWood";
            case "$ammo_bolts":
                return "BoltBone";
        }

        // Fallback for other ammo tokens. For example, '$ammo_crossbowbolts' lowercases to text
        // containing 'bolt' and gets BoltBone. A token matching neither word returns empty, and
        // the postfix gives up.
        var lower = ammoType.ToLowerInvariant();
        if (lower.Contains("arrow"))
        {
            return "ArrowWood";
        }

        if (lower.Contains("bolt"))
        {
            return "BoltBone";
        }

        return string.Empty;
    }
}
