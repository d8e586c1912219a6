/*
 * Drives spawned Star Wars mobs against players frame by frame and checks each power by its
 * numbers: health lost, distance thrown or pulled, stagger state and mine count. Each test reads
 * outcomes through RunUntil and Run, so its assertions rest on the fixed random seed set in the
 * base constructor and on the time windows chosen here. Config switches changed in a test are set
 * back before it ends, because every test in the collection shares one running plug-in and its
 * config.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

namespace StarwarsMobs.Tests;

public class PowerTests : GameTest
{
    public PowerTests(GameFixture fixture) : base(fixture)
    {
    }

    /// <summary>
    /// Looks up a power switch in the "3 - Mob Powers" section of the shared config, so setting its
    /// Value changes the running plug-in at once.
    /// </summary>
    private static BepInEx.Configuration.ConfigEntry<StarwarsMobsPlugin.Toggle> Toggle(string key) =>
        Entry<StarwarsMobsPlugin.Toggle>("3 - Mob Powers", key);

    [Fact]
    public void AJediPushesAPlayerWhoClosesInAndHoldsAPushAtMidRange()
    {
        Player player = SpawnPlayer(new Vector3(0f, 0f, 5f));
        MonsterAI jedi = SpawnMob("STA_JEDI", Vector3.zero, player);
        // A second jedi and player 100 m away run in the same frames, so the mid-range push is
        // watched alongside the close one.
        Player far = SpawnPlayer(new Vector3(100f, 0f, 12f));
        MonsterAI farJedi = SpawnMob("STA_JEDI", new Vector3(100f, 0f, 0f), far);

        // The opening delay is 2 to 6 s; a knight's push deals 12 x 1.2 and throws 7 m.
        float before = 0f;
        // The right side of || is always false and only records the distance; it runs on each
        // frame until the hit, so before holds the gap from the last frame before the push.
        Assert.True(RunUntil(() => player.GetHealth() < 1000f || (before = Distance(jedi, player)) < 0f, 7f));
        Assert.Equal(1000f - 14.4f, player.GetHealth(), 2);
        // A 7 m throw makes the gap grow by 6.5 to 7.5 m over that frame.
        Assert.InRange(Distance(jedi, player) - before, 6.5f, 7.5f);

        // At 9 to 18 m it holds a push across the gap, 3 s after its first power opened.
        Assert.True(RunUntil(() => far.GetHealth() < 1000f, 6f));
        Assert.Equal(1000f - 4.8f, far.GetHealth(), 2);
        // The held push leaves the far player 24 m away, having started 12 m off.
        Assert.Equal(24f, Distance(farJedi, far), 1);
    }

    [Fact]
    public void ASithLordChannelsLightningAtRangeAndPushesUpClose()
    {
        Player player = SpawnPlayer(new Vector3(0f, 0f, 8f));
        MonsterAI sith = SpawnMob("STA_DARTHTYRANUS", Vector3.zero, player);

        Assert.True(RunUntil(() => player.GetHealth() < 1000f, 7f));
        // Samples health ten times, 0.15 s apart, about one sample per expected tick.
        float[] ticks = Enumerable.Range(0, 10).Select(_ => { Run(0.15f); return player.GetHealth(); }).ToArray();
        // A lord's tick deals 2.2 x 1.5 every 0.15 s while the channel lasts.
        Assert.True(ticks.Zip(ticks.Skip(1), (a, b) => a - b).Count(drop => drop > 3f) >= 6);
        // The total loss divided by the 3.3 tick size must be a whole count; a loss of 33 gives
        // exactly 10 ticks.
        float lightning = (1000f - ticks[^1]) / 3.3f;
        Assert.Equal(System.MathF.Round(lightning), lightning, 2);

        // Once the 3.1 s channel is over, a target that closes in is pushed 6 m.
        player.transform.position = sith.transform.position + new Vector3(0f, 0f, 4f);
        float last = player.GetHealth(), drop = 0f;
        // C# reads the old value of last before the inner assignment, so drop is the loss of one
        // frame; lightning ticks of 3.3 never pass 10, only a push does.
        Assert.True(RunUntil(() => (drop = last - (last = player.GetHealth())) > 10f, 8f));
        Assert.Equal(21f, drop, 1);
        // The player started 4 m away, so more than 8 m shows the 6 m throw.
        Assert.True(Distance(sith, player) > 8f);
    }

    [Fact]
    public void ATuskenStunsWithAGrenadeAndPlacesAtMostTwoMines()
    {
        Player player = SpawnPlayer(new Vector3(0f, 0f, 12f));
        SpawnMob("STA_TUSKEN", Vector3.zero, player);

        // The grenade's stun shows as the player staggering.
        Assert.True(RunUntil(player.IsStaggering, 7f));
        Assert.True(RunUntil(() => Mines().Length == 1, 6f));
        // Mines lie a third of the way along, outside the player's reach, and last 90 s.
        Assert.InRange(Mines()[0].transform.position.z, 3f, 5f);
        // After 80 s more the first mine is still inside its 90 s life, so a count of two shows
        // that no third mine is placed.
        Run(80f, 0.1f);
        Assert.Equal(2, Mines().Length);
    }

    /// <summary>
    /// Finds mines by name among all loaded objects, inactive ones included, and tracks each so
    /// Dispose destroys it.
    /// </summary>
    private GameObject[] Mines() => Resources.FindObjectsOfTypeAll<GameObject>().Where(go => go.name == "VOR_IonMine").Select(Track).ToArray();

    [Fact]
    public void AnIonMineStunsThePlayerWhoStepsOnIt()
    {
        Player player = SpawnPlayer(new Vector3(0f, 0f, 12f));
        MonsterAI tusken = SpawnMob("STA_TUSKEN", Vector3.zero, player);
        Assert.True(RunUntil(() => Mines().Length == 1, 12f));
        // Eight seconds later the grenade stun has passed, so a stagger after this can only come
        // from the mine.
        Run(8f);
        Assert.False(player.IsStaggering());

        // Moves the player onto the mine; one 0.1 s step is enough to set it off.
        player.transform.position = Mines()[0].transform.position;
        Run(0.1f);

        Assert.True(player.IsStaggering());
        // The mine is used up by the trigger.
        Assert.Empty(Mines());
    }

    [Fact]
    public void ABountyHunterNetsHoldsAndPullsThePlayerThenLetsGo()
    {
        // Reseeds after the base constructor's 7, so this test's rolls follow their own fixed
        // sequence.
        Random.InitState(5);
        Player player = SpawnPlayer(new Vector3(0f, 0f, 12f));
        MonsterAI hunter = SpawnMob("STA_CADBANE", Vector3.zero, player);

        Assert.True(RunUntil(player.IsStaggering, 40f));
        Run(1.5f);
        Assert.True(player.IsStaggering());
        // Still held 1.5 s later, and pulled in from 12 m to between 6 and 9 m.
        Assert.InRange(Distance(hunter, player), 6f, 9f);

        // The channel lasts 3 s for Cad Bane; the net lets go 2.5 s after it ends.
        Assert.True(RunUntil(() => !player.IsStaggering(), 5f));
        // Under 3 m after release, so the pull went on through the hold.
        Assert.True(Distance(hunter, player) < 3f);
    }

    [Fact]
    public void PowersFollowTheSwitchesAndMultipliers()
    {
        var enabled = Toggle("Enabled");
        var jediForce = Toggle("JediForce");
        var cooldown = Entry<float>("3 - Mob Powers", "CooldownMultiplier");
        var damage = Entry<float>("3 - Mob Powers", "DamageMultiplier");
        // try/finally puts every setting back even if an assert fails, since later tests share
        // this config.
        try
        {
            Player player = SpawnPlayer(new Vector3(0f, 0f, 5f));
            MonsterAI jedi = SpawnMob("STA_JEDI", Vector3.zero, player);
            enabled.Value = StarwarsMobsPlugin.Toggle.Off;
            // Seven seconds cover the whole 2 to 6 s opening delay, so no hit means the master
            // switch blocks pushes.
            Assert.False(RunUntil(() => player.GetHealth() < 1000f, 7f));
            enabled.Value = StarwarsMobsPlugin.Toggle.On;
            jediForce.Value = StarwarsMobsPlugin.Toggle.Off;
            Assert.False(RunUntil(() => player.GetHealth() < 1000f, 3f));
            jediForce.Value = StarwarsMobsPlugin.Toggle.On;

            damage.Value = 2f;
            cooldown.Value = 0.1f;
            Assert.True(RunUntil(() => player.GetHealth() < 1000f, 3f));
            // A damage multiplier of 2 doubles the 14.4 push to 28.8.
            Assert.Equal(1000f - 28.8f, player.GetHealth(), 2);
            // 11 s x 0.1 x 0.85 later the next push is ready.
            player.transform.position = jedi.transform.position + new Vector3(0f, 0f, 5f);
            // The cooldown works out to 0.935 s, inside this 1.5 s window; the player is first put
            // back in range because the push threw it away.
            Assert.True(RunUntil(() => player.GetHealth() < 1000f - 28.8f, 1.5f));
        }
        finally
        {
            enabled.Value = jediForce.Value = StarwarsMobsPlugin.Toggle.On;
            cooldown.Value = damage.Value = 1f;
        }
    }

    /// <summary>
    /// A ranged hit of 5 pierce; tests read its stagger multiplier after Damage to see what the hit
    /// was changed to.
    /// </summary>
    private HitData Shot(Character shooter) => new() { m_ranged = true, m_attacker = shooter, m_damage = { m_pierce = 5f } };

    [Fact]
    public void AJawasShotStunsThePlayerAtMostOnceIn2_5Seconds()
    {
        Player player = SpawnPlayer(Vector3.zero);
        var jawa = Spawn<Character>("STA_JAWA", new Vector3(0f, 0f, 10f));

        HitData first = Shot(jawa);
        player.Damage(first);
        // A stun shows as a stagger multiplier of at least 100 on the hit itself.
        Assert.True(first.m_staggerMultiplier >= 100f);
        Run(1.4f);
        Assert.True(player.IsStaggering());
        Run(0.2f);
        // The stun ends between 1.4 and 1.6 s after the shot.
        Assert.False(player.IsStaggering());

        HitData second = Shot(jawa);
        player.Damage(second);
        // Only 1.6 s have passed since the first stun, under 2.5 s, so this hit is left as it was.
        Assert.Equal(1f, second.m_staggerMultiplier);
        Assert.False(player.IsStaggering());

        Run(1f);
        // 1.6 + 1 = 2.6 s since the first stun, past 2.5 s, so this shot stuns again.
        player.Damage(Shot(jawa));
        Assert.True(player.IsStaggering());
    }

    [Fact]
    public void OnlyJawaShotsOnPlayersStunAndTheSwitchTurnsThemOff()
    {
        Player player = SpawnPlayer(Vector3.zero);
        var jawa = Spawn<Character>("STA_JAWA", new Vector3(0f, 0f, 10f));
        var tusken = Spawn<Character>("STA_TUSKEN", new Vector3(0f, 0f, -10f));
        var blow = new HitData { m_attacker = jawa, m_damage = { m_blunt = 5f } };
        HitData other = Shot(tusken), atMob = Shot(jawa);

        player.Damage(blow);
        player.Damage(other);
        tusken.Damage(atMob);
        // A jawa's melee blow, another mob's shot and a jawa shot at a mob all keep multiplier 1.
        Assert.Equal((1f, 1f, 1f), (blow.m_staggerMultiplier, other.m_staggerMultiplier, atMob.m_staggerMultiplier));
        Assert.False(player.IsStaggering() || tusken.IsStaggering());

        var jawaIons = Toggle("JawaIonBlasters");
        jawaIons.Value = StarwarsMobsPlugin.Toggle.Off;
        HitData off = Shot(jawa);
        player.Damage(off);
        // Switched back on before asserting, so a failed assert cannot leave it off for later
        // tests.
        jawaIons.Value = StarwarsMobsPlugin.Toggle.On;
        Assert.Equal(1f, off.m_staggerMultiplier);
        Assert.False(player.IsStaggering());
    }
}
