// Stand-in for the game's world and registries: one owned network view, flat ground, the prefab
// and item registries, words per language, drops and spawn entries.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ZNetView : MonoBehaviour
{
    public ZDO m_zdo;

    public void Awake() => m_zdo = new ZDO();

    public bool IsValid() => m_zdo != null;
    // One player: this machine owns everything.
    public bool IsOwner() => true;
    public ZDO GetZDO() => m_zdo;
}

public class ZDO
{
    public Dictionary<int, bool> m_bools = new Dictionary<int, bool>();

    public void Set(int hash, bool value) => m_bools[hash] = value;
}

public static class ZDOVars
{
    public static readonly int s_weaponLoaded = "weaponLoaded".GetHashCode();
}

public class ZoneSystem : MonoBehaviour
{
    public static ZoneSystem instance;

    public void Awake() => instance = this;

    // The ground is flat, at height 0.
    public bool GetSolidHeight(Vector3 p, out float height, int heightMargin = 1000)
    {
        height = 0f;
        return true;
    }
}

public class ZNetScene : MonoBehaviour
{
    public static ZNetScene instance;
    public List<GameObject> m_prefabs = new List<GameObject>();
    public Dictionary<string, GameObject> m_namedPrefabs = new Dictionary<string, GameObject>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        instance = this;
        foreach (GameObject prefab in m_prefabs) m_namedPrefabs[prefab.name] = prefab;
    }

    public GameObject GetPrefab(string name) => m_namedPrefabs.TryGetValue(name, out GameObject prefab) ? prefab : null;
}

public class ObjectDB : MonoBehaviour
{
    public static ObjectDB instance;
    public List<GameObject> m_items = new List<GameObject>();
    private readonly Dictionary<string, GameObject> m_itemByName = new Dictionary<string, GameObject>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        instance = this;
        foreach (GameObject item in m_items) m_itemByName[item.name] = item;
    }

    public GameObject GetItemPrefab(string name) => m_itemByName.TryGetValue(name, out GameObject item) ? item : null;
}

public class Localization
{
    private static Localization s_instance;
    private readonly Dictionary<string, string> m_translations = new Dictionary<string, string>();
    private string m_language = "English";

    public static Localization instance => s_instance ??= new Localization();

    // Clears the words; whoever has words for the language adds them after this.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetupLanguage(string language)
    {
        m_language = language;
        m_translations.Clear();
    }

    public string GetSelectedLanguage() => m_language;

    public void AddWord(string key, string word) => m_translations[key] = word;

    /// <summary>
    /// Only a text that is a $ followed by a whole known key is replaced here; the game's Localize
    /// swaps each $ token inside a longer text.
    /// </summary>
    public string Localize(string text) =>
        text.StartsWith("$") && m_translations.TryGetValue(text.Substring(1), out string word) ? word : text;
}

public class CharacterDrop : MonoBehaviour
{
    public List<Drop> m_drops = new List<Drop>();

    public class Drop
    {
        public GameObject m_prefab;
        public int m_amountMin = 1;
        public int m_amountMax = 1;
        // 0 to 1.
        public float m_chance = 1f;
    }
}

public class SpawnSystem
{
    public static readonly List<SpawnData> s_spawners = new List<SpawnData>();

    public class SpawnData
    {
        public GameObject m_prefab;
        public Heightmap.Biome m_biome;
        public float m_spawnChance;
        public float m_spawnInterval;
        public int m_groupSizeMin = 1;
        public int m_groupSizeMax = 1;
        public int m_maxSpawned = 1;
    }
}

public class FejdStartup : MonoBehaviour
{
    public GameObject m_playerPrefab;

    /// <summary>
    /// Empty in this stub; the game's start screen does its setup in Awake.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
    }
}

public class VisEquipment : MonoBehaviour
{
    public SkinnedMeshRenderer m_bodyModel;
}

public class Heightmap
{
    [Flags]
    public enum Biome
    {
        None = 0,
        Mountain = 4,
        BlackForest = 8,
        Plains = 16,
        Mistlands = 512
    }
}
