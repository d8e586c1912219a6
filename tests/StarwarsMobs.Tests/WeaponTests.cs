/*
 * Checks how mobs' weapons behave: ammo for mob launchers, the choice between primary and
 * secondary attacks, reload state after attacking, the super battle droid's cannon and the
 * keyboard shortcut helper. Tests build items in code with Launcher or DroidGun, put them in a
 * spawned mob's right hand and call StartAttack directly, then find the fired projectiles with
 * ShotsOf. Random choices repeat on every run because of the seed set in the base constructor, and
 * shortcut keys are released in a finally block so input state does not leak.
 */
using System.Linq;
using BepInEx.Configuration;
using UnityEngine;
using Xunit;
using Input = UnityEngine.Input;
using Object = UnityEngine.Object;

namespace StarwarsMobs.Tests;

public class WeaponTests : GameTest
{
    public WeaponTests(GameFixture fixture) : base(fixture)
    {
    }

    /// <summary>
    /// A projectile weapon of the given ammo type that fires the Tusken rifle projectile; the mob
    /// holding it carries no matching ammo.
    /// </summary>
    private static ItemDrop.ItemData Launcher(string ammoType) => new()
    {
        m_shared =
        {
            m_ammoType = ammoType,
            m_attack = { m_attackType = Attack.AttackType.Projectile, m_attackAnimation = "shoot", m_attackProjectile = ZNetScene.instance.GetPrefab("Tuskenrifle_proyectile") }
        }
    };

    private Projectile[] ShotsOf(Character owner)
    {
        // Every projectile owned by this character, inactive ones included; each is tracked so
        // Dispose destroys it.
        Projectile[] shots = Resources.FindObjectsOfTypeAll<Projectile>().Where(shot => shot.m_owner == owner).ToArray();
        foreach (Projectile shot in shots) Track(shot.gameObject);
        return shots;
    }

    [Fact]
    public void AMobsBowNeverRunsDry()
    {
        var tusken = Spawn<Humanoid>("STA_TUSKEN", Vector3.zero);
        ItemDrop.ItemData bow = Launcher("$ammo_arrows");

        // The mob carries no arrows, yet HaveAmmo is true.
        Assert.True(Attack.HaveAmmo(tusken, bow));
        ItemDrop.ItemData arrows = Attack.FindAmmo(tusken, bow);

        // FindAmmo adds a stack of ten wood arrows, and that stack is the only item in the mob's
        // inventory.
        Assert.Equal(("ArrowWood", 10), (arrows.m_dropPrefab.name, arrows.m_stack));
        Assert.Same(arrows, Assert.Single(tusken.m_inventory.m_inventory));
    }

    [Fact]
    public void AmmoFollowsTheAmmoTypeAndOnlyMobsGetIt()
    {
        var tusken = Spawn<Humanoid>("STA_TUSKEN", Vector3.zero);
        Assert.Equal("BoltBone", Attack.FindAmmo(tusken, Launcher("$ammo_bolts")).m_dropPrefab.name);
        Assert.Equal("ArrowWood", Attack.FindAmmo(tusken, Launcher("$ammo_firearrows")).m_dropPrefab.name);
        Assert.Equal("BoltBone", Attack.FindAmmo(tusken, Launcher("$ammo_heavybolt")).m_dropPrefab.name);
        // Darts get no item, but HaveAmmo still lets the mob fire.
        Assert.Null(Attack.FindAmmo(tusken, Launcher("$ammo_darts")));
        Assert.True(Attack.HaveAmmo(tusken, Launcher("$ammo_darts")));
        // Ammo the mob carries is used before any is added.
        ItemDrop.ItemData bolts = tusken.m_inventory.m_inventory[0];
        // The first lookup put BoltBone in slot 0; asking for bolts again returns that same item.
        Assert.Same(bolts, Attack.FindAmmo(tusken, Launcher("$ammo_bolts")));

        Player player = SpawnPlayer(new Vector3(10f, 0f, 0f));
        // A player's launcher gets nothing added.
        Assert.False(Attack.HaveAmmo(player, Launcher("$ammo_arrows")));
        Assert.Null(Attack.FindAmmo(player, Launcher("$ammo_arrows")));
    }

    [Fact]
    public void AMobWithOnlyASecondaryAttackUsesIt()
    {
        var mob = Spawn<Humanoid>("STA_TUSKENMELEE", Vector3.zero);
        // The primary has an empty animation, so only the secondary can play.
        mob.m_rightItem = new ItemDrop.ItemData { m_shared = { m_attack = { m_attackAnimation = "" }, m_secondaryAttack = { m_attackAnimation = "stab" } } };

        // The secondary is not requested, yet the attack starts.
        Assert.True(mob.StartAttack(null, false));

        Assert.Equal("stab", mob.m_currentAttack.m_attackAnimation);
    }

    [Fact]
    public void MobsPickTheSecondaryAtRandomButNeverWithSpears()
    {
        var mob = Spawn<Humanoid>("STA_TUSKENMELEE", Vector3.zero);
        string[] Attacks(Skills.SkillType skill)
        {
            mob.m_rightItem = new ItemDrop.ItemData { m_shared = { m_skillType = skill, m_attack = { m_attackAnimation = "swing" }, m_secondaryAttack = { m_attackAnimation = "stab" } } };
            // Forty tries give the random pick room to show both attacks; the seed makes the
            // sequence the same on each run.
            return Enumerable.Range(0, 40).Select(_ => mob.StartAttack(null, false) ? mob.m_currentAttack.m_attackAnimation : "").ToArray();
        }
        Assert.Contains("stab", Attacks(Skills.SkillType.None));
        Assert.Contains("swing", Attacks(Skills.SkillType.None));
        // Spears always use the primary.
        Assert.All(Attacks(Skills.SkillType.Spears), attack => Assert.Equal("swing", attack));

        // A held mob cannot start a new attack, so the choice is left alone.
        mob.Hold(1f);
        Assert.All(Attacks(Skills.SkillType.None), attack => Assert.Equal("swing", attack));
        var player = SpawnPlayer(new Vector3(10f, 0f, 0f));
        player.m_rightItem = mob.m_rightItem;
        // A player holding the same item gets the primary.
        Assert.True(player.StartAttack(null, false));
        Assert.Equal("swing", player.m_currentAttack.m_attackAnimation);
    }

    [Fact]
    public void AttacksClearReloadStateExceptOnCrossbowsAndFireBowsFullyDrawn()
    {
        var mob = Spawn<Humanoid>("STA_TUSKEN", Vector3.zero);
        bool ReloadLeft(Skills.SkillType skill)
        {
            // Marks the weapon loaded in both the field and the ZDO, then attacks; the two must
            // still agree afterwards.
            mob.m_rightItem = new ItemDrop.ItemData { m_shared = { m_skillType = skill, m_attack = { m_attackAnimation = "shoot", m_requiresReload = true } } };
            mob.m_weaponLoaded = true;
            mob.m_nview.GetZDO().Set(ZDOVars.s_weaponLoaded, true);
            Assert.True(mob.StartAttack(null, false));
            Assert.Equal(mob.m_weaponLoaded, mob.m_nview.GetZDO().m_bools[ZDOVars.s_weaponLoaded]);
            return mob.m_weaponLoaded;
        }
        // A plain weapon is unloaded by the attack, while a crossbow stays loaded.
        Assert.False(ReloadLeft(Skills.SkillType.None));
        Assert.True(ReloadLeft(Skills.SkillType.Crossbows));

        ItemDrop.ItemData bow = Launcher("$ammo_arrows");
        bow.m_shared.m_attack.m_bowDraw = true;
        bow.m_shared.m_attack.m_attackDrawPercentage = 0.6f;
        mob.m_rightItem = bow;
        Assert.True(mob.StartAttack(null, false));
        // A mob's bow shot acts as fully drawn: the stored draw goes back to 0 and the arrow
        // leaves at full projectile speed.
        Assert.Equal(0f, bow.m_shared.m_attack.m_attackDrawPercentage);
        Projectile arrow = Assert.Single(ShotsOf(mob));
        Assert.Equal(bow.m_shared.m_attack.m_projectileVel, arrow.m_vel.magnitude, 3);
    }

    /// <summary>
    /// Vectors count as equal within 0.001 m.
    /// </summary>
    private static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.001f, $"{expected} != {actual}");

    [Fact]
    public void TheDualCannonFiresBothBarrelsStraightAtTheTarget()
    {
        Player player = SpawnPlayer(new Vector3(10f, 0f, 20f));
        MonsterAI ai = SpawnMob("STA_SUPERBATLEDROID", Vector3.zero, player);
        var droid = (Humanoid)ai.m_character;
        Transform[] muzzles = droid.GetComponentsInChildren<Transform>(true);
        Transform left = muzzles.Single(t => t.name == "muzzle.l"), right = muzzles.Single(t => t.name == "muzzle.r");
        // Fixed barrel positions make the spawn points checkable.
        left.position = new Vector3(-0.6f, 1.5f, 0.4f);
        right.position = new Vector3(0.6f, 1.5f, 0.4f);
        droid.m_rightItem = DroidGun("SUPERBATLEDROIDATTACK1");

        Assert.True(droid.StartAttack(player, false));

        Projectile[] shots = ShotsOf(droid);
        Assert.Equal(2, shots.Length);
        // The right barrel fires first, then the left.
        Near(right.position, shots[0].transform.position);
        Near(left.position, shots[1].transform.position);
        foreach (Projectile shot in shots)
        {
            Assert.Equal(0f, shot.m_gravity);
            // Each shot flies without gravity at 40 m/s straight at the target's centre.
            Near((player.GetCenterPoint() - shot.transform.position).normalized * 40f, shot.m_vel);
        }
        Transform origin = droid.m_currentAttack.GetAttackOrigin();
        // The attack origin is also turned to face the target.
        Near((player.GetCenterPoint() - origin.position).normalized, origin.forward);
    }

    private static ItemDrop.ItemData DroidGun(string item) => new()
    {
        m_dropPrefab = ZNetScene.instance.GetPrefab(item),
        m_shared = { m_attack = { m_attackType = Attack.AttackType.Projectile, m_attackAnimation = "fire", m_projectileVel = 40f, m_attackProjectile = ZNetScene.instance.GetPrefab("BoltStarwars_projectilered") } }
    };

    [Fact]
    public void DroidMuzzlesAlternateAndFallBackToTheOtherBarrel()
    {
        Player player = SpawnPlayer(new Vector3(0f, 0f, 20f));
        var droid = (Humanoid)SpawnMob("STA_SUPERBATLEDROID1", Vector3.zero, player).m_character;
        Transform left = droid.GetComponentsInChildren<Transform>(true).Single(t => t.name == "muzzle.l");
        left.position = new Vector3(-0.6f, 1.5f, 0.4f);
        // With the right barrel gone, every shot comes from the left one.
        Object.Destroy(droid.GetComponentsInChildren<Transform>(true).Single(t => t.name == "muzzle.r").gameObject);
        droid.m_rightItem = DroidGun("SUPERBATLEDROIDATTACK1");
        Assert.True(droid.StartAttack(player, false));
        Assert.All(ShotsOf(droid), shot => Near(left.position, shot.transform.position));

        // The single gun keeps its spawn point and one shot, but still flies straight.
        var other = (Humanoid)SpawnMob("STA_SUPERBATLEDROID", new Vector3(5f, 0f, 0f), player).m_character;
        other.m_rightItem = DroidGun("SUPERBATLEDROIDATTACK");
        Assert.True(other.StartAttack(player, false));
        Projectile shot = Assert.Single(ShotsOf(other));
        // The single gun's shot spawns at the droid's own position.
        Near(other.transform.position, shot.transform.position);
        Assert.Equal(0f, shot.m_gravity);

        // Other mobs' shots keep their gravity.
        var tusken = (Humanoid)SpawnMob("STA_TUSKEN", new Vector3(-5f, 0f, 0f), player).m_character;
        tusken.m_rightItem = DroidGun("SUPERBATLEDROIDATTACK1");
        Assert.True(tusken.StartAttack(player, false));
        // A tusken firing the same item keeps gravity, so straight flight is limited to droids.
        Assert.NotEqual(0f, Assert.Single(ShotsOf(tusken)).m_gravity);
    }

    [Fact]
    public void ShortcutsFireOnlyWithTheirMainKeyAndEveryModifier()
    {
        var shortcut = new KeyboardShortcut(KeyCode.F, KeyCode.LeftShift);
        try
        {
            Input.SetKey(KeyCode.F, true);
            // F alone, without Left Shift, neither fires nor counts as held.
            Assert.False(shortcut.IsKeyDown() || shortcut.IsKeyHeld());
            Input.SetKey(KeyCode.F, false);
            Input.SetKey(KeyCode.LeftShift, true);
            Input.SetKey(KeyCode.F, true);
            Assert.True(shortcut.IsKeyDown() && shortcut.IsKeyHeld());
            FrameDriver.Step(0.02f);
            // After one frame the key is no longer newly down but is still held.
            Assert.False(shortcut.IsKeyDown());
            Assert.True(shortcut.IsKeyHeld());

            Input.SetKey(KeyCode.None, true);
            // A shortcut on KeyCode.None never fires, even with None pressed.
            Assert.False(new KeyboardShortcut(KeyCode.None).IsKeyDown() || new KeyboardShortcut().IsKeyHeld());
        }
        finally
        {
            // Releases every key used here so later tests start with no input held.
            foreach (KeyCode key in new[] { KeyCode.F, KeyCode.LeftShift, KeyCode.None }) Input.SetKey(key, false);
        }
    }
}
