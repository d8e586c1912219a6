/*
 * Checks the plug-in's combat behaviour on mobs spawned among the game classes. Each test places
 * players and mobs with SpawnPlayer, SpawnMob or Spawn, lets play go on with Run or
 * FrameDriver.Step, then asserts on speeds, attack intervals, the health a fixed 100-slash blow
 * takes, positions, or the damage modifiers a mob's name maps to. Config entries, prefabs and
 * Unity's random state outlive a test, so tests that change a config entry set it back in a
 * finally block, and the dodge tests seed Random first.
 */
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

namespace StarwarsMobs.Tests;

public class CombatTests : GameTest
{
    public CombatTests(GameFixture fixture) : base(fixture)
    {
    }

    /// <summary>
    /// A non-empty attack animation makes HavePrimaryAttack true; the style tests hand this
    /// projectile weapon, with its 15 m m_aiAttackRange, to a mob to make it fight as a shooter.
    /// </summary>
    private static ItemDrop.ItemData Blaster() => new()
    {
        m_shared = { m_attack = { m_attackType = Attack.AttackType.Projectile, m_attackAnimation = "shoot" }, m_aiAttackRange = 15f }
    };

    /// <summary>
    /// Keeps the default Horizontal type, so Attack.Start returns true at once with no projectile.
    /// </summary>
    private static ItemDrop.ItemData Sword() => new() { m_shared = { m_attack = { m_attackAnimation = "swing" } } };

    /// <summary>
    /// 100 slash and nothing else, so the health it takes off reads as the attacker's boost: 118
    /// means ×1.18, 100 means none.
    /// </summary>
    private static HitData Blow(Character attacker) => new() { m_attacker = attacker, m_damage = { m_slash = 100f } };

    [Fact]
    public void MobsTakeThePlayersBodyShaderAndKeepTheirTextures()
    {
        // Other tests spawn this prefab too, so its m_bodyModel points at the new body only for
        // this one spawn and is cleared straight after.
        GameObject prefab = ZNetScene.instance.GetPrefab("STA_JEDI");
        GameObject body = Track(new GameObject("body"));
        body.transform.SetParent(prefab.transform, false);
        var renderer = body.AddComponent<SkinnedMeshRenderer>();
        Texture skin = new(), robe = new();
        renderer.sharedMaterials = new[] { new Material(new Shader { name = "Standard" }) { mainTexture = skin }, new Material(new Shader { name = "Standard" }) { mainTexture = robe } };
        var art = prefab.GetComponent<VisEquipment>();
        art.m_bodyModel = renderer;

        var jedi = Spawn<VisEquipment>("STA_JEDI", Vector3.zero);
        art.m_bodyModel = null;

        // The copy gets Custom/Player on both slots with each texture kept, while the prefab's
        // renderer stays Standard, so the shared materials are left untouched.
        Material[] materials = jedi.m_bodyModel.sharedMaterials;
        Assert.Equal(2, materials.Length);
        Assert.All(materials, material => Assert.Same(Shader.Find("Custom/Player"), material.shader));
        Assert.Same(skin, materials[0].mainTexture);
        Assert.Same(robe, materials[1].mainTexture);
        Assert.Equal("Standard", renderer.sharedMaterials[0].shader.name);
    }

    // Another mod's clone of a mob, woken while CloneProfiles holds the given entries.
    private Humanoid Clone(string name, string cloneProfiles = "")
    {
        // Components are added while the object is inactive, so Unity holds back their Awake until
        // SetActive(true); by then m_poison is Weak and CloneProfiles holds the entries, and
        // finally empties it again even if activation throws.
        var clones = Entry<string>("3 - Mob Powers", "CloneProfiles");
        clones.Value = cloneProfiles;
        try
        {
            GameObject go = Track(new GameObject(name));
            go.SetActive(false);
            var humanoid = go.AddComponent<Humanoid>();
            go.AddComponent<MonsterAI>();
            humanoid.m_damageModifiers.m_poison = HitData.DamageModifier.Weak;
            go.SetActive(true);
            return humanoid;
        }
        finally
        {
            clones.Value = "";
        }
    }

    [Fact]
    public void ClonesTakeTheirOriginalsProfile()
    {
        // The first name reaches STA_WAMPA through its entry, the second through its prefix alone;
        // both come out frost Resistant.
        Assert.Equal(HitData.DamageModifier.Resistant, Clone("MySnowBeast", "MySnowBeast=STA_WAMPA").m_damageModifiers.m_frost);
        Assert.Equal(HitData.DamageModifier.Resistant, Clone("STA_WAMPA_Boss").m_damageModifiers.m_frost);
    }

    [Fact]
    public void CloneNamesResolveByEntryThenLongestPrefix()
    {
        const string entries = "STA_TROOPERSNOW_Elite=STA_UNKNOWN; Guard=STA_GAMORREAN";
        // An entry whose original is unknown falls back to the prefix match.
        Assert.Equal(HitData.DamageModifier.SlightlyResistant, Clone("STA_TROOPERSNOW_Elite", entries).m_damageModifiers.m_frost);
        Assert.Equal(HitData.DamageModifier.SlightlyResistant, Clone("Guard", entries).m_damageModifiers.m_poison);
        // The brute's name is longer than the acolyte's, which it starts with.
        Assert.Equal(HitData.DamageModifier.SlightlyResistant, Clone("STA_SITHACOLITYOBRUTE_X").m_damageModifiers.m_blunt);
        // A name with no entry and no matching prefix keeps the Weak poison set before Awake, so
        // an unmatched mob is left alone.
        Assert.Equal(HitData.DamageModifier.Weak, Clone("Greydwarf", entries).m_damageModifiers.m_poison);
    }

    [Fact]
    public void LowHealthFrenzyMakesAMobFasterAndHarder()
    {
        Player player = SpawnPlayer(new Vector3(0f, 0f, 30f));
        MonsterAI ai = SpawnMob("STA_GAMORREAN", Vector3.zero, player);
        Character pig = ai.m_character;
        ai.m_minAttackInterval = 2f;

        // At 30% health the pig frenzies: run 5.9 and walk 2.35 both rise by 1.18, the interval
        // drops from 2 to 1.1 s, and the blow takes 118 from 1000.
        pig.SetHealth(pig.m_health * 0.3f);
        Run(0.05f);
        Assert.Equal(5.9f * 1.18f, pig.m_runSpeed, 3);
        Assert.Equal(2.35f * 1.18f, pig.m_walkSpeed, 3);
        Assert.Equal(1.1f, ai.m_minAttackInterval, 3);
        player.Damage(Blow(pig));
        Assert.Equal(1000f - 118f, player.GetHealth(), 2);

        // Back at full health every value returns to its base and the next blow takes a plain 100,
        // 218 in all.
        pig.SetHealth(pig.m_health);
        Run(0.05f);
        Assert.Equal((5.9f, 2.35f, 2f), (pig.m_runSpeed, pig.m_walkSpeed, ai.m_minAttackInterval));
        player.Damage(Blow(pig));
        Assert.Equal(1000f - 218f, player.GetHealth(), 2);
    }

    [Fact]
    public void BossPhaseAndFrenzyTakeTheLargerBoostAndAnIntervalFloor()
    {
        Player player = SpawnPlayer(new Vector3(0f, 0f, 30f));
        MonsterAI droid = SpawnMob("STA_SUPERBATLEDROID", Vector3.zero, player);
        MonsterAI sith = SpawnMob("STA_DARTHTYRANUS", new Vector3(20f, 0f, 0f), player);
        // The droid's 0.4 s interval lets the floor show; the Sith starts at 2 s.
        droid.m_minAttackInterval = 0.4f;
        sith.m_minAttackInterval = 2f;

        // The droid has a boss phase only; the Sith lord is both in frenzy and in his boss phase.
        droid.m_character.SetHealth(droid.m_character.m_health * 0.5f);
        sith.m_character.SetHealth(sith.m_character.m_health * 0.4f);
        Run(0.05f);

        // Boss phase alone gives the droid ×1.15 speed, a ×1.08 blow and a 0.35 s interval; the
        // Sith gets ×1.18 speed, 1.1 s and a ×1.35 blow, so 108 + 135 = 243 comes off.
        Assert.Equal(6.4f * 1.15f, droid.m_character.m_runSpeed, 3);
        Assert.Equal(0.35f, droid.m_minAttackInterval, 3);
        Assert.Equal(7.7f * 1.18f, sith.m_character.m_runSpeed, 3);
        Assert.Equal(1.1f, sith.m_minAttackInterval, 3);
        player.Damage(Blow(droid.m_character));
        player.Damage(Blow(sith.m_character));
        Assert.Equal(1000f - 108f - 135f, player.GetHealth(), 2);
    }

    [Fact]
    public void AProfileWithoutSettingsRunsOnlyTactics()
    {
        Player player = SpawnPlayer(Vector3.zero);
        MonsterAI wampa = SpawnMob("STA_WAMPA", new Vector3(0f, 0f, 4f), player);
        // Spawned with no target, half a metre from the wampa.
        MonsterAI bystander = Spawn<MonsterAI>("STA_WAMPA", new Vector3(0.5f, 0f, 4f));

        wampa.m_character.SetHealth(wampa.m_character.m_health * 0.2f);
        Run(1f);

        // No frenzy and no extra damage, but its tactics still move it clear of the other.
        Assert.Equal(6.6f, wampa.m_character.m_runSpeed);
        // At 20% health the wampa still hits for a plain 100, leaving 900.
        player.Damage(Blow(wampa.m_character));
        Assert.Equal(900f, player.GetHealth(), 2);
        Assert.True(Distance(wampa, bystander) > 1.3f);
    }

    [Fact]
    public void AFearfulMobAtLowHealthFleesFromItsTarget()
    {
        Player player = SpawnPlayer(Vector3.zero);
        MonsterAI jawa = SpawnMob("STA_JAWA", new Vector3(0f, 0f, 5f), player);
        jawa.m_enableHuntPlayer = true;
        jawa.SetHuntPlayer(true);

        jawa.m_character.SetHealth(jawa.m_character.m_health * 0.5f);
        Run(1f);

        Assert.False(jawa.m_enableHuntPlayer);
        Assert.False(jawa.m_huntPlayer);
        Assert.True(Distance(jawa, player) > 10f);
    }

    [Fact]
    public void FearStartsOnlyAtItsThreshold()
    {
        Player player = SpawnPlayer(Vector3.zero);
        MonsterAI jawa = SpawnMob("STA_JAWA", new Vector3(0f, 0f, 5f), player);
        jawa.m_enableHuntPlayer = true;

        // At 56% of its health the jawa keeps hunting and stays exactly 5 m out.
        jawa.m_character.SetHealth(jawa.m_character.m_health * 0.56f);
        Run(1f);
        Assert.True(jawa.m_enableHuntPlayer);
        Assert.Equal(5f, Distance(jawa, player), 2);

        // m_health is the maximum, so these are 55% and then 100%: 55% sets fear off within one
        // short run, and full health turns hunting back on.
        jawa.m_character.SetHealth(jawa.m_character.m_health * 0.55f);
        Run(0.05f);
        Assert.False(jawa.m_enableHuntPlayer);
        jawa.m_character.SetHealth(jawa.m_character.m_health);
        Run(0.05f);
        Assert.True(jawa.m_enableHuntPlayer);
    }

    [Fact]
    public void ADodgingMobStepsAsideFromAPlayersSwingThenWaitsItsCooldown()
    {
        // Seeding Unity's Random makes its draws the same on every run.
        Random.InitState(11);
        Player player = SpawnPlayer(Vector3.zero);
        player.m_rightItem = Sword();
        MonsterAI droid = SpawnMob("STA_SUPERBATLEDROID", new Vector3(0f, 0f, 3f), player);
        Vector3 start = droid.transform.position;

        // Swings until the droid first leaves its start, at most 30 times; each StartAttack must
        // succeed, which the sword's animation ensures.
        for (int swing = 0; swing < 30 && Vector3.Distance(droid.transform.position, start) < 0.01f; swing++)
        {
            Assert.True(player.StartAttack(null, false));
            Run(0.05f);
        }
        Run(0.3f);
        Vector3 stepped = droid.transform.position;
        // 0.28 s at the droid's run speed of 6.4.
        Assert.InRange(Vector3.Distance(stepped, start), 1.5f, 2.2f);

        // A second swing at once leaves it where it stepped to for 0.3 s: the cooldown.
        player.StartAttack(null, false);
        Run(0.3f);
        Assert.Equal(stepped, droid.transform.position);
    }

    [Fact]
    public void OnlySwingsFromInFrontAndWithinRangeAreDodged()
    {
        Random.InitState(12);
        Player player = SpawnPlayer(Vector3.zero);
        // With the player at the origin facing +Z, one droid is 3 m behind, one 5.5 m ahead and
        // one about 4.24 m off at 45 degrees, so only the last is in front and within dodge range.
        MonsterAI behind = SpawnMob("STA_SUPERBATLEDROID", new Vector3(0f, 0f, -3f), player);
        MonsterAI far = SpawnMob("STA_SUPERBATLEDROID", new Vector3(0f, 0f, 5.5f), player);
        MonsterAI near = SpawnMob("STA_SUPERBATLEDROID", new Vector3(3f, 0f, 3f), player);

        // Drawing a bow is no swing.
        player.m_rightItem = new ItemDrop.ItemData { m_shared = { m_attack = { m_attackAnimation = "draw", m_bowDraw = true } } };
        Swing(player, 20);
        Assert.Equal(new Vector3(3f, 0f, 3f), near.transform.position);

        player.m_rightItem = Sword();
        Swing(player, 20);
        Assert.Equal(new Vector3(0f, 0f, -3f), behind.transform.position);
        Assert.Equal(new Vector3(0f, 0f, 5.5f), far.transform.position);
        Assert.NotEqual(new Vector3(3f, 0f, 3f), near.transform.position);
    }

    private static void Swing(Player player, int times)
    {
        // Each swing gets 0.05 s, and a last 0.3 s lets any sidestep finish.
        for (int swing = 0; swing < times; swing++)
        {
            player.StartAttack(null, false);
            Run(0.05f);
        }
        Run(0.3f);
    }

    [Fact]
    public void TheWeaponInHandOverridesTheStyle()
    {
        // A lightsaber duelist holding a blaster fights as a soldier and backs off inside 4.5 m.
        Player player = SpawnPlayer(Vector3.zero);
        MonsterAI jedi = SpawnMob("STA_JEDI", new Vector3(0f, 0f, 3f), player);
        ((Humanoid)jedi.m_character).m_rightItem = Blaster();

        Run(1f);

        Assert.True(Distance(jedi, player) > 6f);
    }

    [Fact]
    public void ShootersKeepTheirBand()
    {
        Player player = SpawnPlayer(Vector3.zero);
        MonsterAI rebel = SpawnMob("STA_REBELTROOPER", new Vector3(0f, 0f, 3f), player);
        ((Humanoid)rebel.m_character).m_rightItem = Blaster();
        Player far = SpawnPlayer(new Vector3(100f, 0f, 0f));
        MonsterAI droid = SpawnMob("STA_DROIDBATLE", new Vector3(100f, 0f, 20f), far);
        ((Humanoid)droid.m_character).m_rightItem = Blaster();

        Run(3f);

        // The rebel gives ground inside its 5.5 m gap; the droid marches in from out of range.
        Assert.True(Distance(rebel, player) > 6f);
        // The droid starts 20 m out and ends between 12 and 17 m, bracketing the blaster's 15 m
        // m_aiAttackRange.
        Assert.InRange(Distance(droid, far), 12f, 17f);
    }

    [Fact]
    public void ShootersInTheirBandSidestepBetweenHolds()
    {
        Player player = SpawnPlayer(Vector3.zero);
        var gunners = new MonsterAI[2];
        for (int i = 0; i < gunners.Length; i++)
        {
            // Two gunners 8 m apart, at x = -4 and 4, each 9 m out along +Z.
            gunners[i] = SpawnMob("STA_IMPERIALGUNNER", new Vector3(i * 8f - 4f, 0f, 9f), player);
            ((Humanoid)gunners[i].m_character).m_rightItem = Blaster();
        }
        // Both clocks start now, so even the first sidestep must follow a full hold.
        var stillSince = new[] { Time.time, Time.time };
        var moving = new bool[gunners.Length];
        int sidesteps = 0;

        for (int frame = 0; frame < 1500; frame++)
        {
            FrameDriver.Step(0.02f);
            for (int i = 0; i < gunners.Length; i++)
            {
                // A gunner is moving while m_moveDir is non-zero; each switch from still to moving
                // counts as a sidestep and must come over 2.4 s after it last stopped, a little
                // under the 2.5 s minimum to allow for the 0.02 s step.
                bool moves = gunners[i].m_moveDir.sqrMagnitude > 0f;
                if (moves && !moving[i])
                {
                    // A soldier's hold lasts 2.5 to 4 s.
                    Assert.True(Time.time - stillSince[i] > 2.4f);
                    sidesteps++;
                }
                if (!moves && moving[i]) stillSince[i] = Time.time;
                moving[i] = moves;
            }
        }

        // Over the 30 s of 1500 steps, the two gunners together must sidestep six times or more.
        Assert.True(sidesteps >= 6, $"{sidesteps} sidesteps");
    }

    [Fact]
    public void MeleeStylesCircleBreakOffFlankAndSpread()
    {
        // The Jedi's Force powers would push the target away.
        var powers = Entry<StarwarsMobsPlugin.Toggle>("3 - Mob Powers", "Enabled");
        powers.Value = StarwarsMobsPlugin.Toggle.Off;
        try
        {
            // Each group stands 100 m from the next so their fights stay apart.
            Player duelTarget = SpawnPlayer(Vector3.zero);
            MonsterAI jedi = SpawnMob("STA_JEDI", new Vector3(0f, 0f, 5f), duelTarget);
            Player raidTarget = SpawnPlayer(new Vector3(100f, 0f, 0f));
            MonsterAI raider = SpawnMob("STA_TUSKENMELEE", new Vector3(100f, 0f, 2f), raidTarget);
            Player flankTarget = SpawnPlayer(new Vector3(200f, 0f, 0f));
            MonsterAI leader = SpawnMob("STA_GAMORREAN", new Vector3(200f, 0f, 10f), flankTarget);
            MonsterAI flanker = SpawnMob("STA_GAMORREAN", new Vector3(200f, 0f, 12f), flankTarget);
            Player crowdTarget = SpawnPlayer(new Vector3(300f, 0f, 0f));
            MonsterAI crowded = SpawnMob("STA_GAMORREAN", new Vector3(300f, 0f, 4f), crowdTarget);
            MonsterAI bystander = Spawn<MonsterAI>("STA_GAMORREAN", new Vector3(300.5f, 0f, 4f));

            Run(2f);
            // The raider lingers in reach for 2.2 s, then breaks off.
            Assert.Equal(2f, Distance(raider, raidTarget), 2);
            // A mob bunched on another beyond striking range shifts clear.
            Assert.True(Distance(crowded, bystander) > 1.3f);
            // By 3.5 s in all the raider has broken off beyond 4 m.
            Run(1.5f);
            Assert.True(Distance(raider, raidTarget) > 4f);
            // The second attacker takes the slot 65 degrees off the leader's bearing, 3.2 m out.
            Vector3 slot = flankTarget.transform.position + Quaternion.Euler(0f, 65f, 0f) * Vector3.forward * 3.2f;
            // Euler(0, 65, 0) turns +Z by 65 degrees, so the slot is about (202.90, 0, 1.35): 3.2
            // × sin 65 ≈ 2.90 across, 3.2 × cos 65 ≈ 1.35 along.
            Assert.True(Vector3.Distance(flanker.transform.position, slot) < 1.5f);
            Assert.Equal(new Vector3(200f, 0f, 10f), leader.transform.position);

            // The duelist circles its target rather than standing or closing in.
            Vector3 start = jedi.transform.position;
            Run(6f);
            // Over six more seconds it moves more than 2 m yet stays 2 to 7 m from its target.
            Assert.True(Vector3.Distance(start, jedi.transform.position) > 2f);
            Assert.InRange(Distance(jedi, duelTarget), 2f, 7f);
        }
        finally
        {
            powers.Value = StarwarsMobsPlugin.Toggle.On;
        }
    }
}
