/*
 * Runs the host example in a separate process on a fresh config folder and checks what it prints,
 * the config file it writes and what the in-process game registered. A second test seeds an old
 * config to check that a stale section is dropped at start while other sections stay.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using StarwarsMobs.Example;
using UnityEngine;
using Xunit;

namespace StarwarsMobs.Tests;

public class StartTests : GameTest
{
    public StartTests(GameFixture fixture) : base(fixture)
    {
    }

    [Fact]
    public void StartRegistersEverythingAndWritesTheConfig()
    {
        // A subfolder of this run's temp folder, so the child process starts with no config file.
        string dir = Path.Combine(Fixture.ConfigPath, "start");
        string output = RunExample(dir);

        Assert.Contains("[Info:StarwarsMobs] Using config file: ", output);
        Assert.Contains("Registered passive NPC prefab 'NPC_Watto'.", output);
        Assert.DoesNotContain("failed during startup", output);
        Assert.Contains("Creatures (55):", output);
        Assert.Contains("Items (83):", output);
        string cfg = File.ReadAllText(Path.Combine(dir, "Norvalio.StarwarsMobs.cfg"));
        Assert.Contains("[1 - General]", cfg);
        Assert.Contains("Lock Configuration = On", cfg);
        Assert.Contains("[3 - Mob Powers]", cfg);
        // Multiline makes ^ match each line start; a creature section must list Health, Run Speed
        // and Walk Speed in that order, each optionally after a ## comment line.
        var creatureSections = Regex.Matches(cfg, @"^\[\d+ - STA_\w+\]\s+(## .*\s+)?Health = \S+\s+(## .*\s+)?Run Speed = \S+\s+(## .*\s+)?Walk Speed = \S+", RegexOptions.Multiline);
        Assert.Equal(55, creatureSections.Count);

        var scene = ZNetScene.instance;
        Assert.Equal(55, scene.m_prefabs.Count(p => p.name.StartsWith("STA_") && p.GetComponent<Humanoid>()));
        Assert.NotNull(scene.GetPrefab("NPC_Watto"));
        // 37 effects and NPC_Watto carry no game component; 4 projectiles.
        Assert.Equal(38, scene.m_prefabs.Count(p => p.GetComponent<MonoBehaviour>() == null));
        Assert.Equal(4, scene.m_prefabs.Count(p => p.GetComponent<Projectile>()));
        // Except drops the game's own items; 18 trophies plus 65 others give the 83 printed above.
        var items = ObjectDB.instance.m_items.Except(Host.GameItems).ToList();
        Assert.Equal(18, items.Count(i => i.name.StartsWith("STA_Trophy")));
        Assert.Equal(65, items.Count(i => !i.name.StartsWith("STA_Trophy")));
    }

    [Fact]
    public void OldSmartAiEntriesLeaveTheConfigAtStart()
    {
        string dir = Path.Combine(Fixture.ConfigPath, "old");
        Directory.CreateDirectory(dir);
        string cfg = Path.Combine(dir, "Norvalio.StarwarsMobs.cfg");
        // An old Smart AI section beside an unrelated section that has to survive.
        File.WriteAllText(cfg, "[4 - Smart AI]\n\nFlanking = On\n\n[9 - Other]\n\nKept = 1\n");

        RunExample(dir);

        string text = File.ReadAllText(cfg);
        Assert.DoesNotContain("4 - Smart AI", text);
        Assert.DoesNotContain("Flanking", text);
        Assert.Contains("Kept = 1", text);
    }
}
