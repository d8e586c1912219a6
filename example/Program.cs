/*
 * Runs the host start with the config folder from the first argument, or BepInEx/config under the
 * program directory, then prints every scene prefab named STA_ that has a Character and every
 * ObjectDB item the host did not add itself.
 */
using System;
using System.IO;
using System.Linq;
using StarwarsMobs.Example;

// Starts the plug-in as the game does, then prints what the game holds.
string configPath = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "BepInEx", "config");
Host.Start(configPath);

var creatures = ZNetScene.instance.m_prefabs.Where(prefab => prefab.name.StartsWith("STA_") && prefab.GetComponent<Character>()).ToList();
Console.WriteLine($"Creatures ({creatures.Count}):");
foreach (var creature in creatures)
{
    Character character = creature.GetComponent<Character>();
    Console.WriteLine($"  {creature.name}: {Localization.instance.Localize(character.m_name)}, health {character.m_health}, {character.m_faction}");
}

// Except also drops duplicates, so an item held twice in ObjectDB is listed once.
var items = ObjectDB.instance.m_items.Except(Host.GameItems).ToList();
Console.WriteLine($"Items ({items.Count}):");
foreach (var item in items)
    Console.WriteLine($"  {item.name}: {Localization.instance.Localize(item.GetComponent<ItemDrop>().m_itemData.m_shared.m_name)}");
return 0;
