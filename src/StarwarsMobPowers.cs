/*
 * Holds the configuration for mob powers and attaches the power component. BindConfig registers
 * the toggles and multipliers. On MonsterAI.Awake, a postfix looks up the mob's AI profile, maps
 * it through KindOf to a power kind and tier, and adds a StarwarsMobPowerBrain initialized with
 * them. VorBridge resolves, once and by reflection, static methods of the Vikingsoldrepublic API
 * into delegates; Available stays false if that type or a required method is missing.
 */
using System;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StarwarsMobs
{
    /// <summary>Powers for the Star Wars mobs: Force/Sith/hunter/ion using
    /// Vikingsoldrepublic's mechanics. If Vikingsoldrepublic isn't installed, mobs
    /// just fight normally.</summary>
    internal static class StarwarsMobPowers
    {
        /// <summary>
        /// Master switch plus one toggle per power kind. KindEnabled reads these and reports every
        /// kind disabled while the master switch is off.
        /// </summary>
        internal static ConfigEntry<StarwarsMobsPlugin.Toggle> Enabled, JediPowers, SithPowers, TuskenIons, HunterNets;
        internal static ConfigEntry<float> CooldownMultiplier, DamageMultiplier;
        /// <summary>
        /// Bound like the others but not consulted by KindEnabled.
        /// </summary>
        internal static ConfigEntry<StarwarsMobsPlugin.Toggle> JawaIons;

        /// <summary>
        /// Until this runs every entry is null. On then reports false, and KindEnabled stops there
        /// without reading a per-kind toggle.
        /// </summary>
        internal static void BindConfig(StarwarsMobsPlugin plugin)
        {
            Enabled = plugin.BindConfig("3 - Mob Powers", "Enabled", StarwarsMobsPlugin.Toggle.On,
                "Star Wars mobs use powers (needs the Vikingsoldrepublic mod; without it they fight normally).", true);
            JediPowers = plugin.BindConfig("3 - Mob Powers", "JediForce", StarwarsMobsPlugin.Toggle.On, "Jedi mobs use Force push and pull.", true);
            SithPowers = plugin.BindConfig("3 - Mob Powers", "SithForce", StarwarsMobsPlugin.Toggle.On, "Sith mobs use Force lightning and push.", true);
            TuskenIons = plugin.BindConfig("3 - Mob Powers", "TuskenIonGrenadesAndMines", StarwarsMobsPlugin.Toggle.On,
                "Tusken throw ion grenades and place ion mines (they disable the player's jetpack and blasters; they don't affect creatures).", true);
            JawaIons = plugin.BindConfig("3 - Mob Powers", "JawaIonBlasters", StarwarsMobsPlugin.Toggle.On,
                "Jawa blaster shots are ion shots: they stun you for a moment (and with Vikingsoldrepublic also fry your blaster and jetpack for a moment).", true);
            HunterNets = plugin.BindConfig("3 - Mob Powers", "BountyHunterNets", StarwarsMobsPlugin.Toggle.On,
                "Bounty hunter mobs trap you with an energy net and drag you toward them.", true);
            CooldownMultiplier = plugin.BindConfig("3 - Mob Powers", "CooldownMultiplier", 1f, "Time between powers (2 = half as often).", true);
            DamageMultiplier = plugin.BindConfig("3 - Mob Powers", "DamageMultiplier", 1f, "Damage of the mob powers.", true);
            // Runs StarwarsMobTactics.RemoveOldConfig before CloneProfiles is bound. CloneProfiles
            // is stored on StarwarsMobAIProfiles, not in this class.
            StarwarsMobTactics.RemoveOldConfig(plugin);
            StarwarsMobAIProfiles.CloneProfiles = plugin.BindConfig("3 - Mob Powers", "CloneProfiles", "",
                "Clones of these mobs made with MonsterDB or other mods: 'CloneName=STA_ORIGINAL, …' (e.g. 'MySithBoss=STA_DARTHTYRANUS'). Clones whose name STARTS with the original's name (e.g. 'STA_JEDI_Boss') work automatically.", true);
        }

        /// <summary>
        /// False before BindConfig has run, and whenever Enabled is off.
        /// </summary>
        internal static bool On => Enabled != null && Enabled.Value == StarwarsMobsPlugin.Toggle.On;

        /// <summary>
        /// Maps a profile to a power kind and a tier from 1 to 3. For example, SithAssassin gives
        /// (Sith, 2) and CadBane gives (Hunter, 3). Unlisted profiles give (None, 0), which the
        /// Awake postfix treats as having no powers.
        /// </summary>
        internal static (Kind kind, int tier) KindOf(StarwarsMobAIProfile p)
        {
            return p switch
            {
                StarwarsMobAIProfile.JediPadawan => (Kind.Jedi, 1),
                StarwarsMobAIProfile.JediKnight => (Kind.Jedi, 2),
                StarwarsMobAIProfile.JediVeteran => (Kind.Jedi, 2),
                StarwarsMobAIProfile.JediMaster => (Kind.Jedi, 3),
                StarwarsMobAIProfile.YodaDuelist => (Kind.Jedi, 3),
                StarwarsMobAIProfile.SithAcolyte => (Kind.Sith, 1),
                StarwarsMobAIProfile.SithBrute => (Kind.Sith, 1),
                StarwarsMobAIProfile.SithAssassin => (Kind.Sith, 2),
                StarwarsMobAIProfile.SithLord => (Kind.Sith, 3),
                StarwarsMobAIProfile.SithJuggernaut => (Kind.Sith, 3),
                StarwarsMobAIProfile.TuskenMarksman => (Kind.Tusken, 1),
                StarwarsMobAIProfile.TuskenRaider => (Kind.Tusken, 1),
                StarwarsMobAIProfile.BountyHunter => (Kind.Hunter, 2),
                StarwarsMobAIProfile.CadBane => (Kind.Hunter, 3),
                StarwarsMobAIProfile.DurosHunter => (Kind.Hunter, 1),
                StarwarsMobAIProfile.WeequayHunter => (Kind.Hunter, 1),
                StarwarsMobAIProfile.RodianHunter => (Kind.Hunter, 1),
                _ => (Kind.None, 0)
            };
        }

        internal static bool KindEnabled(Kind k)
        {
            // Kinds without a toggle, None included, are always disabled.
            return On && k switch
            {
                Kind.Jedi => JediPowers.Value == StarwarsMobsPlugin.Toggle.On,
                Kind.Sith => SithPowers.Value == StarwarsMobsPlugin.Toggle.On,
                Kind.Tusken => TuskenIons.Value == StarwarsMobsPlugin.Toggle.On,
                Kind.Hunter => HunterNets.Value == StarwarsMobsPlugin.Toggle.On,
                _ => false
            };
        }

        [HarmonyPatch(typeof(MonsterAI), nameof(MonsterAI.Awake))]
        private static class MonsterAI_Awake_Powers
        {
            private static void Postfix(MonsterAI __instance)
            {
                try
                {
                    // Only the master switch is checked here, not KindEnabled, so a brain is
                    // attached even when that kind's own toggle is off.
                    if (!On || __instance == null) return;
                    if (!StarwarsMobAIProfiles.TryGetProfileOf(__instance.gameObject, out var profile)) return;
                    var (kind, tier) = KindOf(profile);
                    if (kind == Kind.None) return;
                    // The component check keeps a mob that already has a brain from getting a
                    // second one.
                    if (__instance.GetComponent<StarwarsMobPowerBrain>() == null)
                        __instance.gameObject.AddComponent<StarwarsMobPowerBrain>().Init(kind, tier);
                }
                catch (Exception ex)
                {
                    // A failure is logged as a warning rather than escaping from Awake.
                    StarwarsMobsPlugin.StarwarsMobsLogger.LogWarning("[MobPowers] " + ex.Message);
                }
            }
        }

        internal enum Kind { None, Jedi, Sith, Tusken, Hunter }
    }

    /// <summary>Reflection bridge to Vikingsoldrepublic. Read its API on first use;
    /// fails → the mobs fight normally.</summary>
    internal static class VorBridge
    {
        /// <summary>
        /// Ready binds these delegates to static API methods. Each parameter list must match its
        /// method exactly, or CreateDelegate throws.
        /// </summary>
        internal static Action<Humanoid, Character, bool, float, float, bool> Push;
        internal static Action<Humanoid, Character, float> Lightning;
        internal static Action<Humanoid, Character, bool, float> NetHold;
        internal static Action<Humanoid, Vector3> NetMiss;
        internal static Action<Humanoid, Character, float> NetPull;
        internal static Action<Humanoid, Vector3, float, float> IonGrenade;
        internal static Action<Vector3, float, float, float> IonMine;
        internal static Func<Player, string> GetPath;
        /// <summary>
        /// Optional: RegisterForceMob, IonStun and the clash check stay null when their methods are
        /// absent, and Available is unaffected.
        /// </summary>
        internal static Action<Character, bool, int> RegisterForceMob;
        private static Func<Character, bool> s_inClash;
        /// <summary>
        /// False when the clash method was not found or c is null.
        /// </summary>
        internal static bool InClash(Character c) => s_inClash != null && c != null && s_inClash(c);
        internal static Action<Character, float> IonStun;
        internal static bool Available { get; private set; }
        /// <summary>
        /// Set on the first Ready call so the lookup runs once. A failed attempt is never retried.
        /// </summary>
        private static bool s_tried;

        internal static bool Ready()
        {
            if (s_tried) return Available;
            s_tried = true;
            try
            {
                // AccessTools.TypeByName searches the loaded assemblies and gives null when the
                // other mod is not loaded.
                var t = HarmonyLib.AccessTools.TypeByName("Vikingsoldrepublic.VikingsoldrepublicApi");
                if (t == null)
                {
                    StarwarsMobsPlugin.StarwarsMobsLogger.LogInfo("[MobPowers] Vikingsoldrepublic no está: los mobs pelean sin poderes.");
                    // Available was never set true, so every later call also returns false.
                    return false;
                }
                // Each required delegate goes through Make, which throws when the method is
                // missing. The catch then leaves Available false, but delegates bound before the
                // failure stay assigned.
                Push = Make<Action<Humanoid, Character, bool, float, float, bool>>("ForcePush", t);
                Lightning = Make<Action<Humanoid, Character, float>>("LightningTick", t);
                NetHold = Make<Action<Humanoid, Character, bool, float>>("NetHold", t);
                NetMiss = Make<Action<Humanoid, Vector3>>("NetMiss", t);
                NetPull = Make<Action<Humanoid, Character, float>>("NetPull", t);
                IonGrenade = Make<Action<Humanoid, Vector3, float, float>>("ThrowIonGrenade", t);
                IonMine = Make<Action<Vector3, float, float, float>>("PlaceIonMine", t);
                GetPath = Make<Func<Player, string>>("GetPath", t);
                var registerMethod = t.GetMethod("RegisterForceMob");
                if (registerMethod != null) RegisterForceMob = (Action<Character, bool, int>)Delegate.CreateDelegate(typeof(Action<Character, bool, int>), registerMethod);
                var stunMethod = t.GetMethod("IonStun");
                if (stunMethod != null) IonStun = (Action<Character, float>)Delegate.CreateDelegate(typeof(Action<Character, float>), stunMethod);
                var clashMethod = t.GetMethod("IsInClash");
                if (clashMethod != null) s_inClash = (Func<Character, bool>)Delegate.CreateDelegate(typeof(Func<Character, bool>), clashMethod);
                // Reached only after every required delegate was bound.
                Available = true;
                StarwarsMobsPlugin.StarwarsMobsLogger.LogInfo("[MobPowers] Conectado con Vikingsoldrepublic: los mobs usan poderes.");
            }
            catch (Exception ex)
            {
                Available = false;
                StarwarsMobsPlugin.StarwarsMobsLogger.LogWarning("[MobPowers] No pude conectar con Vikingsoldrepublic (¿versión vieja?): " + ex.Message);
            }
            return Available;
        }

        /// <summary>
        /// Binds a public method of t, looked up by name, to delegate type T. A missing method
        /// throws MissingMethodException, and a signature mismatch throws from CreateDelegate.
        /// </summary>
        private static T Make<T>(string name, Type t) where T : Delegate
        {
            var m = t.GetMethod(name) ?? throw new MissingMethodException(t.Name, name);
            return (T)Delegate.CreateDelegate(typeof(T), m);
        }
    }
}
