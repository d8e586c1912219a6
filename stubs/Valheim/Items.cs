// Stand-in for the game's items, inventory, attacks and projectiles. An attack resolves at once:
// a projectile attack fires its bursts together.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

public class ItemDrop : MonoBehaviour
{
    public ItemData m_itemData = new ItemData();

    public class ItemData
    {
        public SharedData m_shared = new SharedData();
        public GameObject m_dropPrefab;
        public int m_stack = 1;

        public bool HavePrimaryAttack() => !string.IsNullOrEmpty(m_shared.m_attack?.m_attackAnimation);
        public bool HaveSecondaryAttack() => !string.IsNullOrEmpty(m_shared.m_secondaryAttack?.m_attackAnimation);
        public ItemData Clone() => (ItemData)MemberwiseClone();

        public class SharedData
        {
            public string m_name = "";
            public string m_description = "";
            public float m_weight = 1f;
            public int m_maxStackSize = 1;
            public Sprite[] m_icons = Array.Empty<Sprite>();
            public HitData.DamageTypes m_damages;
            public Attack m_attack = new Attack();
            public Attack m_secondaryAttack = new Attack();
            public Skills.SkillType m_skillType;
            public string m_ammoType = "";
            public float m_aiAttackRange = 2f;
            public float m_aiAttackRangeMin;
        }
    }
}

public class Skills
{
    public enum SkillType
    {
        None,
        Spears,
        Crossbows
    }
}

public class Inventory
{
    public List<ItemDrop.ItemData> m_inventory = new List<ItemDrop.ItemData>();

    // Adds a stack of the item that ObjectDB holds under that name.
    public ItemDrop.ItemData AddItem(string name, int stack, int quality, int variant, long crafterID, string crafterName, bool pickedUp, bool silent)
    {
        GameObject prefab = ObjectDB.instance?.GetItemPrefab(name);
        if (prefab == null) return null;
        // Each call adds a new entry: this stub never merges into an existing stack and never runs
        // out of room, unlike the game's inventory, a grid of slots that can fill up.
        ItemDrop.ItemData item = prefab.GetComponent<ItemDrop>().m_itemData.Clone();
        item.m_stack = stack;
        item.m_dropPrefab = prefab;
        m_inventory.Add(item);
        return item;
    }
}

public class Attack
{
    public enum AttackType
    {
        Horizontal,
        Projectile
    }

    public AttackType m_attackType;
    public string m_attackAnimation = "";
    public GameObject m_attackProjectile;
    public float m_projectileVel = 10f;
    public float m_projectileVelMin = 2f;
    public int m_projectileBursts = 1;
    public float m_burstInterval;
    public bool m_bowDraw;
    public float m_attackDrawPercentage;
    public bool m_requiresReload;
    public Humanoid m_character;

    public Attack Clone() => (Attack)MemberwiseClone();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Start(Humanoid character, ItemDrop.ItemData weapon, float attackDrawPercentage)
    {
        m_character = character;
        if (m_attackType != AttackType.Projectile) return true;
        if (!string.IsNullOrEmpty(weapon.m_shared.m_ammoType))
        {
            if (!HaveAmmo(character, weapon)) return false;
            ItemDrop.ItemData ammo = FindAmmo(character, weapon);
            if (ammo == null) return false;
            if (--ammo.m_stack <= 0) character.m_inventory.m_inventory.Remove(ammo);
        }
        // A bow shoots faster the further it is drawn.
        float speed = m_bowDraw ? Mathf.Lerp(m_projectileVelMin, m_projectileVel, attackDrawPercentage) : m_projectileVel;
        for (int i = 0; i < m_projectileBursts; i++)
        {
            Transform origin = GetAttackOrigin();
            GameObject shot = Object.Instantiate(m_attackProjectile);
            shot.transform.position = origin.position;
            shot.transform.rotation = origin.rotation;
            shot.GetComponent<Projectile>().Setup(character, origin.forward * speed);
        }
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Transform GetAttackOrigin() => m_character.transform;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HaveAmmo(Humanoid character, ItemDrop.ItemData weapon) => AmmoIn(character, weapon) != null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ItemDrop.ItemData FindAmmo(Humanoid character, ItemDrop.ItemData weapon) => AmmoIn(character, weapon);

    private static ItemDrop.ItemData AmmoIn(Humanoid character, ItemDrop.ItemData weapon) =>
        character.m_inventory.m_inventory.Find(item => item.m_shared.m_ammoType == weapon.m_shared.m_ammoType && item.m_stack > 0);
}

public class Projectile : MonoBehaviour
{
    public float m_gravity = 5f;
    public Vector3 m_vel;
    public Character m_owner;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Setup(Character owner, Vector3 velocity)
    {
        m_owner = owner;
        m_vel = velocity;
    }

    public void FixedUpdate()
    {
        // Only moves and falls in this stub; it never hits or damages anything, unlike the game's
        // projectiles.
        float dt = Time.fixedDeltaTime;
        m_vel.y -= m_gravity * dt;
        transform.position += m_vel * dt;
    }
}
