// Stand-in for the game's characters: health, damage, being held, and the humanoid's weapon and
// attacks. Methods that the plug-in patches are never inlined.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class Character : MonoBehaviour
{
    public enum Faction
    {
        ForestMonsters,
        MountainMonsters,
        PlainsMonsters,
        MistlandsMonsters,
        Demon
    }

    public string m_name = "";
    public Faction m_faction;
    // The maximum health; the current health is kept apart.
    public float m_health = 10f;
    public float m_walkSpeed;
    public float m_runSpeed;
    public HitData.DamageModifiers m_damageModifiers;
    public Transform m_head;
    public ZNetView m_nview;
    public Vector3 m_currentVel;
    public float m_currentHealth;
    public float m_heldUntil;

    public virtual void Awake()
    {
        m_nview = GetComponent<ZNetView>();
        m_currentHealth = m_health;
    }

    public float GetHealth() => m_currentHealth;
    public void SetHealth(float health) => m_currentHealth = health;
    // No levels here, so the maximum is the base health.
    public float GetMaxHealth() => m_health;
    public bool IsDead() => m_currentHealth <= 0f;
    public virtual bool IsPlayer() => false;
    public Vector3 GetCenterPoint() => transform.position + Vector3.up;
    public Vector3 GetVelocity() => m_currentVel;

    // A held character (staggered, netted or stunned) stays so until the time runs out.
    public bool IsStaggering() => Time.time < m_heldUntil;
    public void Hold(float seconds) => m_heldUntil = Mathf.Max(m_heldUntil, Time.time + seconds);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Damage(HitData hit)
    {
        if (IsDead()) return;
        // The whole total comes off health here, with m_damageModifiers, blocking and stagger
        // ignored, unlike the game, where a character's resistances scale each damage type.
        m_currentHealth -= hit.GetTotalDamage();
    }
}

public class Humanoid : Character
{
    public Inventory m_inventory;
    // The weapon in hand.
    public ItemDrop.ItemData m_rightItem;
    public Attack m_currentAttack;
    public bool m_weaponLoaded;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Awake()
    {
        base.Awake();
        m_inventory = new Inventory();
    }

    public ItemDrop.ItemData GetCurrentWeapon() => m_rightItem;

    // Attacks resolve at once and there are no animations, so none of these states lasts.
    public bool InAttack() => false;
    public bool HaveQueuedChain() => false;
    public bool InDodge() => false;
    public bool CanMove() => true;
    public bool IsKnockedBack() => false;
    public bool InMinorAction() => false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool StartAttack(Character target, bool secondaryAttack)
    {
        ItemDrop.ItemData weapon = GetCurrentWeapon();
        if (weapon == null || !(secondaryAttack ? weapon.HaveSecondaryAttack() : weapon.HavePrimaryAttack())) return false;
        m_currentAttack = (secondaryAttack ? weapon.m_shared.m_secondaryAttack : weapon.m_shared.m_attack).Clone();
        // No stamina is checked or spent in this stub, unlike the game's attacks.
        return m_currentAttack.Start(this, weapon, 0f);
    }
}

public class Player : Humanoid
{
    public static Player m_localPlayer;
    private static readonly List<Player> s_players = new List<Player>();

    public override void Awake()
    {
        base.Awake();
        s_players.Add(this);
        // One player plays on this machine.
        if (m_localPlayer == null) m_localPlayer = this;
    }

    public void OnDestroy() => s_players.Remove(this);

    public static List<Player> GetAllPlayers() => s_players;

    public override bool IsPlayer() => true;
}

public class HitData
{
    public DamageTypes m_damage;
    public bool m_ranged;
    public float m_staggerMultiplier = 1f;
    public Character m_attacker;

    public Character GetAttacker() => m_attacker;
    public float GetTotalDamage() => m_damage.GetTotal();
    public void ApplyModifier(float multiplier) => m_damage.Modify(multiplier);

    public struct DamageTypes
    {
        public float m_blunt;
        public float m_slash;
        public float m_pierce;
        public float m_fire;
        public float m_frost;
        public float m_lightning;
        public float m_poison;
        public float m_spirit;

        public float GetTotal() => m_blunt + m_slash + m_pierce + m_fire + m_frost + m_lightning + m_poison + m_spirit;

        public void Modify(float multiplier)
        {
            m_blunt *= multiplier;
            m_slash *= multiplier;
            m_pierce *= multiplier;
            m_fire *= multiplier;
            m_frost *= multiplier;
            m_lightning *= multiplier;
            m_poison *= multiplier;
            m_spirit *= multiplier;
        }
    }

    public enum DamageModifier
    {
        Normal,
        Resistant,
        Weak,
        SlightlyResistant,
        SlightlyWeak
    }

    public struct DamageModifiers
    {
        public DamageModifier m_blunt;
        public DamageModifier m_slash;
        public DamageModifier m_pierce;
        public DamageModifier m_chop;
        public DamageModifier m_pickaxe;
        public DamageModifier m_fire;
        public DamageModifier m_frost;
        public DamageModifier m_lightning;
        public DamageModifier m_poison;
        public DamageModifier m_spirit;
    }
}
