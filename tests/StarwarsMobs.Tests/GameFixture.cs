using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using BepInEx;
using BepInEx.Configuration;
using StarwarsMobs.Example;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace StarwarsMobs.Tests;

/// <summary>
/// Starts the plug-in and the game once, exactly as the host example does.
/// </summary>
public sealed class GameFixture
{
    public GameFixture()
    {
        ConfigPath = Path.Combine(Path.GetTempPath(), "starwarsmobs-tests-" + Guid.NewGuid().ToString("N"));
        Host.Start(ConfigPath);
    }

    public string ConfigPath { get; }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}

/// <summary>
/// What a test does to the running game: spawn, give input, let frames pass. What it spawned is
/// destroyed after it.
/// </summary>
[Collection("Game")]
public abstract class GameTest : IDisposable
{
    private readonly List<GameObject> m_spawned = new();

    protected GameTest(GameFixture fixture)
    {
        Fixture = fixture;
        // Each test rolls the same dice on every run.
        UnityEngine.Random.InitState(7);
    }

    protected GameFixture Fixture { get; }
    protected static ConfigFile Config => Host.Plugins[0].Config;

    protected static ConfigEntry<T> Entry<T>(string section, string key) => Config.Bind(section, key, default(T));

    protected GameObject Track(GameObject go)
    {
        m_spawned.Add(go);
        return go;
    }

    protected T Spawn<T>(string prefabName, Vector3 position) where T : Component
    {
        GameObject mob = Object.Instantiate(ZNetScene.instance.GetPrefab(prefabName));
        mob.transform.position = position;
        m_spawned.Add(mob);
        return mob.GetComponent<T>();
    }

    protected Player SpawnPlayer(Vector3 position, float health = 1000f)
    {
        GameObject go = Object.Instantiate(Host.PlayerPrefab);
        go.transform.position = position;
        go.SetActive(true);
        m_spawned.Add(go);
        var player = go.GetComponent<Player>();
        player.SetHealth(health);
        return player;
    }

    protected MonsterAI SpawnMob(string prefabName, Vector3 position, Character target)
    {
        var ai = Spawn<MonsterAI>(prefabName, position);
        ai.m_targetCreature = target;
        return ai;
    }

    protected static void Run(float seconds, float step = 0.05f)
    {
        for (float t = 0f; t < seconds; t += step) FrameDriver.Step(step);
    }

    // Steps frames until the condition holds; false when the time runs out first.
    protected static bool RunUntil(Func<bool> condition, float seconds, float step = 0.05f)
    {
        for (float t = 0f; t < seconds; t += step)
        {
            FrameDriver.Step(step);
            if (condition()) return true;
        }
        return false;
    }

    protected static float Distance(Component a, Component b) => Vector3.Distance(a.transform.position, b.transform.position);

    public void Dispose()
    {
        foreach (GameObject go in m_spawned) Object.Destroy(go);
    }

    /// <summary>
    /// Runs the host example in its own process on the given config folder and returns what it
    /// printed.
    /// </summary>
    protected static string RunExample(string configPath)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "StarwarsMobs.Example.dll"));
        start.ArgumentList.Add(configPath);
        using Process process = Process.Start(start)!;
        string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output;
    }
}
