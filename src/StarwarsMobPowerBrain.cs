/*
 * On the client that owns the mob's network view, each mob gets two cooldown-gated powers that
 * depend on its kind. Update thinks at most every 0.25 s and passes a series of gates (ownership,
 * bridge ready, kind enabled, mob able to act, live target within 30 m) before handing off to the
 * routine for its kind. Sith lightning and the Hunter net start a channel: while m_channelTarget
 * is set, Update calls Channel every frame and skips thinking. Init has to supply kind and tier;
 * Awake caches the components and a line-of-sight mask that all instances share. Tier and the
 * config multipliers scale both cooldowns and damage.
 */
using HarmonyLib;
using UnityEngine;

namespace StarwarsMobs
{
    // Picks and casts a mob's powers (Jedi push, Sith lightning, Tusken ion grenade/mine,
    // Hunter net) on the owning client. Effects and damage are delegated to VorBridge.
    public class StarwarsMobPowerBrain : MonoBehaviour
    {
        /// <summary>
        /// Shared by every brain; -1 means the mask is not built yet, and the first Awake builds
        /// it.
        /// </summary>
        private static int s_losMask = -1;

        private StarwarsMobPowers.Kind m_kind;
        private int m_tier;
        private MonsterAI m_ai;
        private Humanoid m_self;
        private ZNetView m_nview;
        private float m_nextThink;
        /// <summary>
        /// m_cdA and m_cdB are the times at which the kind's first and second power may next fire.
        /// </summary>
        private float m_cdA;
        private float m_cdB;
        /// <summary>
        /// Non-null means a channel is running, and Update then delegates to Channel every frame.
        /// </summary>
        private Character m_channelTarget;
        private float m_channelUntil;
        private float m_nextTick;
        private float m_nextPull;
        /// <summary>
        /// Nothing here lowers this count, so each Tusken places at most two mines.
        /// </summary>
        private int m_mines;
        private bool m_registered;

        internal void Init(StarwarsMobPowers.Kind kind, int tier)
        {
            m_kind = kind;
            // Clamped so that the tier branches in Cd and Dmg cover every value.
            m_tier = Mathf.Clamp(tier, 1, 3);
            // With a jitter of 4, the first power opens at now+4 and the second at now+7, so the
            // first casts are spread out and the second power trails the first by 3 s.
            float jitter = Random.Range(2f, 6f);
            m_cdA = Time.time + jitter;
            m_cdB = Time.time + jitter + 3f;
        }

        private void Awake()
        {
            m_ai = GetComponent<MonsterAI>();
            m_self = GetComponent<Humanoid>();
            m_nview = GetComponent<ZNetView>();
            if (s_losMask < 0) s_losMask = LayerMask.GetMask("Default", "static_solid", "terrain", "piece");
        }

        /// <summary>
        /// Example: base 11 with multiplier 1 at tier 3 gives 11 × 0.7 = 7.7 s; the multiplier is
        /// floored at 0.1.
        /// </summary>
        private float Cd(float baseSeconds) =>
            baseSeconds * Mathf.Max(0.1f, StarwarsMobPowers.CooldownMultiplier.Value)
            * (m_tier == 3 ? 0.7f : m_tier == 2 ? 0.85f : 1f);

        /// <summary>
        /// Example: 12 with multiplier 1 at tier 2 gives 14.4; a negative multiplier is clamped to
        /// 0, which means no damage.
        /// </summary>
        private float Dmg(float v) =>
            v * Mathf.Max(0f, StarwarsMobPowers.DamageMultiplier.Value) * (m_tier == 3 ? 1.5f : m_tier == 2 ? 1.2f : 1f);

        private void Update()
        {
            float now = Time.time;
            if (m_channelTarget != null)
            {
                Channel(now);
                return;
            }
            if (now < m_nextThink) return;
            // Set before the gates so that a failed gate still throttles thinking; some gates push
            // it further back.
            m_nextThink = now + 0.25f;

            // Only the owner acts, and a non-owner checks again once a second.
            if (m_ai == null || m_self == null || m_nview == null || !m_nview.IsValid() || !m_nview.IsOwner())
            {
                m_nextThink = now + 1f;
                return;
            }
            if (!VorBridge.Ready()) { m_nextThink = now + 2f; return; }

            // Register Force users with VOR once.
            if (!m_registered)
            {
                // Set before the invoke, so registration is tried only once even when
                // RegisterForceMob is null.
                m_registered = true;
                if (m_kind == StarwarsMobPowers.Kind.Jedi || m_kind == StarwarsMobPowers.Kind.Sith)
                    VorBridge.RegisterForceMob?.Invoke(m_self, m_kind == StarwarsMobPowers.Kind.Sith, m_tier);
            }

            // Per-profile master switch: a mob whose kind is disabled never acts.
            if (!StarwarsMobPowers.KindEnabled(m_kind)) { m_nextThink = now + 2f; return; }

            // These returns keep the 0.25 s throttle, so the mob retries soon after a clash,
            // attack or stagger.
            if (VorBridge.InClash(m_self)) return;
            if (m_self.IsDead() || m_self.InAttack() || m_self.IsStaggering() || !m_self.CanMove()) return;

            Character target = m_ai.GetTargetCreature();
            if (target == null || target.IsDead()) { m_nextThink = now + 0.75f; return; }
            Vector3 rel = target.transform.position - transform.position;
            float dist = rel.magnitude;
            if (dist > 30f) { m_nextThink = now + 0.75f; return; }

            switch (m_kind)
            {
                case StarwarsMobPowers.Kind.Jedi: Jedi(target, dist, now); break;
                case StarwarsMobPowers.Kind.Sith: Sith(target, dist, now); break;
                case StarwarsMobPowers.Kind.Tusken: Tusken(target, dist, now); break;
                case StarwarsMobPowers.Kind.Hunter: Hunter(target, dist, now); break;
            }
        }

        private bool Sees(Character target)
        {
            Vector3 a = m_self.GetCenterPoint();
            Vector3 b = target.GetCenterPoint();
            // Linecast is true when something on those layers blocks the line; triggers are
            // ignored.
            return !Physics.Linecast(a, b, s_losMask, QueryTriggerInteraction.Ignore);
        }

        private void Face(Character target)
        {
            Vector3 dir = target.transform.position - transform.position;
            dir.y = 0f;
            // Zeroing y turns the mob by yaw only; the threshold avoids LookRotation on a
            // near-zero vector.
            if (dir.sqrMagnitude > 0.01f) transform.rotation = Quaternion.LookRotation(dir.normalized);
        }

        // Jedi: a Force push shove when it closes in; a held push at mid range.
        private void Jedi(Character target, float dist, float now)
        {
            // The close shove takes priority; between 7 and 9 m the Jedi uses neither power.
            if (now >= m_cdA && dist < 7f && Sees(target))
            {
                Face(target);
                VorBridge.Push(m_self, target, false, Dmg(12f), 5f + m_tier, false);
                m_cdA = now + Cd(11f);
            }
            else if (now >= m_cdB && dist > 9f && dist < 18f && Sees(target))
            {
                Face(target);
                VorBridge.Push(m_self, target, true, Dmg(4f), dist, false);
                m_cdB = now + Cd(15f);
            }
        }

        // Sith: channelled lightning on a target at range; a Force push when they close in.
        private void Sith(Character target, float dist, float now)
        {
            if (now >= m_cdA && dist > 3f && dist < 14f && Sees(target))
            {
                Face(target);
                m_channelTarget = target;
                // The channel lasts 2.1 s at tier 1 and 3.1 s at tier 3.
                m_channelUntil = now + 1.6f + 0.5f * m_tier;
                // Zero lets the first lightning tick fire on the next frame.
                m_nextTick = 0f;
                m_cdA = now + Cd(12f);
            }
            else if (now >= m_cdB && dist < 6f && Sees(target))
            {
                Face(target);
                VorBridge.Push(m_self, target, false, Dmg(14f), 6f, true);
                m_cdB = now + Cd(13f);
            }
        }

        // Tusken: a lobbed ion grenade and a concealed ion mine in the target's path.
        private void Tusken(Character target, float dist, float now)
        {
            // Tuskens use their powers only against players.
            if (!(target is Player)) return;
            if (now >= m_cdA && dist > 6f && dist < 24f && Sees(target))
            {
                Face(target);
                // Aims where the target will be 0.6 s from now at its current velocity.
                Vector3 lead = target.transform.position + target.GetVelocity() * 0.6f;
                VorBridge.IonGrenade(m_self, lead, 3.5f, 7f);
                m_cdA = now + Cd(16f);
            }
            else if (now >= m_cdB && m_mines < 2 && dist > 8f && dist < 30f)
            {
                // The mine goes 35% of the way from the mob to the target and is snapped to ground
                // height when one is found.
                Vector3 spot = Vector3.Lerp(transform.position, target.transform.position, 0.35f);
                if (ZoneSystem.instance != null && ZoneSystem.instance.GetSolidHeight(spot, out float gh, 1000))
                    spot.y = gh;
                VorBridge.IonMine(spot, 90f, 3f, 9f);
                m_mines++;
                m_cdB = now + Cd(35f);
            }
        }

        // Hunter: a ranged net shot (sometimes a miss), then a channelled hold and pull.
        private void Hunter(Character target, float dist, float now)
        {
            // The cooldown is spent before the hit check, so a miss also costs the full cooldown.
            if (now < m_cdA || dist < 3.5f || dist > 17f) return;
            m_cdA = now + Cd(20f);
            Face(target);
            // The net misses when there is no line of sight, and otherwise with a 15% chance.
            if (!Sees(target) || Random.value < 0.15f)
            {
                VorBridge.NetMiss(m_self, target.GetCenterPoint() + Random.insideUnitSphere);
                return;
            }
            VorBridge.NetHold(m_self, target, true, 1f);
            m_channelTarget = target;
            m_channelUntil = now + 1.8f + 0.4f * m_tier;
            // The first hold refresh comes 0.5 s in and the first pull 0.35 s in.
            m_nextTick = now + 0.5f;
            m_nextPull = now + 0.35f;
        }

        private void Channel(float now)
        {
            Character t = m_channelTarget;
            // Any one of these conditions ends the channel; leaving 20 m of range counts as
            // breaking it.
            bool stop = t == null || t.IsDead() || m_self == null || m_self.IsDead() || m_self.IsStaggering()
                        || VorBridge.InClash(m_self) || m_nview == null || !m_nview.IsOwner() || now > m_channelUntil
                        || Vector3.Distance(transform.position, t.transform.position) > 20f;
            if (stop)
            {
                // Only Hunters release the target, and only while it is still alive.
                if (t != null && m_kind == StarwarsMobPowers.Kind.Hunter && m_self != null && !t.IsDead())
                    VorBridge.NetHold?.Invoke(m_self, t, false, 2.5f);                // release the net hold
                m_channelTarget = null;
                return;
            }
            Face(t);
            if (m_kind == StarwarsMobPowers.Kind.Sith)
            {
                if (now < m_nextTick) return;
                // A tick every 0.15 s gives about 14 lightning hits over a 2.1 s tier-1 channel.
                m_nextTick = now + 0.15f;
                VorBridge.Lightning(m_self, t, Dmg(2.2f));
            }
            else
            {
                // The hold is refreshed every 0.5 s and the target is pulled every 0.2 s, each on
                // its own timer.
                if (now >= m_nextTick) { m_nextTick = now + 0.5f; VorBridge.NetHold(m_self, t, false, 0.8f); }
                if (now >= m_nextPull) { m_nextPull = now + 0.2f; VorBridge.NetPull(m_self, t, 0.8f); }
            }
        }

        /// <summary>
        /// Drops the channel target reference when the brain is destroyed.
        /// </summary>
        private void OnDestroy() => m_channelTarget = null;
    }
}
