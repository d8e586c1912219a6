/*
 * Postfix on Attack.HaveAmmo: a supported Star Wars mob that the game says lacks ammo is reported
 * as having it, so its ranged attacks proceed.
 */
using HarmonyLib;

namespace StarwarsMobs;

[HarmonyPatch(typeof(Attack), "HaveAmmo")]
internal static class StarwarsMobAttackHaveAmmoPatch
{
    private static void Postfix(Humanoid character, ref bool __result)
    {
        if (__result || character == null)
        {
            return;
        }

        if (!StarwarsMobMarkers.IsSupportedMob(character.gameObject))
        {
            return;
        }

        __result = true;
    }
}
