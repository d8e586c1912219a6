// Replacement for the companion mod's public API, with the signatures that the plug-in binds by
// name. Each power works on the characters it is given: damage goes through Character.Damage with
// the caster as attacker, a push moves the target away and a pull toward the caster, and a net, a
// stun or an ion hit holds the target for the given time. Nothing here starts a clash.
using UnityEngine;

namespace Vikingsoldrepublic
{
    public static class VikingsoldrepublicApi
    {
        // "held" and "dark" only change how the push looks in the companion.
        public static void ForcePush(Humanoid caster, Character target, bool held, float damage, float distance, bool dark)
        {
            Hit(caster, target, new HitData.DamageTypes { m_blunt = damage });
            Vector3 away = target.transform.position - caster.transform.position;
            away.y = 0f;
            target.transform.position += away.normalized * distance;
        }

        public static void LightningTick(Humanoid caster, Character target, float damage) =>
            Hit(caster, target, new HitData.DamageTypes { m_lightning = damage });

        public static void NetHold(Humanoid hunter, Character target, bool caught, float seconds) => target.Hold(seconds);

        // The net lands at the point and catches nobody.
        public static void NetMiss(Humanoid hunter, Vector3 point)
        {
        }

        public static void NetPull(Humanoid hunter, Character target, float distance)
        {
            Vector3 toHunter = hunter.transform.position - target.transform.position;
            toHunter.y = 0f;
            // The pull stops at arm's length from the hunter.
            float step = Mathf.Min(distance, toHunter.magnitude - 1.5f);
            if (step > 0f) target.transform.position += toHunter.normalized * step;
        }

        public static void ThrowIonGrenade(Humanoid thrower, Vector3 point, float radius, float seconds) => StunPlayers(point, radius, seconds);

        public static void PlaceIonMine(Vector3 point, float lifetime, float radius, float seconds)
        {
            IonMine mine = new GameObject("VOR_IonMine").AddComponent<IonMine>();
            mine.transform.position = point;
            mine.m_until = Time.time + lifetime;
            mine.m_radius = radius;
            mine.m_seconds = seconds;
        }

        // A player's path is chosen in the companion's own menus, which are not here.
        public static string GetPath(Player player) => "";

        // The companion keeps Force users for its duels; no duel runs here.
        public static void RegisterForceMob(Character mob, bool sith, int tier)
        {
        }

        public static void IonStun(Character target, float seconds) => target.Hold(seconds);

        public static bool IsInClash(Character character) => false;

        // True when at least one player was stunned.
        internal static bool StunPlayers(Vector3 point, float radius, float seconds)
        {
            bool stunned = false;
            foreach (Player player in Player.GetAllPlayers())
            {
                if (Vector3.Distance(player.transform.position, point) > radius) continue;
                IonStun(player, seconds);
                stunned = true;
            }
            return stunned;
        }

        private static void Hit(Humanoid caster, Character target, HitData.DamageTypes damage) =>
            target.Damage(new HitData { m_damage = damage, m_attacker = caster });
    }

    // Goes off once, on the first player that comes within its radius while it lasts.
    public class IonMine : MonoBehaviour
    {
        public float m_until;
        public float m_radius;
        public float m_seconds;

        private void Update()
        {
            if (Time.time > m_until || VikingsoldrepublicApi.StunPlayers(transform.position, m_radius, m_seconds)) Destroy(gameObject);
        }
    }
}
