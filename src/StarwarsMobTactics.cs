/*
 * Steers humanoid mobs in combat by choosing short, timed moves and driving them, and hands
 * control back to the native MonsterAI whenever no move is active. A profile maps to a combat
 * style, and the weapon in hand can override that style. Run is called each tick with a per-mob
 * State and re-thinks through Think about every 0.3 seconds. It then turns the chosen move into a
 * direction via Desired and eases the heading toward it. Think uses ReadWeapon, FindCover,
 * TryFlank with AttackerRank, and Separation, and records its choice in State through Set.
 * RemoveOldConfig is separate and prunes retired config entries.
 */
using System.Collections.Generic;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace StarwarsMobs;

internal static class StarwarsMobTactics
{
    // Drops the orphaned entries that the retired "4 - Smart AI" section left behind in the
    // config file, then saves it.
    internal static void RemoveOldConfig(StarwarsMobsPlugin plugin)
    {
        // Any exception from the reflection or the save is swallowed by the empty catch, and the
        // method just returns.
        try
        {
            ConfigFile file = plugin.Config;
            // OrphanedEntries is read by reflection. If the property is missing or has another
            // type, the cast yields null and nothing changes.
            Dictionary<ConfigDefinition, string> orphans = AccessTools.Property(typeof(ConfigFile), "OrphanedEntries")?.GetValue(file) as Dictionary<ConfigDefinition, string>;
            if (orphans == null) return;
            // Keys are collected first and removed afterwards, because removing from a Dictionary
            // while enumerating it throws.
            var dead = new List<ConfigDefinition>();
            foreach (ConfigDefinition key in orphans.Keys)
                if (key.Section == "4 - Smart AI") dead.Add(key);
            // Saving is skipped when nothing matched, so an unchanged file is not rewritten.
            if (dead.Count == 0) return;
            foreach (ConfigDefinition key in dead) orphans.Remove(key);
            file.Save();
        }
        catch { }
    }

    internal enum Style
    {
        None,       // native AI untouched

        Duelist,    // lightsaber Jedi, dueling Sith: orbit, then strike in
        FastDuelist,
        Aggressor,  // stalks in from mid range, then leaves the strike to the native AI
        Juggernaut, // walks straight in to point-blank
        Brute,      // flanks around other attackers, then hits
        Soldier,    // holds and fires, short sidesteps, no cover
        Rebel,      // keeps its distance and takes cover when hurt
        Hunter,     // keeps its distance, short holds, takes cover when hurt
        Droid,      // marches in and holds its ground
        Marksman,   // widest gap and longest holds, takes cover
        Raider,     // runs in, breaks off when it lingers, flanks
        Coward,     // keeps a wide gap and runs for cover
    }

    /// <summary>
    /// Any profile without a case maps to None, which makes Run return false at once.
    /// </summary>
    internal static Style StyleOf(StarwarsMobAIProfile p)
    {
        switch (p)
        {
            case StarwarsMobAIProfile.JediPadawan: return Style.Duelist;
            case StarwarsMobAIProfile.JediKnight: return Style.Duelist;
            case StarwarsMobAIProfile.JediVeteran: return Style.Duelist;
            case StarwarsMobAIProfile.JediMaster: return Style.Duelist;
            case StarwarsMobAIProfile.YodaDuelist: return Style.FastDuelist;
            case StarwarsMobAIProfile.SithAssassin: return Style.FastDuelist;
            case StarwarsMobAIProfile.SithLord: return Style.Duelist;
            case StarwarsMobAIProfile.SithAcolyte: return Style.Aggressor;
            case StarwarsMobAIProfile.SithJuggernaut: return Style.Juggernaut;
            case StarwarsMobAIProfile.SithBrute: return Style.Brute;
            case StarwarsMobAIProfile.WookieeGuardian: return Style.Brute;
            case StarwarsMobAIProfile.GamorreanBruiser: return Style.Brute;
            case StarwarsMobAIProfile.GamorreanCaptain: return Style.Brute;
            case StarwarsMobAIProfile.WampaPredator: return Style.Brute;
            case StarwarsMobAIProfile.ImperialGunner: return Style.Soldier;
            case StarwarsMobAIProfile.SnowTrooper: return Style.Soldier;
            case StarwarsMobAIProfile.RebelTrooper: return Style.Rebel;
            case StarwarsMobAIProfile.RebelTrooperV2: return Style.Rebel;
            case StarwarsMobAIProfile.CaraDune: return Style.Rebel;
            case StarwarsMobAIProfile.RebelCommander: return Style.Rebel;
            case StarwarsMobAIProfile.Hondo: return Style.Rebel;
            case StarwarsMobAIProfile.BountyHunter: return Style.Hunter;
            case StarwarsMobAIProfile.CadBane: return Style.Hunter;
            case StarwarsMobAIProfile.WeequayHunter: return Style.Hunter;
            case StarwarsMobAIProfile.DurosHunter: return Style.Hunter;
            case StarwarsMobAIProfile.RodianHunter: return Style.Hunter;
            case StarwarsMobAIProfile.BattleDroid: return Style.Droid;
            case StarwarsMobAIProfile.YellowBattleDroid: return Style.Droid;
            case StarwarsMobAIProfile.TuskenMarksman: return Style.Marksman;
            case StarwarsMobAIProfile.TuskenRaider: return Style.Raider;
            case StarwarsMobAIProfile.ForestSkirmisher: return Style.Raider;
            case StarwarsMobAIProfile.EwokTrickster: return Style.Raider;
            case StarwarsMobAIProfile.EwokScout: return Style.Raider;
            case StarwarsMobAIProfile.EwokWarrior: return Style.Raider;
            case StarwarsMobAIProfile.EwokChief: return Style.Raider;
            case StarwarsMobAIProfile.BlackForestAmbusher: return Style.Raider;
            case StarwarsMobAIProfile.JawaScavenger: return Style.Coward;
            case StarwarsMobAIProfile.NeimoidianOfficer: return Style.Coward;
            case StarwarsMobAIProfile.RefugeeSkirmisher: return Style.Coward;
            default: return Style.None;
        }
    }

    /// <summary>
    /// Styles that expect to shoot. Think compares this against the weapon actually held and swaps
    /// in Raider or Soldier on a mismatch.
    /// </summary>
    private static bool IsRangedStyle(Style s) => s is Style.Soldier or Style.Rebel or Style.Hunter or Style.Droid or Style.Marksman or Style.Coward;

    internal enum Move
    {
        None,
        Circle,    // orbit the target at weapon radius
        Stalk,     // close to weapon radius, then hold and watch
        Hold,      // stop and face it
        Sidestep,  // small flank while holding
        Retreat,   // give ground and face it
        Cover,     // break line of sight to the head
        Flank,     // take a slot around the target off the lead attacker's bearing
        Spread,    // shift clear of friendlies bunched on the same point
        March,     // walk on toward the target
    }

    /// <summary>
    /// Per-mob memory kept between ticks, with times in Time.time seconds. Until ends the current
    /// move, PhaseUntil ends a duelist phase, and NextThink and NextCover are cooldowns. Sign picks
    /// left or right for circling and sidesteps. LastHealth at -1 means no reading yet, HurtAt at
    /// -99 means not recently hurt, and Checked at -1 forces the first weapon read.
    /// </summary>
    internal sealed class State
    {
        public float NextThink = -1f;
        public float Until;
        public float PhaseUntil;
        public float NextCover;
        public float NextFlip;
        public float LastHealth = -1f;
        public float HurtAt = -99f;
        public float CloseSince = -1f;
        public Move Move = Move.None;
        public bool Engage;
        public float Sign = 1f;
        public Vector3 Point;
        public Vector3 Dir;
        public ItemDrop.ItemData Weapon;
        public int Checked = -1;
        public bool Ranged;
        public float Range = 2.5f;
        public float RangeMin;
    }

    private static int s_mask = -1;

    /// <summary>
    /// Built on first access and cached in s_mask, where -1 means not yet built.
    /// </summary>
    private static int Mask
    {
        get
        {
            if (s_mask < 0)
                s_mask = LayerMask.GetMask("Default", "static_solid", "terrain", "piece", "vehicle");
            return s_mask;
        }
    }

    // Ten compass bearings around the subject, one per attacker rank.
    private static readonly float[] s_slots = { 0, 65, -65, 125, -125, 180, 35, -35, 155, -155 };

    // Returns true while this tick's movement was decided here. On false the caller leaves the
    // native AI in charge.
    internal static bool Run(MonsterAI ai, Character self, Character target, float dist, float dt,
        StarwarsMobAIProfile profile, State st)
    {
        Style style = StyleOf(profile);
        // Non-owners return false and leave the native AI running.
        if (style == Style.None || ai.m_nview == null || !ai.m_nview.IsOwner()) return false;

        float now = Time.time;
        float hp = self.GetHealth();
        // A drop of more than half a point since the last tick marks the mob as hurt now. For
        // example, 100 to 99.4 counts and 100 to 99.6 does not. The first tick only records
        // health.
        if (st.LastHealth >= 0f && hp < st.LastHealth - 0.5f) st.HurtAt = now;
        st.LastHealth = hp;

        if (now >= st.NextThink)
        {
            // Thinks every 0.3 to 0.38 seconds, and the jitter spreads the decisions of several
            // mobs across frames.
            st.NextThink = now + 0.3f + UnityEngine.Random.Range(0f, 0.08f);
            Think(ai, self, target, dist, style, st, now);
        }

        // An expired move clears the committed direction, so the next move starts from current
        // velocity rather than a stale heading. Its kind stays for the next decision to see.
        if (st.Move == Move.None || now > st.Until)
        {
            st.Dir = Vector3.zero;
            return false;
        }

        Vector3 pos = self.transform.position;
        Vector3 want = Desired(self, target, dist, st);
        // A near-zero wish means stand still and face the target. This comes from Hold, a Stalk
        // already in range, or a reached point. The tick is still claimed, so the native AI does
        // not move the mob.
        if (want.sqrMagnitude < 0.01f)
        {
            ai.StopMoving();
            ai.LookAt(target.GetCenterPoint());
            st.Dir = Vector3.zero;
            return true;
        }

        // Committed direction creeps toward the goal rather than snapping, so the path is a
        // curve rather than a line between two points.
        if (st.Dir.sqrMagnitude < 0.01f)
        {
            Vector3 v = self.GetVelocity(); v.y = 0f;
            // The heading is seeded from ground velocity when the mob is faster than 0.5 units per
            // second, and otherwise from its facing.
            st.Dir = v.sqrMagnitude > 0.25f ? v.normalized : Flat(self.transform.forward);
        }
        // Turns at most 3.2 radians per second. At 60 fps that is about 0.053 rad, roughly 3
        // degrees per frame.
        st.Dir = Vector3.RotateTowards(st.Dir, want.normalized, 3.2f * dt, 0f);
        st.Dir.y = 0f; st.Dir.Normalize();

        // Retreating, taking cover and flanking run; the fast duelists also run while circling.
        bool run = st.Move == Move.Retreat || st.Move == Move.Cover || st.Move == Move.Flank
            || (st.Move == Move.Circle && style == Style.FastDuelist);
        // MoveAndAvoid is given a point 3 units ahead along the eased heading rather than the
        // final goal.
        ai.MoveAndAvoid(dt, pos + st.Dir * 3f, 0.1f, run);
        return true;
    }

    /// <summary>
    /// Drops height and normalises. A vertical or zero vector falls back to world forward, so
    /// callers never get a zero direction.
    /// </summary>
    private static Vector3 Flat(Vector3 v) { v.y = 0f; return v.sqrMagnitude > 0.0001f ? v.normalized : Vector3.forward; }

    /// <summary>
    /// Only direction matters because Run normalises the result, but a length under 0.1 means
    /// stand. Here away points from the target to self, and side is perpendicular to it, flipped by
    /// Sign.
    /// </summary>
    private static Vector3 Desired(Character self, Character target, float dist, State st)
    {
        Vector3 pos = self.transform.position, tp = target.transform.position;
        Vector3 away = Flat(pos - tp);
        Vector3 side = Vector3.Cross(Vector3.up, away) * st.Sign;
        switch (st.Move)
        {
            case Move.Circle:
                {
                    // Circling keeps 1.3 units beyond weapon range. With Range 2.5 the ring is
                    // 3.8. At distance 5, tweak is 1, so the wish is side minus 0.9 away and the
                    // mob spirals in. At distance 3, tweak is -0.8 and the mob drifts out.
                    float want = st.Range + 1.3f;
                    float tweak = Mathf.Clamp(dist - want, -1f, 1f);
                    return side - away * tweak * 0.9f;
                }
            case Move.Stalk:
            case Move.March:
                // Approaches until within 80% of range and then stands, so Range 2.5 stops at 2
                // units.
                return dist > st.Range * 0.8f ? -away : Vector3.zero;
            case Move.Hold:
                return Vector3.zero;
            case Move.Sidestep:
                // Under 45% of range the mob drifts away by 0.4, over 85% it drifts in, and in
                // between it slides straight sideways. With Range 15 that band is 6.75 to 12.75.
                return side + away * (dist < st.Range * 0.45f ? 0.4f : dist > st.Range * 0.85f ? -0.4f : 0f);
            case Move.Retreat:
                return away + side * 0.35f;
            case Move.Cover:
            case Move.Flank:
            case Move.Spread:
                {
                    Vector3 to = st.Point - pos; to.y = 0f;
                    // The arrival radius is about 1.48 units (the square root of 2.2) for a flank
                    // point, and about 0.84 for cover or spread.
                    if (to.sqrMagnitude < (st.Move == Move.Flank ? 2.2f : 0.7f))
                    {
                        // A reached flank or spread point ends the move; cover is held until its
                        // time runs out.
                        if (st.Move != Move.Cover) st.Until = 0f;
                        return Vector3.zero;
                    }
                    return to.normalized;
                }
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Coming from no move, the stale heading is cleared. Between two moves it is kept, so the turn
    /// stays smooth.
    /// </summary>
    private static void Set(State st, Move m, float now, float seconds)
    {
        if (st.Move == Move.None) st.Dir = Vector3.zero;
        st.Move = m;
        st.Until = now + seconds;
    }

    private static void Think(MonsterAI ai, Character self, Character target, float dist, Style style, State st, float now)
    {
        // Read first so Range and RangeMin are current for every distance check below.
        ReadWeapon(self as Humanoid, st);
        bool weaponRanged = st.Ranged;
        // The weapon in hand overrides the profile: a ranged style without a ranged weapon rushes,
        // a melee style holding one shoots.
        if (IsRangedStyle(style) && !weaponRanged) style = Style.Raider;
        else if (!IsRangedStyle(style) && weaponRanged) style = Style.Soldier;

        // A running timed move is not interrupted. Hold, Stalk and March are the exceptions and
        // are re-evaluated on every think.
        if (st.Move != Move.None && now < st.Until && st.Move != Move.Hold && st.Move != Move.Stalk && st.Move != Move.March) return;

        // Hurt means a health drop within the last 1.2 seconds, as stamped in Run.
        bool hurt = now - st.HurtAt < 1.2f;
        // A zero maximum counts as full health rather than dividing by zero.
        float frac = self.GetMaxHealth() > 0f ? self.GetHealth() / self.GetMaxHealth() : 1f;

        if (weaponRanged)
        {
            // Line of fire is clear when nothing on Mask lies between the two centre points;
            // triggers are ignored.
            bool line = !Physics.Linecast(self.GetCenterPoint(), target.GetCenterPoint(), Mask, QueryTriggerInteraction.Ignore);
            // Beyond 90% of weapon range, but never less than 4 units, the mob counts as out of
            // range. Range 15 gives 13.5.
            float outer = Mathf.Max(4f, st.Range * 0.9f);
            bool seeksCover = style is Style.Rebel or Style.Hunter or Style.Marksman or Style.Coward;
            // Cover is tried at most every 3 seconds and only within 32 units. It needs health
            // below half, or a fresh hit with a 35% chance. A success pushes the next try 9 to 13
            // seconds away.
            if (seeksCover && now >= st.NextCover && dist < 32f && (frac < 0.5f || (hurt && UnityEngine.Random.value < 0.35f)))
            {
                st.NextCover = now + 3f;
                if (FindCover(self, target, 6f, out var c))
                {
                    st.Point = c;
                    Set(st, Move.Cover, now, UnityEngine.Random.Range(2.4f, 3.6f));
                    st.NextCover = now + UnityEngine.Random.Range(9f, 13f);
                    return;
                }
            }
            // Minimum keep-away distance by style, raised to the weapon's own minimum range. Droid
            // uses 0, so only RangeMin can make it back off.
            float gap = style switch { Style.Marksman => 9f, Style.Coward => 8f, Style.Soldier => 4.5f, Style.Droid => 0f, _ => 5.5f };
            gap = Mathf.Max(gap, st.RangeMin);

            if (dist < gap)
            {
                // Retreat mixes in 0.35 of side, so flipping Sign half the time varies the drift
                // direction.
                if (UnityEngine.Random.value < 0.5f) st.Sign = -st.Sign;
                // Short retreats, so each step reads the range afresh.
                Set(st, Move.Retreat, now, UnityEngine.Random.Range(1f, 1.6f));
            }
            else if (dist > outer || !line)
            {
                // Out of range or without line of sight, droids march a short step. Other styles
                // clear the move, which returns movement to the native AI.
                if (style == Style.Droid) { Set(st, Move.March, now, 0.6f); }
                else st.Move = Move.None;
            }
            else
            {
                // An unexpired Hold is left to run out rather than rolled again.
                if (st.Move == Move.Hold && now < st.Until) return;
                // After a sidestep or with no move, the mob always holds. Otherwise a hold has a
                // 30% chance, so holds and sidesteps alternate. Droids only hold.
                bool pause = style == Style.Droid || st.Move == Move.Sidestep || st.Move == Move.None || UnityEngine.Random.value < 0.3f;
                if (pause)
                {
                    float hold = style switch { Style.Soldier => UnityEngine.Random.Range(2.5f, 4f), Style.Droid => UnityEngine.Random.Range(3f, 5f), Style.Marksman => UnityEngine.Random.Range(3f, 5f), Style.Hunter => UnityEngine.Random.Range(1.3f, 2.2f), _ => UnityEngine.Random.Range(1.6f, 2.6f) };
                    Set(st, Move.Hold, now, hold);
                }
                else
                {
                    if (UnityEngine.Random.value < 0.4f) st.Sign = -st.Sign;
                    // If a wall lies within 3 units on the chosen side, the side flips; the other
                    // side is not checked.
                    if (Physics.Raycast(self.GetCenterPoint(), Vector3.Cross(Vector3.up, Flat(self.transform.position - target.transform.position)) * st.Sign, 3f, Mask, QueryTriggerInteraction.Ignore)) st.Sign = -st.Sign;
                    float s = style switch { Style.Soldier => UnityEngine.Random.Range(0.8f, 1.2f), Style.Marksman => UnityEngine.Random.Range(0.7f, 1f), _ => UnityEngine.Random.Range(1.2f, 1.8f) };
                    Set(st, Move.Sidestep, now, s);
                }
            }
            return;
        }

        // Melee.
        switch (style)
        {
            // Duelists alternate engaged phases, where the move is None and the native AI fights,
            // with circling phases. Beyond 9 units they drop out, and the phase is reset so it
            // restarts on approach.
            case Style.Duelist:
            case Style.FastDuelist:
                {
                    bool fast = style == Style.FastDuelist;
                    if (dist > 9f)
                    {
                        st.Move = Move.None;
                        st.PhaseUntil = 0f;
                        return;
                    }
                    // A fresh hit breaks the mob off into an immediate circle in a random
                    // direction, 70% of the time for fast duelists and 45% otherwise. Because
                    // Engage is set false, the next phase flip starts engaged.
                    if (hurt && UnityEngine.Random.value < (fast ? 0.7f : 0.45f))
                    {
                        st.Sign = UnityEngine.Random.value < 0.5f ? 1f : -1f;
                        st.Engage = false;
                        st.PhaseUntil = now + (fast ? 1f : 1.4f);
                        Set(st, Move.Circle, now, fast ? 1f : 1.4f);
                        return;
                    }
                    if (now >= st.PhaseUntil)
                    {
                        st.Engage = !st.Engage;
                        // An engaged phase lasts 1.8 to 3 seconds. Circling lasts 1.1 to 2 seconds
                        // for fast duelists and 2 to 3.4 otherwise.
                        st.PhaseUntil = now + (st.Engage ? UnityEngine.Random.Range(1.8f, 3f) : fast ? UnityEngine.Random.Range(1.1f, 2f) : UnityEngine.Random.Range(2f, 3.4f));
                        if (!st.Engage && UnityEngine.Random.value < 0.3f) st.Sign = -st.Sign;
                    }
                    if (st.Engage)
                    {
                        st.Move = Move.None;
                        return;
                    }
                    // The circle runs to the end of the phase, and the check near the top of Think
                    // leaves it alone until then.
                    Set(st, Move.Circle, now, st.PhaseUntil - now);
                    return;
                }
            case Style.Aggressor:
                // Aggressors stalk only between 2.8 and 12 units. Outside that band the move is
                // None.
                if (dist > 2.8f && dist < 12f)
                {
                    Set(st, Move.Stalk, now, 0.6f);
                    return;
                }
                st.Move = Move.None;
                return;
            case Style.Juggernaut:
                if (dist > 2.6f)
                {
                    Set(st, Move.Stalk, now, 0.6f);
                    return;
                }
                st.Move = Move.None;
                return;
            case Style.Raider:
                // CloseSince stamps when the raider came within range plus 0.8, and resets once it
                // leaves that band.
                if (dist < st.Range + 0.8f) { if (st.CloseSince < 0f) st.CloseSince = now; } else st.CloseSince = -1f;
                // Lingering close for more than 2.2 seconds, or a fresh hit with a 40% chance,
                // makes the raider fall back for 1.2 to 1.8 seconds.
                if ((st.CloseSince >= 0f && now - st.CloseSince > 2.2f) || (hurt && UnityEngine.Random.value < 0.4f))
                {
                    st.CloseSince = -1f;
                    st.Sign = UnityEngine.Random.value < 0.5f ? 1f : -1f;
                    Set(st, Move.Retreat, now, UnityEngine.Random.Range(1.2f, 1.8f));
                    return;
                }
                if (TryFlank(ai, target, dist, st, now)) return;
                break;
            case Style.Brute:
                if (TryFlank(ai, target, dist, st, now)) return;
                break;
        }

        // Shared tail: movement returns to the native AI unless the mob is farther than 3 units
        // from its target and crowded. In that case it steps 1.5 units along the push for 0.6
        // seconds.
        st.Move = Move.None;
        if (dist > 3f)
        {
            Vector3 push = Separation(ai, self.transform.position);
            // The push must exceed 0.5 in length, so a single neighbour counts only when it is
            // closer than 0.65 units.
            if (push.sqrMagnitude > 0.25f)
            {
                st.Point = self.transform.position + push.normalized * 1.5f;
                Set(st, Move.Spread, now, 0.6f);
            }
        }
    }

    // What weapon a humanoid is carrying now, re-read only when it changes. A projectile attack
    // counts as ranged, and the weapon's AI attack ranges set how far it fights from.
    private static void ReadWeapon(Humanoid h, State st)
    {
        // A non-humanoid reads as unarmed, which gives melee range 2.5.
        ItemDrop.ItemData cur = h != null ? h.GetCurrentWeapon() : null;
        // Compared by reference, so only a different item object triggers a re-read. Checked makes
        // the first call always read.
        if (st.Checked >= 0 && ReferenceEquals(cur, st.Weapon)) return;
        st.Checked = 1;
        st.Weapon = cur;
        st.Ranged = cur != null && cur.m_shared != null && cur.m_shared.m_attack != null
                    && cur.m_shared.m_attack.m_attackType == Attack.AttackType.Projectile;
        // The weapon's AI range is used when it is above 0.5; otherwise ranged weapons assume 15
        // and melee weapons 2.5.
        st.Range = cur != null && cur.m_shared != null && cur.m_shared.m_aiAttackRange > 0.5f ? cur.m_shared.m_aiAttackRange
                   : (st.Ranged ? 15f : 2.5f);
        st.RangeMin = cur != null && cur.m_shared != null ? Mathf.Max(0f, cur.m_shared.m_aiAttackRangeMin) : 0f;
    }

    // Attackers after the first on a target take a slot around it, measured from the leader's bearing.
    private static bool TryFlank(MonsterAI ai, Character target, float dist, State st, float now)
    {
        // Flanking applies only from 5.5 to 18 units; outside that band this returns false.
        if (dist < 5.5f || dist > 18f) return false;
        int slot = AttackerRank(ai, target, out var lead);
        // Rank 0 is the leader and gets no slot; only later ranks flank.
        if (slot <= 0 || lead == null) return false;
        Vector3 tp = target.transform.position;
        Vector3 from = lead.transform.position - tp; from.y = 0f;
        if (from.sqrMagnitude < 0.01f) return false;
        // Angles are turned from the leader's bearing. Rank 1 goes 65 degrees one way and rank 2
        // goes 65 the other. Ranks past 9 all share the last slot, -155.
        Vector3 off = Quaternion.Euler(0f, s_slots[Mathf.Min(slot, s_slots.Length - 1)], 0f) * from.normalized;
        // The flank point lies 3.2 units from the target.
        st.Point = tp + off * 3.2f;
        Set(st, Move.Flank, now, 3f);
        return true;
    }

    /// <summary>
    /// Sums pushes from every AI within 1.3 units on the ground plane. Each push is scaled linearly
    /// from 1 when touching to 0 at 1.3, so an AI at 0.65 units adds 0.5. Coincident ones are
    /// skipped to avoid dividing by zero.
    /// </summary>
    private static Vector3 Separation(MonsterAI me, Vector3 pos)
    {
        Vector3 push = Vector3.zero;
        foreach (BaseAI o in BaseAI.GetAllInstances())
        {
            if (o == null || o == me) continue;
            Vector3 d = pos - o.transform.position; d.y = 0f;
            float sq = d.sqrMagnitude;
            if (sq > 1.3f * 1.3f || sq < 0.0001f) continue;
            float len = Mathf.Sqrt(sq);
            push += (d / len) * ((1.3f - len) / 1.3f);
        }
        return push;
    }

    /// <summary>
    /// Counts living MonsterAIs within 22 units of the target that target it and have a lower
    /// instance ID than the caller. The lowest ID found becomes leader. The caller passes through
    /// the same filters, so if it has the lowest ID it is its own leader with rank 0.
    /// </summary>
    private static int AttackerRank(MonsterAI me, Character target, out MonsterAI leader)
    {
        leader = null;
        int mine = me.GetInstanceID();
        int ahead = 0;
        int lowest = int.MaxValue;
        Vector3 tp = target.transform.position;
        foreach (BaseAI o in BaseAI.GetAllInstances())
        {
            if (!(o is MonsterAI ma) || ma == null || ma.m_character == null || ma.m_character.IsDead()) continue;
            if ((ma.transform.position - tp).sqrMagnitude > 22f * 22f) continue;
            if (ma.GetTargetCreature() != target) continue;
            int id = ma.GetInstanceID();
            if (id < lowest) { lowest = id; leader = ma; }
            if (id < mine) ahead++;
        }
        return ahead;
    }

    // Eight bearings fanning out from straight away from the target, at two distances. The cheapest
    // spot reachable in a straight line and hidden from the target's head wins.
    private static bool FindCover(Character self, Character target, float minDist, out Vector3 best)
    {
        best = Vector3.zero;
        Vector3 pos = self.transform.position;
        Vector3 from = self.GetCenterPoint();
        // Sight is taken from the target's head, or from 0.6 above its centre when it has none.
        Vector3 sight = target.m_head != null ? target.m_head.position : target.GetCenterPoint() + Vector3.up * 0.6f;

        Vector3 fromFoe = pos - target.transform.position; fromFoe.y = 0f;
        // Bearing in degrees from the target to self, matching Quaternion.Euler yaw, where 0
        // points along +Z.
        float away = fromFoe.sqrMagnitude > 0.01f ? Mathf.Atan2(fromFoe.x, fromFoe.z) * Mathf.Rad2Deg : 0f;

        float bestCost = float.MaxValue;
        for (int pass = 0; pass < 2; pass++)
        {
            float reach = pass == 0 ? 5f : 8.5f;
            for (int i = 0; i < 8; i++)
            {
                // For i from 0 to 7 the offsets are 0, -45, 45, -90, 90, -135, 135 and -180
                // degrees from straight away.
                float ang = away + (i % 2 == 0 ? 1 : -1) * ((i + 1) / 2) * 45f;
                Vector3 p = pos + Quaternion.Euler(0f, ang, 0f) * Vector3.forward * reach;
                // Snaps the spot to ground height and skips spots more than 3 units above or below
                // the mob. Where no height is found, the flat point is kept.
                if (ZoneSystem.instance != null && ZoneSystem.instance.GetSolidHeight(p, out var h, 1000))
                {
                    if (Mathf.Abs(h - pos.y) > 3f) continue;
                    p.y = h;
                }
                // Spots within minDist of the target are rejected; Think passes 6.
                if ((p - target.transform.position).sqrMagnitude < minDist * minDist) continue;

                // Reachable means the line from the mob's centre to 0.8 above the spot is clear.
                // Hidden means something blocks the line from the target's sight to 1.2 above the
                // spot.
                if (Physics.Linecast(from, p + Vector3.up * 0.8f, Mask, QueryTriggerInteraction.Ignore)) continue;
                if (!Physics.Linecast(sight, p + Vector3.up * 1.2f, Mask, QueryTriggerInteraction.Ignore)) continue;

                // Cost favours bearings nearest straight away: i 0 scores 5 on the near ring and i
                // 7 scores 7.1. The far ring at 8.5 is tried only when the near ring found
                // nothing.
                float cost = reach + i * 0.3f;
                if (cost < bestCost) { bestCost = cost; best = p; }
            }
            if (bestCost < float.MaxValue) return true;
        }
        return false;
    }
}
