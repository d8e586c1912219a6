/*
 * Assigns combat profiles to mob prefabs by name and uses them in three places: damage
 * resistances, per-frame behavior, and outgoing damage scaling. A name is resolved from
 * ProfilesByPrefabName first, then from the CloneProfiles config and a longest-prefix fallback,
 * with the results cached per config value. UpdateCombatBehavior snapshots each MonsterAI's base
 * stats into a BehaviorState held in a weak table. It then applies low-health frenzy and
 * boss-phase boosts or restores that snapshot, and lets an active dodge or fear take the frame
 * before handing the rest to StarwarsMobTactics.Run. ReactToPlayerAttack only plans dodges in that
 * same state, and the per-frame update later carries them out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace StarwarsMobs
{
    /// <summary>
    /// All members are static; the only per-mob data lives in BehaviorStates, keyed by the
    /// MonsterAI instance.
    /// </summary>
    internal static class StarwarsMobAIProfiles
    {
        /// <summary>
        /// Bit flags combined with | by the BehaviorSettings builders and tested with Has. Each
        /// value is a distinct power of two, so any mix fits in one field.
        /// </summary>
        [Flags]
        private enum CombatBehavior
        {
            None = 0,
            KiteWhenCrowded = 1 << 0,
            LowHealthFrenzy = 1 << 1,
            LowHealthFear = 1 << 2,
            DuelistFootwork = 1 << 3,
            BossPhase = 1 << 4,
            ReactiveDodge = 1 << 5
        }

        /// <summary>
        /// Immutable tuning record for one profile. Factories start from one behavior, and the
        /// With* methods return new copies with one more flag and its parameters. A chain like
        /// Duelist().WithDodge(...).WithBossPhase() therefore never mutates an earlier value. Every
        /// factory sets the same boss defaults (threshold 0.5, speed 1.15, chase 105, alert 48),
        /// which matter only once the BossPhase flag is added.
        /// </summary>
        private readonly struct BehaviorSettings
        {
            /// <summary>
            /// The fear, frenzy, boss and dodge parameters are consulted only after the matching
            /// flag has been confirmed with Has.
            /// </summary>
            public readonly CombatBehavior Behaviors;
            public readonly float KiteStartDistance;
            public readonly float KiteStepDistance;
            public readonly float KiteCooldown;
            /// <summary>
            /// Health fraction from 0 to 1, as returned by GetHealthPercentage, compared with
            /// &lt;=; 0.38 means fear at 38% health or less.
            /// </summary>
            public readonly float FearHealthThreshold;
            public readonly float FrenzyHealthThreshold;
            /// <summary>
            /// Multiplier on the base run and walk speeds while frenzy applies. When boss phase is
            /// also active, the larger of this and BossSpeedMultiplier wins.
            /// </summary>
            public readonly float FrenzySpeedMultiplier;
            public readonly float DuelMinDistance;
            public readonly float DuelMaxDistance;
            public readonly float DuelStepDuration;
            public readonly float DuelStepCooldown;
            /// <summary>
            /// Health fraction at or below which the boss phase starts; every factory sets 0.5 and
            /// With never changes it.
            /// </summary>
            public readonly float BossPhaseHealthThreshold;
            public readonly float BossSpeedMultiplier;
            public readonly float BossChaseDistance;
            public readonly float BossAlertRange;
            /// <summary>
            /// Probability of dodging one qualifying player attack. A UnityEngine.Random.value roll
            /// above it skips the dodge, so 0.55 dodges about 55% of the swings that pass the other
            /// checks.
            /// </summary>
            public readonly float DodgeChance;
            public readonly float DodgeCooldown;
            /// <summary>
            /// Maximum distance from the attacker, compared as squared lengths in
            /// ReactToPlayerAttack (5 becomes 25); height difference counts.
            /// </summary>
            public readonly float DodgeRange;
            /// <summary>
            /// How far from the mob's current position the dodge point is placed.
            /// </summary>
            public readonly float DodgeStepDistance;
            /// <summary>
            /// Seconds the dodge movement lasts once planned; WithDodge always sets it to 0.28.
            /// </summary>
            public readonly float DodgeDuration;

            /// <summary>
            /// Private, so instances come only from the named factories and With; the arguments are
            /// positional in field order.
            /// </summary>
            private BehaviorSettings(
                CombatBehavior behaviors,
                float kiteStartDistance,
                float kiteStepDistance,
                float kiteCooldown,
                float fearHealthThreshold,
                float frenzyHealthThreshold,
                float frenzySpeedMultiplier,
                float duelMinDistance,
                float duelMaxDistance,
                float duelStepDuration,
                float duelStepCooldown,
                float bossPhaseHealthThreshold,
                float bossSpeedMultiplier,
                float bossChaseDistance,
                float bossAlertRange,
                float dodgeChance,
                float dodgeCooldown,
                float dodgeRange,
                float dodgeStepDistance,
                float dodgeDuration)
            {
                Behaviors = behaviors;
                KiteStartDistance = kiteStartDistance;
                KiteStepDistance = kiteStepDistance;
                KiteCooldown = kiteCooldown;
                FearHealthThreshold = fearHealthThreshold;
                FrenzyHealthThreshold = frenzyHealthThreshold;
                FrenzySpeedMultiplier = frenzySpeedMultiplier;
                DuelMinDistance = duelMinDistance;
                DuelMaxDistance = duelMaxDistance;
                DuelStepDuration = duelStepDuration;
                DuelStepCooldown = duelStepCooldown;
                BossPhaseHealthThreshold = bossPhaseHealthThreshold;
                BossSpeedMultiplier = bossSpeedMultiplier;
                BossChaseDistance = bossChaseDistance;
                BossAlertRange = bossAlertRange;
                DodgeChance = dodgeChance;
                DodgeCooldown = dodgeCooldown;
                DodgeRange = dodgeRange;
                DodgeStepDistance = dodgeStepDistance;
                DodgeDuration = dodgeDuration;
            }

            /// <summary>
            /// Kiting profile that stores the two distances with a fixed 1.2 s cooldown. Zero
            /// thresholds and a speed multiplier of 1 keep the unrelated groups neutral.
            /// </summary>
            public static BehaviorSettings Kiter(float startDistance, float stepDistance)
            {
                return new BehaviorSettings(
                    CombatBehavior.KiteWhenCrowded,
                    startDistance,
                    stepDistance,
                    kiteCooldown: 1.2f,
                    fearHealthThreshold: 0f,
                    frenzyHealthThreshold: 0f,
                    frenzySpeedMultiplier: 1f,
                    duelMinDistance: 0f,
                    duelMaxDistance: 0f,
                    duelStepDuration: 0f,
                    duelStepCooldown: 0f,
                    bossPhaseHealthThreshold: 0.5f,
                    bossSpeedMultiplier: 1.15f,
                    bossChaseDistance: 105f,
                    bossAlertRange: 48f,
                    dodgeChance: 0f,
                    dodgeCooldown: 0f,
                    dodgeRange: 0f,
                    dodgeStepDistance: 0f,
                    dodgeDuration: 0f);
            }

            /// <summary>
            /// Fear-only profile; healthThreshold becomes FearHealthThreshold.
            /// </summary>
            public static BehaviorSettings Fearful(float healthThreshold)
            {
                return new BehaviorSettings(
                    CombatBehavior.LowHealthFear,
                    kiteStartDistance: 0f,
                    kiteStepDistance: 0f,
                    kiteCooldown: 0f,
                    fearHealthThreshold: healthThreshold,
                    frenzyHealthThreshold: 0f,
                    frenzySpeedMultiplier: 1f,
                    duelMinDistance: 0f,
                    duelMaxDistance: 0f,
                    duelStepDuration: 0f,
                    duelStepCooldown: 0f,
                    bossPhaseHealthThreshold: 0.5f,
                    bossSpeedMultiplier: 1.15f,
                    bossChaseDistance: 105f,
                    bossAlertRange: 48f,
                    dodgeChance: 0f,
                    dodgeCooldown: 0f,
                    dodgeRange: 0f,
                    dodgeStepDistance: 0f,
                    dodgeDuration: 0f);
            }

            /// <summary>
            /// Builds on Kiter and adds LowHealthFear through With, so the kite distances and
            /// cooldown carry over unchanged. For example, FearfulKiter(7, 15, 0.38) keeps a kite
            /// step of 15 and flees at 38% health or below.
            /// </summary>
            public static BehaviorSettings FearfulKiter(float startDistance, float stepDistance, float healthThreshold)
            {
                BehaviorSettings behavior = Kiter(startDistance, stepDistance);

                return behavior.With(
                    behaviors: behavior.Behaviors | CombatBehavior.LowHealthFear,
                    fearHealthThreshold: healthThreshold);
            }

            /// <summary>
            /// Frenzy from healthThreshold down, with a fixed 1.18 speed multiplier. With never
            /// changes FrenzySpeedMultiplier, so profiles that add frenzy through WithFrenzy keep
            /// their starting factory's value, which is 1 for Duelist. Frenzy alone then leaves
            /// their speed at base while still shortening the attack interval.
            /// </summary>
            public static BehaviorSettings Frenzied(float healthThreshold)
            {
                return new BehaviorSettings(
                    CombatBehavior.LowHealthFrenzy,
                    kiteStartDistance: 0f,
                    kiteStepDistance: 0f,
                    kiteCooldown: 0f,
                    fearHealthThreshold: 0f,
                    frenzyHealthThreshold: healthThreshold,
                    frenzySpeedMultiplier: 1.18f,
                    duelMinDistance: 0f,
                    duelMaxDistance: 0f,
                    duelStepDuration: 0f,
                    duelStepCooldown: 0f,
                    bossPhaseHealthThreshold: 0.5f,
                    bossSpeedMultiplier: 1.15f,
                    bossChaseDistance: 105f,
                    bossAlertRange: 48f,
                    dodgeChance: 0f,
                    dodgeCooldown: 0f,
                    dodgeRange: 0f,
                    dodgeStepDistance: 0f,
                    dodgeDuration: 0f);
            }

            /// <summary>
            /// Fixed footwork values with no caller parameters: distance band 2.2 to 7.2, step
            /// duration 0.22, step cooldown 2.6.
            /// </summary>
            public static BehaviorSettings Duelist()
            {
                return new BehaviorSettings(
                    CombatBehavior.DuelistFootwork,
                    kiteStartDistance: 0f,
                    kiteStepDistance: 0f,
                    kiteCooldown: 0f,
                    fearHealthThreshold: 0f,
                    frenzyHealthThreshold: 0f,
                    frenzySpeedMultiplier: 1f,
                    duelMinDistance: 2.2f,
                    duelMaxDistance: 7.2f,
                    duelStepDuration: 0.22f,
                    duelStepCooldown: 2.6f,
                    bossPhaseHealthThreshold: 0.5f,
                    bossSpeedMultiplier: 1.15f,
                    bossChaseDistance: 105f,
                    bossAlertRange: 48f,
                    dodgeChance: 0f,
                    dodgeCooldown: 0f,
                    dodgeRange: 0f,
                    dodgeStepDistance: 0f,
                    dodgeDuration: 0f);
            }

            public bool Has(CombatBehavior behavior)
            {
                // True only when every bit of behavior is set, so a combined mask requires all of
                // its flags; passing None returns true.
                return (Behaviors & behavior) == behavior;
            }

            /// <summary>
            /// Adds frenzy on top of the current settings, replacing any earlier frenzy threshold.
            /// </summary>
            public BehaviorSettings WithFrenzy(float healthThreshold)
            {
                return With(
                    behaviors: Behaviors | CombatBehavior.LowHealthFrenzy,
                    frenzyHealthThreshold: healthThreshold);
            }

            /// <summary>
            /// Sets only the flag; the boss threshold and multipliers already came from the
            /// factory.
            /// </summary>
            public BehaviorSettings WithBossPhase()
            {
                return With(behaviors: Behaviors | CombatBehavior.BossPhase);
            }

            /// <summary>
            /// Adds reactive dodging with the given chance, cooldown in seconds, trigger range and
            /// step length; the movement duration is fixed at 0.28 s.
            /// </summary>
            public BehaviorSettings WithDodge(float chance, float cooldown, float range, float stepDistance)
            {
                return With(
                    behaviors: Behaviors | CombatBehavior.ReactiveDodge,
                    dodgeChance: chance,
                    dodgeCooldown: cooldown,
                    dodgeRange: range,
                    dodgeStepDistance: stepDistance,
                    dodgeDuration: 0.28f);
            }

            /// <summary>
            /// Copy helper: each null argument keeps the current value. Fields without a parameter
            /// (kite, duel, boss and both speed multipliers) are always copied unchanged.
            /// </summary>
            private BehaviorSettings With(
                CombatBehavior? behaviors = null,
                float? fearHealthThreshold = null,
                float? frenzyHealthThreshold = null,
                float? dodgeChance = null,
                float? dodgeCooldown = null,
                float? dodgeRange = null,
                float? dodgeStepDistance = null,
                float? dodgeDuration = null)
            {
                return new BehaviorSettings(
                    behaviors ?? Behaviors,
                    KiteStartDistance,
                    KiteStepDistance,
                    KiteCooldown,
                    fearHealthThreshold ?? FearHealthThreshold,
                    frenzyHealthThreshold ?? FrenzyHealthThreshold,
                    FrenzySpeedMultiplier,
                    DuelMinDistance,
                    DuelMaxDistance,
                    DuelStepDuration,
                    DuelStepCooldown,
                    BossPhaseHealthThreshold,
                    BossSpeedMultiplier,
                    BossChaseDistance,
                    BossAlertRange,
                    dodgeChance ?? DodgeChance,
                    dodgeCooldown ?? DodgeCooldown,
                    dodgeRange ?? DodgeRange,
                    dodgeStepDistance ?? DodgeStepDistance,
                    dodgeDuration ?? DodgeDuration);
            }
        }

        /// <summary>
        /// Mutable per-MonsterAI record. RememberBaseState takes the Base* snapshot of the mob's
        /// own stats once, so boss, frenzy and fear changes can be undone exactly. The timing
        /// fields hold Time.time deadlines for cooldowns and moves in progress.
        /// </summary>
        private sealed class BehaviorState
        {
            /// <summary>
            /// False until the snapshot is taken. The Restore methods do nothing while it is false,
            /// so they never write default zeros into a mob.
            /// </summary>
            public bool HasBaseState;
            public float BaseRunSpeed;
            public float BaseWalkSpeed;
            public float BaseMinAttackInterval;
            public float BaseMaxChaseDistance;
            public float BaseAlertRange;
            public bool BaseEnableHuntPlayer;
            public bool BaseFleeIfNotAlerted;
            public float BaseFleeIfLowHealth;
            public float BaseFleeRange;
            public float BaseFleeInterval;
            public float NextKiteTime;
            public float NextDuelistMoveTime;
            public float DuelistMoveUntil;
            public float DuelistDirection = 1f;
            public Vector3 DuelistMoveDirection;
            /// <summary>
            /// Time.time before which ReactToPlayerAttack will not plan another dodge for this mob.
            /// </summary>
            public float NextDodgeTime;
            /// <summary>
            /// Time.time until which ApplyReactiveDodgeMotion keeps steering toward DodgePoint; the
            /// initial 0 means no dodge is running.
            /// </summary>
            public float DodgeMoveUntil;
            public Vector3 DodgePoint;
            public Vector3 DodgeLookAt;
            /// <summary>
            /// Separate state passed to StarwarsMobTactics.Run on every call for this mob; it is
            /// created with the record and never replaced.
            /// </summary>
            public readonly StarwarsMobTactics.State Tactics = new StarwarsMobTactics.State();
        }

        /// <summary>
        /// Maps exact prefab names to profiles, ignoring case, so STA_Wookiee and STA_WOOKIEE hit
        /// the same entry. Several names share one profile, and names not found here fall through
        /// to TryResolveClone.
        /// </summary>
        private static readonly Dictionary<string, StarwarsMobAIProfile> ProfilesByPrefabName =
            new Dictionary<string, StarwarsMobAIProfile>(StringComparer.OrdinalIgnoreCase)
            {
                ["STA_Wookiee"] = StarwarsMobAIProfile.WookieeGuardian,
                ["STA_Wookiee1"] = StarwarsMobAIProfile.WookieeGuardian,
                ["STA_Wookiee2"] = StarwarsMobAIProfile.WookieeGuardian,
                ["STA_Wookiee3"] = StarwarsMobAIProfile.WookieeGuardian,

                ["STA_DUROSFEMALE"] = StarwarsMobAIProfile.RefugeeSkirmisher,
                ["STA_DUROSMALE"] = StarwarsMobAIProfile.RefugeeSkirmisher,
                ["STA_TWILEKFEMALE"] = StarwarsMobAIProfile.ForestSkirmisher,
                ["STA_TWILEKMALE"] = StarwarsMobAIProfile.ForestSkirmisher,
                ["STA_RODIAN"] = StarwarsMobAIProfile.RodianHunter,
                ["STA_DROIDBATLE"] = StarwarsMobAIProfile.BattleDroid,
                ["STA_DROIDBATLE1"] = StarwarsMobAIProfile.YellowBattleDroid,
                ["STA_SUPERBATLEDROID"] = StarwarsMobAIProfile.SuperBattleDroid,
                ["STA_SUPERBATLEDROID1"] = StarwarsMobAIProfile.WhiteSuperBattleDroid,
                ["STA_WEEQUAYHUNTER"] = StarwarsMobAIProfile.WeequayHunter,
                ["STA_EMBO"] = StarwarsMobAIProfile.BountyHunter,
                ["STA_DUROSHUNTER"] = StarwarsMobAIProfile.DurosHunter,
                ["STA_IMPERIALGUNNER"] = StarwarsMobAIProfile.ImperialGunner,
                ["STA_CADBANE"] = StarwarsMobAIProfile.CadBane,
                ["STA_HONDO"] = StarwarsMobAIProfile.Hondo,

                ["STA_TROOPERSNOW"] = StarwarsMobAIProfile.SnowTrooper,
                ["STA_REBELTROOPER"] = StarwarsMobAIProfile.RebelTrooper,
                ["STA_REBELTROOPERV2"] = StarwarsMobAIProfile.RebelTrooperV2,
                ["STA_CARADUNE"] = StarwarsMobAIProfile.CaraDune,

                ["STA_TUSKEN"] = StarwarsMobAIProfile.TuskenMarksman,
                ["STA_TUSKENMELEE"] = StarwarsMobAIProfile.TuskenRaider,
                ["STA_JAWA"] = StarwarsMobAIProfile.JawaScavenger,

                ["STA_GAMORREAN"] = StarwarsMobAIProfile.GamorreanBruiser,
                ["STA_GAMORREANCAPITAN"] = StarwarsMobAIProfile.GamorreanCaptain,
                ["STA_NEUMONIANO"] = StarwarsMobAIProfile.NeimoidianOfficer,
                ["STA_YODAJEDI"] = StarwarsMobAIProfile.YodaDuelist,

                ["STA_EWOOK"] = StarwarsMobAIProfile.EwokTrickster,
                ["STA_EWOOKCHIEF"] = StarwarsMobAIProfile.EwokChief,
                ["STA_EWOOKSCOUT"] = StarwarsMobAIProfile.EwokScout,
                ["STA_EWOOKWARRIOR"] = StarwarsMobAIProfile.EwokWarrior,
                ["STA_NEIMOIDIANVICEROY"] = StarwarsMobAIProfile.NeimoidianOfficer,
                ["STA_WAMPA"] = StarwarsMobAIProfile.WampaPredator,
                ["STA_ADMIRALACKBAR"] = StarwarsMobAIProfile.RebelCommander,
                ["STA_CONCUBINEFEM"] = StarwarsMobAIProfile.BlackForestAmbusher,
                ["STA_CONCUBINEFEMB"] = StarwarsMobAIProfile.BlackForestAmbusher,

                ["STA_MACEWINDU"] = StarwarsMobAIProfile.JediMaster,
                ["STA_MASTERKIADIMUNDI"] = StarwarsMobAIProfile.JediMaster,
                ["STA_MASTERKITFISTO"] = StarwarsMobAIProfile.JediMaster,
                ["STA_MASTERPLOKON"] = StarwarsMobAIProfile.JediMaster,
                ["STA_MASTERQUIGONJINN"] = StarwarsMobAIProfile.JediMaster,
                ["STA_DARTHTYRANUS"] = StarwarsMobAIProfile.SithLord,
                ["STA_AsajjVentress"] = StarwarsMobAIProfile.SithAssassin,
                ["STA_DARTHSION"] = StarwarsMobAIProfile.SithJuggernaut,
                ["STA_JEDI"] = StarwarsMobAIProfile.JediKnight,
                ["STA_JEDI1"] = StarwarsMobAIProfile.JediVeteran,
                ["STA_JEDI2"] = StarwarsMobAIProfile.JediKnight,
                ["STA_JEDI3"] = StarwarsMobAIProfile.JediVeteran,
                ["STA_JEDIPADAWAN"] = StarwarsMobAIProfile.JediPadawan,
                ["STA_JEDIPADAWAN1"] = StarwarsMobAIProfile.JediPadawan,
                ["STA_SITHACOLITYO"] = StarwarsMobAIProfile.SithAcolyte,
                ["STA_SITHACOLITYOBRUTE"] = StarwarsMobAIProfile.SithBrute
            };

        /// <summary>
        /// Settings for profiles that get the extended per-frame logic. Profiles mapped by name but
        /// absent here, such as WookieeGuardian, WampaPredator and SithJuggernaut, skip fear,
        /// frenzy, boss and dodge handling. They go straight to StarwarsMobTactics.Run and get an
        /// outgoing damage multiplier of 1.
        /// </summary>
        private static readonly Dictionary<StarwarsMobAIProfile, BehaviorSettings> BehaviorByProfile =
            new Dictionary<StarwarsMobAIProfile, BehaviorSettings>
            {
                [StarwarsMobAIProfile.RefugeeSkirmisher] = BehaviorSettings.FearfulKiter(7.0f, 15f, 0.38f),
                [StarwarsMobAIProfile.ForestSkirmisher] = BehaviorSettings.FearfulKiter(6.5f, 14f, 0.32f),
                [StarwarsMobAIProfile.RodianHunter] = BehaviorSettings.Kiter(8.0f, 18f),
                [StarwarsMobAIProfile.BattleDroid] = BehaviorSettings.Kiter(7.2f, 17f),
                [StarwarsMobAIProfile.YellowBattleDroid] = BehaviorSettings.Kiter(7.8f, 18f).WithDodge(0.12f, 2.4f, 4.0f, 3.0f),
                [StarwarsMobAIProfile.BountyHunter] = BehaviorSettings.Kiter(8.5f, 19f).WithDodge(0.18f, 2.2f, 4.5f, 3.2f),
                [StarwarsMobAIProfile.SuperBattleDroid] = BehaviorSettings.Kiter(9.0f, 22f).WithDodge(0.45f, 1.4f, 5.0f, 4.0f).WithBossPhase(),

                [StarwarsMobAIProfile.DurosHunter] = BehaviorSettings.Kiter(7.5f, 17f),
                [StarwarsMobAIProfile.ImperialGunner] = BehaviorSettings.Kiter(8.5f, 21f),
                [StarwarsMobAIProfile.WhiteSuperBattleDroid] = BehaviorSettings.Kiter(9.5f, 24f).WithDodge(0.55f, 1.2f, 5.5f, 4.5f).WithBossPhase(),
                [StarwarsMobAIProfile.WeequayHunter] = BehaviorSettings.Kiter(8.5f, 20f).WithDodge(0.25f, 1.8f, 4.6f, 3.6f),
                [StarwarsMobAIProfile.SnowTrooper] = BehaviorSettings.Kiter(9.0f, 22f),
                [StarwarsMobAIProfile.RebelTrooper] = BehaviorSettings.Kiter(8.0f, 20f),
                [StarwarsMobAIProfile.RebelTrooperV2] = BehaviorSettings.Kiter(8.5f, 21f).WithDodge(0.16f, 2f, 4.5f, 3.5f),
                [StarwarsMobAIProfile.RebelCommander] = BehaviorSettings.Kiter(8.8f, 22f).WithDodge(0.34f, 1.6f, 5f, 4f).WithBossPhase(),

                [StarwarsMobAIProfile.TuskenMarksman] = BehaviorSettings.Kiter(9.0f, 22f),
                [StarwarsMobAIProfile.JawaScavenger] = BehaviorSettings.FearfulKiter(7.0f, 16f, 0.55f),
                [StarwarsMobAIProfile.NeimoidianOfficer] = BehaviorSettings.FearfulKiter(7.5f, 16f, 0.45f),
                [StarwarsMobAIProfile.EwokScout] = BehaviorSettings.Kiter(6.0f, 15f),
                [StarwarsMobAIProfile.EwokTrickster] = BehaviorSettings.Kiter(8.0f, 20f).WithBossPhase(),
                [StarwarsMobAIProfile.BlackForestAmbusher] = BehaviorSettings.Fearful(0.35f),
                [StarwarsMobAIProfile.GamorreanBruiser] = BehaviorSettings.Frenzied(0.35f),
                [StarwarsMobAIProfile.EwokChief] = BehaviorSettings.Frenzied(0.4f).WithBossPhase(),
                [StarwarsMobAIProfile.GamorreanCaptain] = BehaviorSettings.Frenzied(0.45f).WithBossPhase(),

                [StarwarsMobAIProfile.YodaDuelist] = BehaviorSettings.Duelist().WithDodge(0.78f, 1.0f, 5.4f, 5.0f).WithBossPhase(),
                [StarwarsMobAIProfile.EwokWarrior] = BehaviorSettings.Duelist().WithDodge(0.18f, 1.8f, 4.4f, 3.4f),
                [StarwarsMobAIProfile.JediPadawan] = BehaviorSettings.Duelist().WithDodge(0.38f, 1.45f, 4.8f, 4f),
                [StarwarsMobAIProfile.JediKnight] = BehaviorSettings.Duelist().WithDodge(0.55f, 1.25f, 5.1f, 4.4f).WithBossPhase(),
                [StarwarsMobAIProfile.JediVeteran] = BehaviorSettings.Duelist().WithDodge(0.7f, 1.05f, 5.4f, 5.0f).WithBossPhase(),
                [StarwarsMobAIProfile.SithAcolyte] = BehaviorSettings.Duelist().WithDodge(0.35f, 1.4f, 4.8f, 4f).WithFrenzy(0.35f),
                [StarwarsMobAIProfile.SithBrute] = BehaviorSettings.Frenzied(0.45f),
                [StarwarsMobAIProfile.SithAssassin] = BehaviorSettings.Duelist().WithDodge(0.8f, 0.9f, 5.8f, 5.4f).WithFrenzy(0.4f).WithBossPhase(),
                [StarwarsMobAIProfile.JediMaster] = BehaviorSettings.Duelist().WithDodge(0.72f, 1.0f, 5.5f, 5.0f).WithFrenzy(0.45f).WithBossPhase(),
                [StarwarsMobAIProfile.SithLord] = BehaviorSettings.Frenzied(0.5f).WithBossPhase()
            };

        /// <summary>
        /// Attaches a BehaviorState to each MonsterAI without keeping the AI alive; the entry
        /// disappears once the MonsterAI object is garbage-collected.
        /// </summary>
        private static readonly ConditionalWeakTable<MonsterAI, BehaviorState> BehaviorStates =
            new ConditionalWeakTable<MonsterAI, BehaviorState>();

        /// <summary>
        /// Config text of clone=original pairs separated by commas or semicolons, read by
        /// TryResolveClone. A null entry is treated as an empty map.
        /// </summary>
        internal static ConfigEntry<string> CloneProfiles;
        /// <summary>
        /// Per-name resolution results, with misses stored as null, so each name is parsed and
        /// prefix-matched once per config value.
        /// </summary>
        private static readonly Dictionary<string, StarwarsMobAIProfile?> CloneCache =
            new Dictionary<string, StarwarsMobAIProfile?>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// The config string instance CloneCache was built against, compared by reference to notice
        /// a new value.
        /// </summary>
        private static string s_cloneConfigSeen = "";
        /// <summary>
        /// Prefix-match keys, sorted longest first before each scan.
        /// </summary>
        private static List<string> s_keysByLength;

        /// <summary>
        /// Resources.FindObjectsOfTypeAll also returns inactive objects and loaded prefabs, not
        /// just active scene objects; Apply skips any of them without a profile.
        /// </summary>
        public static void ApplyToLoadedStarwarsMobs()
        {
            BaseAI[] allAI = Resources.FindObjectsOfTypeAll<BaseAI>();
            foreach (BaseAI ai in allAI)
            {
                Apply(ai);
            }
        }

        /// <summary>
        /// Sets only the damage resistances; movement and stat changes happen per frame in
        /// UpdateCombatBehavior. Null AIs, AIs without a GameObject and unmapped names are ignored.
        /// </summary>
        public static void Apply(BaseAI ai)
        {
            if (ai == null || ai.gameObject == null)
            {
                return;
            }

            if (!TryGetProfile(ai.gameObject, out StarwarsMobAIProfile profile))
            {
                return;
            }

            ApplyDamageResistanceProfile(ai, profile);
        }

        /// <summary>
        /// Per-frame entry point, and the order matters. Base stats are captured before anything is
        /// modified. Frenzy and boss adjustments run even while the humanoid is busy, so stat
        /// changes apply mid-attack. An active dodge comes next, then fear, and
        /// StarwarsMobTactics.Run handles movement only when none of these claimed the frame.
        /// </summary>
        public static void UpdateCombatBehavior(MonsterAI monsterAI, float dt)
        {
            if (monsterAI == null || monsterAI.gameObject == null)
            {
                return;
            }

            if (!TryGetProfile(monsterAI.gameObject, out StarwarsMobAIProfile profile))
            {
                return;
            }

            // Looked up before the target checks but used only after them; a miss selects the
            // tactics-only path below.
            bool hasBehaviorSettings = BehaviorByProfile.TryGetValue(profile, out BehaviorSettings behavior);
            Character character = monsterAI.m_character;
            Character targetCreature = monsterAI.GetTargetCreature();

            // With no living target the method returns early, so any boosted stats stay as they
            // are until a later frame that has a target.
            if (character == null || targetCreature == null)
            {
                return;
            }

            if (character.IsDead() || targetCreature.IsDead())
            {
                return;
            }

            // While VorBridge.InClash reports the character, nothing happens here, not even stat
            // restoration.
            if (VorBridge.InClash(character))
                return;
            BehaviorState state = GetState(monsterAI);
            // Profiles without BehaviorSettings never snapshot or change stats. They only get
            // tactics, which are skipped while the humanoid is attacking, dodging, staggered or
            // otherwise busy.
            if (!hasBehaviorSettings)
            {
                if (!IsHumanoidBusy(character))
                    StarwarsMobTactics.Run(monsterAI, character, targetCreature,
                        Vector3.Distance(character.transform.position,
                            targetCreature.transform.position),
                        dt, profile, state.Tactics);
                return;
            }

            // Must run before ApplyFrenzyAndBossPhase. After the first call the snapshot is
            // frozen, so later boosted values are never mistaken for base values.
            RememberBaseState(monsterAI, character, state);

            float healthPercentage = GetHealthPercentage(character);
            Vector3 targetPosition = targetCreature.transform.position;
            // Full 3D distance, including height difference, passed on to tactics.
            float distance = Vector3.Distance(character.transform.position, targetPosition);

            // Either boosts speeds and attack rate or restores the snapshot, every frame, so
            // rising back above a threshold (for example after healing) returns the mob to its
            // base stats.
            ApplyFrenzyAndBossPhase(monsterAI, character, behavior, state, healthPercentage);

            // A busy humanoid keeps its current action; movement is decided again on a later
            // frame.
            if (IsHumanoidBusy(character))
            {
                return;
            }

            // A dodge planned by ReactToPlayerAttack overrides fear and tactics until its
            // DodgeMoveUntil deadline passes.
            if (ApplyReactiveDodgeMotion(monsterAI, targetPosition, dt, state))
            {
                return;
            }

            // Fear is rechecked every frame. None of the fear profiles in BehaviorByProfile has
            // frenzy or boss phase, so once health rises above the threshold the next
            // ApplyFrenzyAndBossPhase call takes its restore branch and undoes what ApplyFear
            // changed.
            if (behavior.Has(CombatBehavior.LowHealthFear) && healthPercentage <= behavior.FearHealthThreshold)
            {
                ApplyFear(monsterAI, character, targetPosition, dt, state);
                return;
            }

            // All remaining cases, including the kiting and duelist profiles, go to the shared
            // tactics with this mob's own Tactics state.
            StarwarsMobTactics.Run(monsterAI, character, targetCreature, distance, dt, profile, state.Tactics);
        }

        /// <summary>
        /// Lets nearby dodging mobs react to a player's attack. It only plans each dodge by storing
        /// a target point and deadlines in the mob's BehaviorState. ApplyReactiveDodgeMotion
        /// carries out the movement on later UpdateCombatBehavior frames.
        /// </summary>
        public static void ReactToPlayerAttack(Character attacker, Attack attack)
        {
            if (attacker == null || attack == null)
            {
                return;
            }

            if (!IsPlayerAttacker(attacker))
            {
                return;
            }

            // Attacks with m_bowDraw set never trigger a dodge.
            if (attack.m_bowDraw)
            {
                return;
            }

            Vector3 attackerPosition = attacker.transform.position;
            // The checks are ordered so the random roll comes last, after range, health, busy,
            // cooldown and cone have passed, and the cooldown is started only by a dodge that is
            // actually planned.
            foreach (BaseAI ai in BaseAI.GetAllInstances())
            {
                if (!(ai is MonsterAI monsterAI))
                {
                    continue;
                }

                if (monsterAI == null || monsterAI.gameObject == null)
                {
                    continue;
                }

                if (!monsterAI.gameObject.activeInHierarchy)
                {
                    continue;
                }

                if (!TryGetProfile(monsterAI.gameObject, out StarwarsMobAIProfile profile))
                {
                    continue;
                }

                if (!BehaviorByProfile.TryGetValue(profile, out BehaviorSettings behavior))
                {
                    continue;
                }

                if (!behavior.Has(CombatBehavior.ReactiveDodge))
                {
                    continue;
                }

                Vector3 monsterPosition = monsterAI.transform.position;
                // Compares squared lengths to avoid a square root: DodgeRange 5 is compared
                // against 25.
                if ((monsterPosition - attackerPosition).sqrMagnitude > behavior.DodgeRange * behavior.DodgeRange)
                {
                    continue;
                }

                Character character = monsterAI.m_character;
                if (character == null || character.IsDead())
                {
                    continue;
                }

                if (IsHumanoidBusy(character))
                {
                    continue;
                }

                BehaviorState state = GetState(monsterAI);
                // NextDodgeTime is set only when a dodge is planned, so a failed roll starts no
                // cooldown and the mob can roll again on the next swing.
                if (Time.time < state.NextDodgeTime)
                {
                    continue;
                }

                // Mobs behind or far to the side of the attacker do not dodge; see IsInAttackCone.
                if (!IsInAttackCone(attacker, monsterPosition))
                {
                    continue;
                }

                if (UnityEngine.Random.value > behavior.DodgeChance)
                {
                    continue;
                }

                // Horizontal direction away from the attacker. A near-zero vector, with the mob
                // directly above or below the attacker, gives no usable direction, so the dodge is
                // skipped.
                Vector3 awayFromAttacker = monsterPosition - attackerPosition;
                awayFromAttacker.y = 0f;
                if (awayFromAttacker.sqrMagnitude < 0.01f)
                {
                    continue;
                }

                // Perpendicular to the away direction on the ground plane; a coin flip picks left
                // or right.
                Vector3 lateral = Vector3.Cross(Vector3.up, awayFromAttacker.normalized);
                if (UnityEngine.Random.value < 0.5f)
                {
                    lateral = -lateral;
                }

                // Mostly sideways with a small backstep: 0.75 and 0.35 normalize to about 0.91
                // sideways and 0.42 away. A DodgeStepDistance of 4 therefore puts the point about
                // 3.6 units to the side and 1.7 units back.
                Vector3 dodgeDirection = (lateral * 0.75f + awayFromAttacker.normalized * 0.35f).normalized;
                state.DodgePoint = monsterPosition + dodgeDirection * behavior.DodgeStepDistance;
                state.DodgeLookAt = attackerPosition;
                // Both deadlines count from now: with DodgeDuration 0.28 and DodgeCooldown 1.2,
                // the mob moves for 0.28 s and may dodge again 1.2 s after the start.
                state.DodgeMoveUntil = Time.time + behavior.DodgeDuration;
                state.NextDodgeTime = Time.time + behavior.DodgeCooldown;
            }
        }

        /// <summary>
        /// Wrapper that gives other classes the same exact-name, clone and prefix lookup.
        /// </summary>
        internal static bool TryGetProfileOf(GameObject go, out StarwarsMobAIProfile profile)
            => TryGetProfile(go, out profile);

        /// <summary>
        /// Tries an exact prefab-name match first, then the clone mapping and the prefix fallback.
        /// </summary>
        private static bool TryGetProfile(GameObject go, out StarwarsMobAIProfile profile)
        {
            string name = StarwarsMobMarkers.CachedName(go);
            if (ProfilesByPrefabName.TryGetValue(name, out profile))
                return true;

            return TryResolveClone(name, out profile);
        }

        /// <summary>
        /// Resolves names that are not exact keys. An explicit clone=original entry in
        /// CloneProfiles wins. Otherwise the longest known prefab name that the name starts with is
        /// used, so STA_DROIDBATLE1 plus any suffix matches STA_DROIDBATLE1 rather than
        /// STA_DROIDBATLE.
        /// </summary>
        private static bool TryResolveClone(string name, out StarwarsMobAIProfile profile)
        {
            // The out value must be assigned here; callers read it only when true is returned.
            profile = StarwarsMobAIProfile.WookieeGuardian;
            if (string.IsNullOrEmpty(name))
                return false;

            string map = CloneProfiles?.Value ?? "";
            // A different string instance means the config value changed, so every cached answer
            // is dropped before the lookup.
            if (!ReferenceEquals(map, s_cloneConfigSeen))
            {
                CloneCache.Clear();
                s_cloneConfigSeen = map;
            }

            // A cached null records a known miss and returns false without parsing again.
            if (CloneCache.TryGetValue(name, out StarwarsMobAIProfile? cached))
            {
                if (!cached.HasValue)
                    return false;
                profile = cached.Value;
                return true;
            }

            StarwarsMobAIProfile? result = null;

            // Entries split on commas or semicolons. For example, "MyDroid=STA_DROIDBATLE;
            // Other=STA_JAWA" yields two pairs, each trimmed around its '='.
            foreach (string entry in map.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = entry.IndexOf('=');
                // Entries with no '=' or with nothing before it are ignored.
                if (eq <= 0)
                    continue;

                string clone = entry.Substring(0, eq).Trim();
                if (!string.Equals(clone, name, StringComparison.OrdinalIgnoreCase))
                    continue;

                // The first entry for this name ends the scan even if its target is not a known
                // prefab. In that case result stays null and the prefix search below runs.
                string originalName = entry.Substring(eq + 1).Trim();
                if (ProfilesByPrefabName.TryGetValue(originalName, out StarwarsMobAIProfile exactProfile))
                    result = exactProfile;
                break;
            }

            if (!result.HasValue)
            {
                if (s_keysByLength == null)
                    s_keysByLength = new List<string>(ProfilesByPrefabName.Keys);
                // Re-sorted longest first on each miss, so a longer key is always tried before any
                // of its own prefixes.
                s_keysByLength.Sort((x, y) => y.Length.CompareTo(x.Length));
                foreach (string originalKey in s_keysByLength)
                {
                    if (name.StartsWith(originalKey, StringComparison.OrdinalIgnoreCase))
                    {
                        result = ProfilesByPrefabName[originalKey];
                        break;
                    }
                }
            }

            // Caps memory: once more than 2048 names are cached, the whole cache is cleared before
            // the new entry is stored.
            if (CloneCache.Count > 2048)
                CloneCache.Clear();
            CloneCache[name] = result;

            if (!result.HasValue)
                return false;
            profile = result.Value;
            return true;
        }

        /// <summary>
        /// Creates an empty BehaviorState the first time a MonsterAI is seen.
        /// </summary>
        private static BehaviorState GetState(MonsterAI monsterAI)
        {
            return BehaviorStates.GetOrCreateValue(monsterAI);
        }

        /// <summary>
        /// Resets all ten damage types to Normal first, discarding any resistances the prefab had,
        /// then applies the profile's exceptions. Profiles not listed in the switch end with every
        /// type at Normal, and the edited modifiers are assigned back to the character at the end.
        /// </summary>
        private static void ApplyDamageResistanceProfile(BaseAI ai, StarwarsMobAIProfile profile)
        {
            Character character = ai.GetComponent<Character>();
            if (character == null)
            {
                return;
            }

            HitData.DamageModifiers modifiers = character.m_damageModifiers;
            SetAllDamageModifiers(ref modifiers, HitData.DamageModifier.Normal);

            switch (profile)
            {
                case StarwarsMobAIProfile.WookieeGuardian:
                    modifiers.m_blunt = HitData.DamageModifier.SlightlyResistant;
                    modifiers.m_frost = HitData.DamageModifier.SlightlyResistant;
                    break;

                case StarwarsMobAIProfile.GamorreanBruiser:
                case StarwarsMobAIProfile.GamorreanCaptain:
                    modifiers.m_blunt = HitData.DamageModifier.SlightlyResistant;
                    modifiers.m_poison = HitData.DamageModifier.SlightlyResistant;
                    break;

                case StarwarsMobAIProfile.WampaPredator:
                    modifiers.m_blunt = HitData.DamageModifier.SlightlyResistant;
                    modifiers.m_frost = HitData.DamageModifier.Resistant;
                    modifiers.m_fire = HitData.DamageModifier.Weak;
                    break;

                case StarwarsMobAIProfile.SnowTrooper:
                    modifiers.m_frost = HitData.DamageModifier.SlightlyResistant;
                    break;

                case StarwarsMobAIProfile.SithBrute:
                case StarwarsMobAIProfile.SithJuggernaut:
                    modifiers.m_blunt = HitData.DamageModifier.SlightlyResistant;
                    modifiers.m_poison = HitData.DamageModifier.SlightlyResistant;
                    break;

                case StarwarsMobAIProfile.RefugeeSkirmisher:
                case StarwarsMobAIProfile.JawaScavenger:
                case StarwarsMobAIProfile.NeimoidianOfficer:
                    modifiers.m_blunt = HitData.DamageModifier.SlightlyWeak;
                    modifiers.m_slash = HitData.DamageModifier.SlightlyWeak;
                    break;
            }

            character.m_damageModifiers = modifiers;
        }

        /// <summary>
        /// Writes one modifier into every damage type field through ref, so the caller's local is
        /// changed.
        /// </summary>
        private static void SetAllDamageModifiers(
            ref HitData.DamageModifiers modifiers,
            HitData.DamageModifier modifier)
        {
            modifiers.m_blunt = modifier;
            modifiers.m_slash = modifier;
            modifiers.m_pierce = modifier;
            modifiers.m_chop = modifier;
            modifiers.m_pickaxe = modifier;
            modifiers.m_fire = modifier;
            modifiers.m_frost = modifier;
            modifiers.m_lightning = modifier;
            modifiers.m_poison = modifier;
            modifiers.m_spirit = modifier;
        }

        /// <summary>
        /// Chooses this frame's stat set from health. Example: GamorreanCaptain (frenzy at 0.45,
        /// boss phase at 0.5) at 40% health has both active, so speed uses max(1.15, 1.18) = 1.18
        /// and the attack interval factor is 0.55. At 48% health only the boss phase applies,
        /// giving speed 1.15 and factor 0.7.
        /// </summary>
        private static void ApplyFrenzyAndBossPhase(
            MonsterAI monsterAI,
            Character character,
            BehaviorSettings behavior,
            BehaviorState state,
            float healthPercentage)
        {
            bool bossPhase = behavior.Has(CombatBehavior.BossPhase) &&
                             healthPercentage <= behavior.BossPhaseHealthThreshold;
            bool frenzy = (behavior.Has(CombatBehavior.LowHealthFrenzy) &&
                           healthPercentage <= behavior.FrenzyHealthThreshold);

            // With neither phase active the snapshot is put back. This runs on every healthy
            // frame, rewriting the same values each time.
            if (!bossPhase && !frenzy)
            {
                RestoreBaseState(monsterAI, character, state);
                return;
            }

            // The boss phase picks its own speed first; frenzy can only raise it further through
            // Math.Max.
            float speedMultiplier = bossPhase
                ? behavior.BossSpeedMultiplier
                : behavior.FrenzySpeedMultiplier;

            if (frenzy)
            {
                speedMultiplier = Math.Max(speedMultiplier, behavior.FrenzySpeedMultiplier);
            }

            // Computed from the snapshot rather than the current speed, so repeated frames do not
            // compound the multiplier.
            character.m_runSpeed = state.BaseRunSpeed * speedMultiplier;
            character.m_walkSpeed = state.BaseWalkSpeed * speedMultiplier;
            // The boss phase chases farther and notices from farther; frenzy alone keeps the base.
            monsterAI.m_maxChaseDistance = bossPhase ? behavior.BossChaseDistance : state.BaseMaxChaseDistance;
            monsterAI.m_alertRange = bossPhase ? behavior.BossAlertRange : state.BaseAlertRange;

            // A shorter interval means more frequent attacks: a base of 2.0 becomes 1.1 in frenzy
            // or 1.4 in boss phase alone, and never drops below 0.35.
            float attackSpeedMultiplier = frenzy ? 0.55f : 0.7f;
            monsterAI.m_minAttackInterval = Math.Max(0.35f, state.BaseMinAttackInterval * attackSpeedMultiplier);
        }

        /// <summary>
        /// Restores base speeds and combat settings first, so fear overrides any boss or frenzy
        /// boost. It then turns off hunting and makes the mob flee. The Math.Max calls compare
        /// against the just-restored base values, so a base flee range of 30 stays 30 while 10
        /// becomes 24.
        /// </summary>
        private static void ApplyFear(
            MonsterAI monsterAI,
            Character character,
            Vector3 targetPosition,
            float dt,
            BehaviorState state)
        {
            RestoreSpeeds(character, state);
            RestoreCombatSettings(monsterAI, state);

            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_fleeIfNotAlerted = true;
            monsterAI.m_fleeIfLowHealth = Math.Max(monsterAI.m_fleeIfLowHealth, 0.8f);
            monsterAI.m_fleeRange = Math.Max(monsterAI.m_fleeRange, 24f);
            monsterAI.m_fleeInterval = 1.2f;
            monsterAI.SetHuntPlayer(false);
            // Called every frame while fear lasts, and the settings above are rewritten each time
            // too.
            monsterAI.Flee(dt, targetPosition);
        }

        private static void ApplyKite(
            MonsterAI monsterAI,
            Character character,
            Vector3 targetPosition,
            float dt,
            BehaviorSettings behavior,
            BehaviorState state)
        {
            if (Time.time < state.NextKiteTime)
            {
                return;
            }

            Vector3 awayFromTarget = character.transform.position - targetPosition;
            awayFromTarget.y = 0f;
            if (awayFromTarget.sqrMagnitude < 0.01f)
            {
                return;
            }

            Vector3 point = character.transform.position + awayFromTarget.normalized * behavior.KiteStepDistance;
            monsterAI.LookAt(targetPosition);
            monsterAI.MoveAndAvoid(dt, point, 1.2f, true);
            state.NextKiteTime = Time.time + behavior.KiteCooldown;
        }

        /// <summary>
        /// Returns true while a planned dodge is still running, which tells UpdateCombatBehavior to
        /// skip fear and tactics this frame. With the initial DodgeMoveUntil of 0, it returns false
        /// until ReactToPlayerAttack plans a dodge.
        /// </summary>
        private static bool ApplyReactiveDodgeMotion(
            MonsterAI monsterAI,
            Vector3 targetPosition,
            float dt,
            BehaviorState state)
        {
            if (Time.time > state.DodgeMoveUntil)
            {
                return false;
            }

            monsterAI.MoveAndAvoid(dt, state.DodgePoint, 0.7f, true);
            return true;
        }

        private static void ApplyDuelistFootwork(
            MonsterAI monsterAI,
            Character character,
            Vector3 targetPosition,
            float distance,
            float dt,
            BehaviorSettings behavior,
            BehaviorState state)
        {
            if (distance < behavior.DuelMinDistance || distance > behavior.DuelMaxDistance)
            {
                return;
            }

            if (Time.time >= state.NextDuelistMoveTime)
            {
                Vector3 toTarget = character.transform.position - targetPosition;
                toTarget.y = 0f;
                if (toTarget.sqrMagnitude < 0.01f)
                {
                    return;
                }

                Vector3 side = Vector3.Cross(Vector3.up, toTarget.normalized);
                state.DuelistDirection *= -1f;
                Vector3 move = side * state.DuelistDirection + toTarget.normalized * 0.25f;
                state.DuelistMoveDirection = move.normalized;
                state.DuelistMoveUntil = Time.time + behavior.DuelStepDuration;
                state.NextDuelistMoveTime = Time.time + behavior.DuelStepCooldown;
            }

            if (Time.time > state.DuelistMoveUntil)
            {
                return;
            }

            monsterAI.LookAt(targetPosition);
            monsterAI.MoveTowards(state.DuelistMoveDirection, true);
        }

        /// <summary>
        /// Takes the snapshot only on the first call; HasBaseState stops later calls from
        /// overwriting it with boosted or fear values.
        /// </summary>
        private static void RememberBaseState(MonsterAI monsterAI, Character character, BehaviorState state)
        {
            if (state.HasBaseState)
            {
                return;
            }

            state.BaseRunSpeed = character.m_runSpeed;
            state.BaseWalkSpeed = character.m_walkSpeed;
            state.BaseMinAttackInterval = monsterAI.m_minAttackInterval;
            state.BaseMaxChaseDistance = monsterAI.m_maxChaseDistance;
            state.BaseAlertRange = monsterAI.m_alertRange;
            state.BaseEnableHuntPlayer = monsterAI.m_enableHuntPlayer;
            state.BaseFleeIfNotAlerted = monsterAI.m_fleeIfNotAlerted;
            state.BaseFleeIfLowHealth = monsterAI.m_fleeIfLowHealth;
            state.BaseFleeRange = monsterAI.m_fleeRange;
            state.BaseFleeInterval = monsterAI.m_fleeInterval;
            state.HasBaseState = true;
        }

        /// <summary>
        /// Undoes everything that ApplyFrenzyAndBossPhase and ApplyFear can change.
        /// </summary>
        private static void RestoreBaseState(MonsterAI monsterAI, Character character, BehaviorState state)
        {
            RestoreSpeeds(character, state);
            RestoreCombatSettings(monsterAI, state);
        }

        private static void RestoreSpeeds(Character character, BehaviorState state)
        {
            if (!state.HasBaseState)
            {
                return;
            }

            character.m_runSpeed = state.BaseRunSpeed;
            character.m_walkSpeed = state.BaseWalkSpeed;
        }

        private static void RestoreCombatSettings(MonsterAI monsterAI, BehaviorState state)
        {
            if (!state.HasBaseState)
            {
                return;
            }

            monsterAI.m_minAttackInterval = state.BaseMinAttackInterval;
            monsterAI.m_maxChaseDistance = state.BaseMaxChaseDistance;
            monsterAI.m_alertRange = state.BaseAlertRange;
            monsterAI.m_enableHuntPlayer = state.BaseEnableHuntPlayer;
            monsterAI.m_fleeIfNotAlerted = state.BaseFleeIfNotAlerted;
            monsterAI.m_fleeIfLowHealth = state.BaseFleeIfLowHealth;
            monsterAI.m_fleeRange = state.BaseFleeRange;
            monsterAI.m_fleeInterval = state.BaseFleeInterval;
        }

        /// <summary>
        /// Damage factor for a profiled mob. Boss and frenzy bonuses do not stack: the larger
        /// applicable value is taken, then capped at 1.4. Example: SithLord at 40% health has boss
        /// phase (1.2) and frenzy (1.35), giving 1.35. Unprofiled attackers, profiles without
        /// settings and mobs above both thresholds get 1.
        /// </summary>
        public static float GetOutgoingDamageMultiplier(Character attacker)
        {
            if (attacker == null || attacker.gameObject == null)
            {
                return 1f;
            }

            if (!TryGetProfile(attacker.gameObject, out StarwarsMobAIProfile profile))
            {
                return 1f;
            }

            if (!BehaviorByProfile.TryGetValue(profile, out BehaviorSettings behavior))
            {
                return 1f;
            }

            float healthPercentage = GetHealthPercentage(attacker);
            float multiplier = 1f;

            if (behavior.Has(CombatBehavior.BossPhase) &&
                healthPercentage <= behavior.BossPhaseHealthThreshold)
            {
                multiplier = Math.Max(multiplier, GetBossPhaseDamageMultiplier(profile));
            }

            if (behavior.Has(CombatBehavior.LowHealthFrenzy) &&
                healthPercentage <= behavior.FrenzyHealthThreshold)
            {
                multiplier = Math.Max(multiplier, GetFrenzyDamageMultiplier(profile));
            }

            // The cap keeps the bonus at 40% or less even if a table value above 1.4 is added
            // later.
            return Math.Min(multiplier, 1.4f);
        }

        /// <summary>
        /// Per-profile damage bonus during the boss phase; RebelCommander and every unlisted
        /// profile get 1.08.
        /// </summary>
        private static float GetBossPhaseDamageMultiplier(StarwarsMobAIProfile profile)
        {
            switch (profile)
            {
                case StarwarsMobAIProfile.JediMaster:
                case StarwarsMobAIProfile.YodaDuelist:
                    return 1.18f;

                case StarwarsMobAIProfile.SithLord:
                case StarwarsMobAIProfile.SithJuggernaut:
                    return 1.2f;

                case StarwarsMobAIProfile.SithAssassin:
                case StarwarsMobAIProfile.WampaPredator:
                    return 1.12f;

                case StarwarsMobAIProfile.GamorreanCaptain:
                case StarwarsMobAIProfile.BountyHunter:
                    return 1.1f;

                case StarwarsMobAIProfile.CadBane:
                    return 1.12f;

                case StarwarsMobAIProfile.JediVeteran:
                case StarwarsMobAIProfile.CaraDune:
                    return 1.1f;

                case StarwarsMobAIProfile.RebelCommander:
                default:
                    return 1.08f;
            }
        }

        /// <summary>
        /// Per-profile damage bonus during frenzy; unlisted profiles get 1.15.
        /// </summary>
        private static float GetFrenzyDamageMultiplier(StarwarsMobAIProfile profile)
        {
            switch (profile)
            {
                case StarwarsMobAIProfile.SithLord:
                case StarwarsMobAIProfile.SithJuggernaut:
                    return 1.35f;

                case StarwarsMobAIProfile.SithAssassin:
                    return 1.28f;

                case StarwarsMobAIProfile.WampaPredator:
                    return 1.3f;

                case StarwarsMobAIProfile.GamorreanCaptain:
                case StarwarsMobAIProfile.SithBrute:
                    return 1.25f;

                case StarwarsMobAIProfile.GamorreanBruiser:
                case StarwarsMobAIProfile.SithAcolyte:
                    return 1.18f;

                default:
                    return 1.15f;
            }
        }

        /// <summary>
        /// Current health as a 0..1 fraction. Any exception from the health calls returns 1,
        /// treating the mob as unhurt so no low-health behavior starts.
        /// </summary>
        private static float GetHealthPercentage(Character character)
        {
            try
            {
                return Mathf.Clamp01(character.GetHealth() / character.GetMaxHealth());
            }
            catch
            {
                return 1f;
            }
        }

        /// <summary>
        /// Busy means attacking, dodging, knocked back, staggering or in a minor action. Characters
        /// that are not Humanoid are never considered busy.
        /// </summary>
        private static bool IsHumanoidBusy(Character character)
        {
            Humanoid humanoid = character as Humanoid;
            if (humanoid == null)
            {
                return false;
            }

            return humanoid.InAttack() ||
                   humanoid.InDodge() ||
                   humanoid.IsKnockedBack() ||
                   humanoid.IsStaggering() ||
                   humanoid.InMinorAction();
        }

        /// <summary>
        /// Checks the runtime type name first (Player, ignoring case), then falls back to
        /// IsPlayer().
        /// </summary>
        private static bool IsPlayerAttacker(Character character)
        {
            if (character == null)
            {
                return false;
            }

            if (string.Equals(character.GetType().Name, "Player", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return character.IsPlayer();
        }

        /// <summary>
        /// Horizontal facing test: dot &gt;= 0.25 accepts targets within about 75.5 degrees of the
        /// attacker's forward, a cone of roughly 151 degrees. Degenerate cases, such as a target on
        /// top of the attacker or a forward vector pointing straight up or down, count as inside.
        /// </summary>
        private static bool IsInAttackCone(Character attacker, Vector3 targetPosition)
        {
            Vector3 toTarget = targetPosition - attacker.transform.position;
            toTarget.y = 0f;
            if (toTarget.sqrMagnitude < 0.01f)
            {
                return true;
            }

            Vector3 forward = attacker.transform.forward;
            forward.y = 0f;
            if (forward.sqrMagnitude < 0.01f)
            {
                return true;
            }

            float dot = Vector3.Dot(forward.normalized, toTarget.normalized);
            return dot >= 0.25f;
        }

        private static bool CallBool(object instance, string methodName)
        {
            try
            {
                MethodInfo method = AccessTools.Method(
                    instance.GetType(),
                    methodName,
                    Type.EmptyTypes);

                if (method == null || method.ReturnType != typeof(bool))
                {
                    return false;
                }

                return (bool)method.Invoke(instance, null);
            }
            catch
            {
                return false;
            }
        }
    }
}
