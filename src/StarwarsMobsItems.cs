/*
 * Loads the prefabs of the starwarsmobs asset bundle and adjusts them before the game uses them.
 * These are eighteen trophy items with English and Spanish text, sound and hit-effect prefabs,
 * projectiles, and the weapon items whose damage values are tuned here. Register runs straight
 * through, with null guards as its only branches. Each item is constructed, its shared data is
 * edited in place, and most prefabs are then passed to one of the MaterialReplacer registration
 * methods. The coloured hit effects are kept in locals so they can all be tinted in one pass once
 * loaded, and the weapon items come last.
 */
using BepInEx;
using HarmonyLib;
using UnityEngine;
using ItemManager;
using PieceManager;

namespace StarwarsMobs;

/// <summary>
/// Holds only the static Register method and keeps no fields, so every value it sets lives on the
/// loaded prefabs rather than on this class.
/// </summary>
internal class StarwarsMobsItems
{
  /// <summary>
  /// Every edit here lands on prefabs taken straight from the bundle, so it changes the template
  /// that each spawned copy starts from. Values written into m_shared belong to every instance of
  /// that item, not to a single drop, so a change to one block affects all such items in the world.
  /// </summary>
  internal static void Register(StarwarsMobsPlugin plugin)
  {
    // The first argument names the asset bundle and the second names the prefab inside it. Both
    // strings must match the bundle exactly, because nothing in this method tries another name
    // when one is wrong.
    Item item = new Item("starwarsmobs", "STA_TrophyWookie");
    // Only English and Spanish are given for each trophy's name and description. The text for each
    // language is set separately, so a change to one does not update the other.
    item.Name.English("Wookiee Trophy");
    item.Name.Spanish("Trofeo de Wookiee");
    item.Description.English("The severed head of a mighty Wookiee warrior.");
    item.Description.Spanish("La cabeza cortada de un poderoso guerrero Wookiee.");
    // Every trophy calls Snapshot, which in ItemManager renders an icon from the prefab's model.
    // None of the weapon items further down calls it.
    item.Snapshot();
    // The null-conditional chain yields null when the prefab has no ItemDrop component or that
    // component has no item data. The weight and stack edits are then skipped without any error,
    // and the item keeps the values stored in the bundle.
    ItemDrop.ItemData.SharedData shared = item.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared != null)
    {
      // Weight 2 with a stack of 10 is the common trophy setting. The GAMORREANCAPITAN and
      // NEIMOIDIANVICEROY trophies weigh 3 and the Wampa trophy weighs 4, so a full stack of ten
      // Wampa heads weighs 40 against 20 for most of the others.
      shared.m_weight = 2f;
      shared.m_maxStackSize = 10;
    }
    // From this trophy on, each trophy block ends with a MaterialReplacer registration chosen by
    // kind of model. STA_TrophyWookie above is the only trophy that gets none of these calls.
    Item item2 = new Item("starwarsmobs", "STA_TrophyDuros");
    item2.Name.English("Duros Trophy");
    item2.Name.Spanish("Trofeo de Duros");
    item2.Description.English("The severed head of a Duros.");
    item2.Description.Spanish("La cabeza cortada de un Duros.");
    item2.Snapshot();
    ItemDrop.ItemData.SharedData shared2 = item2.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared2 != null)
    {
      shared2.m_weight = 2f;
      shared2.m_maxStackSize = 10;
    }
    // RegisterArmoredHumanoidForShaderSwap receives the Duros, both Twilek, RODIAN, JAWA, both
    // GAMORREAN and ADMIRALACKBAR trophies. The call takes the loaded prefab object, so it has to
    // come after the Item constructor that produces it.
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item2.Prefab);
    // The female and male Twilek trophies are two separate prefabs. They differ only in their text
    // and share weight, stack size and registration.
    Item item3 = new Item("starwarsmobs", "STA_TrophyTwilekFemale");
    item3.Name.English("Female Twi'lek Trophy");
    item3.Name.Spanish("Trofeo de Twi'lek femenina");
    item3.Description.English("The severed head of a female Twi'lek.");
    item3.Description.Spanish("La cabeza cortada de una Twi'lek.");
    item3.Snapshot();
    ItemDrop.ItemData.SharedData shared3 = item3.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared3 != null)
    {
      shared3.m_weight = 2f;
      shared3.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item3.Prefab);
    // The Spanish name here is distinct from the female trophy's, so the two entries stay separate
    // in that language too.
    Item item4 = new Item("starwarsmobs", "STA_TrophyTwilekMale");
    item4.Name.English("Male Twi'lek Trophy");
    item4.Name.Spanish("Trofeo de Twi'lek masculino");
    item4.Description.English("The severed head of a male Twi'lek.");
    item4.Description.Spanish("La cabeza cortada de un Twi'lek.");
    item4.Snapshot();
    ItemDrop.ItemData.SharedData shared4 = item4.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared4 != null)
    {
      shared4.m_weight = 2f;
      shared4.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item4.Prefab);
    // The prefab name STA_TrophyRODIAN, with its upper-case tail, is the exact string looked up in
    // the bundle.
    Item item5 = new Item("starwarsmobs", "STA_TrophyRODIAN");
    item5.Name.English("Rodian Trophy");
    item5.Name.Spanish("Trofeo de Rodiano");
    item5.Description.English("The severed head of a Rodian.");
    item5.Description.Spanish("La cabeza cortada de un rodiano.");
    item5.Snapshot();
    ItemDrop.ItemData.SharedData shared5 = item5.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared5 != null)
    {
      shared5.m_weight = 2f;
      shared5.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item5.Prefab);
    // Both battle-droid trophies go through RegisterStarwarsCharacterMaterialFix instead of a
    // shader-swap registration. They are the only trophies that do.
    Item item6 = new Item("starwarsmobs", "STA_TrophyDROIDBATLE");
    item6.Name.English("Battle Droid Trophy");
    item6.Name.Spanish("Trofeo de droide de batalla");
    item6.Description.English("The salvaged head of a battle droid.");
    item6.Description.Spanish("La cabeza recuperada de un droide de batalla.");
    item6.Snapshot();
    ItemDrop.ItemData.SharedData shared6 = item6.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared6 != null)
    {
      shared6.m_weight = 2f;
      shared6.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterStarwarsCharacterMaterialFix(item6.Prefab);
    // STA_TrophyDROIDBATLE1 is a separate prefab from STA_TrophyDROIDBATLE, with its own icon and
    // text, but every stat and its registration match.
    Item item7 = new Item("starwarsmobs", "STA_TrophyDROIDBATLE1");
    item7.Name.English("Yellow Battle Droid Trophy");
    item7.Name.Spanish("Trofeo de droide de batalla amarillo");
    item7.Description.English("The salvaged head of a yellow battle droid.");
    item7.Description.Spanish("La cabeza recuperada de un droide de batalla amarillo.");
    item7.Snapshot();
    ItemDrop.ItemData.SharedData shared7 = item7.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared7 != null)
    {
      shared7.m_weight = 2f;
      shared7.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterStarwarsCharacterMaterialFix(item7.Prefab);
    // RegisterFurCreatureForShaderSwap receives the Tusken, NEUMONIANO, both EWOOK,
    // NEIMOIDIANVICEROY and Wampa trophies. The grouping comes from these calls alone, so moving a
    // trophy to another group only means changing its call.
    Item item8 = new Item("starwarsmobs", "STA_TrophyTusken");
    item8.Name.English("Tusken Trophy");
    item8.Name.Spanish("Trofeo Tusken");
    item8.Description.English("The severed head of a Tusken Raider.");
    item8.Description.Spanish("La cabeza cortada de un incursor Tusken.");
    item8.Snapshot();
    ItemDrop.ItemData.SharedData shared8 = item8.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared8 != null)
    {
      shared8.m_weight = 2f;
      shared8.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterFurCreatureForShaderSwap(item8.Prefab);
    // The JAWA trophy uses the armored-humanoid registration, not the fur group used by the Tusken
    // trophy just above.
    Item item9 = new Item("starwarsmobs", "STA_TrophyJAWA");
    item9.Name.English("Jawa Trophy");
    item9.Name.Spanish("Trofeo Jawa");
    item9.Description.English("The severed head of a Jawa scavenger.");
    item9.Description.Spanish("La cabeza cortada de un chatarrero Jawa.");
    item9.Snapshot();
    ItemDrop.ItemData.SharedData shared9 = item9.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared9 != null)
    {
      shared9.m_weight = 2f;
      shared9.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item9.Prefab);
    Item item10 = new Item("starwarsmobs", "STA_TrophyGAMORREAN");
    item10.Name.English("Gamorrean Warrior Trophy");
    item10.Name.Spanish("Trofeo de Gamorreano");
    item10.Description.English("The severed head of a fierce Gamorrean warrior.");
    item10.Description.Spanish("La cabeza cortada de un feroz gamorreano.");
    item10.Snapshot();
    ItemDrop.ItemData.SharedData shared10 = item10.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared10 != null)
    {
      shared10.m_weight = 2f;
      shared10.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item10.Prefab);
    // This prefab's English display name is the same string as the GAMORREAN trophy above, while
    // its Spanish text differs.
    Item item11 = new Item("starwarsmobs", "STA_TrophyGAMORREANCAPITAN");
    item11.Name.English("Gamorrean Warrior Trophy");
    item11.Name.Spanish("Trofeo de Gerrero Gamorreano");
    item11.Description.English("The severed head of a powerful Gamorrean Warrior.");
    item11.Description.Spanish("La cabeza cortada de un poderoso Guerrero gamorreano.");
    item11.Snapshot();
    ItemDrop.ItemData.SharedData shared11 = item11.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared11 != null)
    {
      // Weight 3 is one more than the ordinary GAMORREAN trophy. A stack of ten therefore weighs
      // 30 instead of 20.
      shared11.m_weight = 3f;
      shared11.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item11.Prefab);
    // The prefab name NEUMONIANO is looked up exactly as spelled here, independent of the display
    // text below it.
    Item item12 = new Item("starwarsmobs", "STA_TrophyNEUMONIANO");
    item12.Name.English("Neimoidian Warrior Trophy");
    item12.Name.Spanish("Trofeo de Guerrero Neimoidiano");
    item12.Description.English("The severed head of a Neimoidian warrior.");
    item12.Description.Spanish("La cabeza cortada de un guerrero neimoidiano.");
    item12.Snapshot();
    ItemDrop.ItemData.SharedData shared12 = item12.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared12 != null)
    {
      shared12.m_weight = 2f;
      shared12.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterFurCreatureForShaderSwap(item12.Prefab);
    // Both EWOOK trophies, plain and CHIEF, share weight 2, stack 10 and the fur registration.
    Item item13 = new Item("starwarsmobs", "STA_TrophyEWOOK");
    item13.Name.English("Ewok Trophy");
    item13.Name.Spanish("Trofeo Ewok");
    item13.Description.English("The severed head of an Ewok.");
    item13.Description.Spanish("La cabeza cortada de un Ewok.");
    item13.Snapshot();
    ItemDrop.ItemData.SharedData shared13 = item13.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared13 != null)
    {
      shared13.m_weight = 2f;
      shared13.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterFurCreatureForShaderSwap(item13.Prefab);
    Item item14 = new Item("starwarsmobs", "STA_TrophyEWOOKCHIEF");
    item14.Name.English("Ewok Chief Trophy");
    item14.Name.Spanish("Trofeo de Jefe Ewok");
    item14.Description.English("The severed head of an Ewok chief.");
    item14.Description.Spanish("La cabeza cortada de un jefe Ewok.");
    item14.Snapshot();
    ItemDrop.ItemData.SharedData shared14 = item14.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared14 != null)
    {
      shared14.m_weight = 2f;
      shared14.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterFurCreatureForShaderSwap(item14.Prefab);
    Item item15 = new Item("starwarsmobs", "STA_TrophyNEIMOIDIANVICEROY");
    item15.Name.English("Neimoidian Viceroy Trophy");
    item15.Name.Spanish("Trofeo de Virrey Neimoidiano");
    item15.Description.English("The severed head of a Neimoidian viceroy.");
    item15.Description.Spanish("La cabeza cortada de un virrey neimoidiano.");
    item15.Snapshot();
    ItemDrop.ItemData.SharedData shared15 = item15.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared15 != null)
    {
      // The NEIMOIDIANVICEROY trophy weighs 3, one more than the NEUMONIANO trophy, which goes
      // through the same fur registration.
      shared15.m_weight = 3f;
      shared15.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterFurCreatureForShaderSwap(item15.Prefab);
    // STA_TrophyYODA is the only trophy passed to the general RegisterGameObjectForShaderSwap with
    // an explicit ShaderType, UseUnityShader, instead of one of the per-kind helpers.
    Item item16 = new Item("starwarsmobs", "STA_TrophyYODA");
    item16.Name.English("Yoda Trophy");
    item16.Name.Spanish("Trofeo de Yoda");
    item16.Description.English("The severed head of the legendary Jedi Master Yoda.");
    item16.Description.Spanish("La cabeza cortada del legendario Maestro Jedi Yoda.");
    item16.Snapshot();
    ItemDrop.ItemData.SharedData shared16 = item16.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared16 != null)
    {
      shared16.m_weight = 2f;
      shared16.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterGameObjectForShaderSwap(item16.Prefab, MaterialReplacer.ShaderType.UseUnityShader);
    Item item17 = new Item("starwarsmobs", "STA_TrophyWampa");
    item17.Name.English("Wampa Trophy");
    item17.Name.Spanish("Trofeo de Wampa");
    item17.Description.English("The severed head of a ferocious Wampa.");
    item17.Description.Spanish("La cabeza cortada de un feroz Wampa.");
    item17.Snapshot();
    ItemDrop.ItemData.SharedData shared17 = item17.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared17 != null)
    {
      // Weight 4 is the heaviest trophy value in this method. A full stack of 10 weighs 40.
      shared17.m_weight = 4f;
      shared17.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterFurCreatureForShaderSwap(item17.Prefab);
    // STA_TrophyADMIRALACKBAR is the eighteenth and last trophy. Every later step registers
    // effects, sounds, projectiles or weapons.
    Item item18 = new Item("starwarsmobs", "STA_TrophyADMIRALACKBAR");
    item18.Name.English("Admiral Ackbar Trophy");
    item18.Name.Spanish("Trofeo del Almirante Ackbar");
    item18.Description.English("The severed head of Admiral Ackbar.");
    item18.Description.Spanish("La cabeza cortada del Almirante Ackbar.");
    item18.Snapshot();
    ItemDrop.ItemData.SharedData shared18 = item18.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared18 != null)
    {
      shared18.m_weight = 2f;
      shared18.m_maxStackSize = 10;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item18.Prefab);
    // Effect and sound prefabs are registered without an Item wrapper, so they get no display
    // text, icon or stats. Each line names the same starwarsmobs bundle and assets folder and
    // passes the same false flag. None of these returns is kept except the seven coloured hit
    // effects.
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "STA_Wookieedeath", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "STA_Wookieedeath1", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "STA_Wookieedeath2", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "STA_Wookieedeath3", false);
    // Sounds come in alerth, death and idle sets for each creature kind. Each name is registered
    // once, and nothing here checks the object returned.
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_wookie_alerth", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_wookie_death", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_wookie_idle", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_jawa_alerth", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_jawa_death", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_jawa_idle", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_tusken_alerth", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_tusken_death", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_tusken_idle", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_balltusken_hit1", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_mobsstarwarsrifle", false);
    // The red hit effect sits among the sound registrations but is kept in redHitEffect for the
    // tint pass further down. The variable must be assigned before that pass reads it, or the
    // method will not compile.
    GameObject redHitEffect = PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "vfx_Hitredblasternew", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_ewook_alerth", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_ewook_death", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_ewook_idle", false);
    // The WAMPA sound set has four entries, with howl added to the usual alerth, death and idle.
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_WAMPA_alerth", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_WAMPA_death", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_WAMPA_howl", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_WAMPA_idle", false);
    // Each coloured hit effect is held in its own variable for the emissive tint pass below.
    GameObject yellowHitEffect = PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "vfx_HitamarilloSta", false);
    GameObject blueHitEffect = PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "vfx_HitazulSta", false);
    GameObject whiteHitEffect = PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "vfx_HitblancoSta", false);
    GameObject purpleHitEffect = PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "vfx_HitmoradoSta", false);
    GameObject orangeHitEffect = PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "vfx_HitnaranjoSta", false);
    // greenHitEffect is the last of the seven effects held for tinting: red, yellow, blue, white,
    // purple, orange and green.
    GameObject greenHitEffect = PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "vfx_HitverdeSta", false);
    // The sabledeluz hit and swing sounds are registered once here, not once for each lightsaber
    // item further down.
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_sabledeluz_hit", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_sabledeluz_swing", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_DROIDBATLE_alerth", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_DROIDBATLE_death", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_DROIDBATLE_idle", false);
    // fx_Lava_explosion is the only prefab in this run without an sfx_ or vfx_ prefix. It uses the
    // same overload and flag as the others.
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "fx_Lava_explosion", false);
    // For the SUPERDROIDBATLE set only alerth and idle sounds appear, both with a trailing 1 in
    // the name.
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_SUPERDROIDBATLE_alerth1", false);
    PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle("starwarsmobs", "assets"), "sfx_SUPERDROIDBATLE_idle1", false);
    // The tint pass runs only after every coloured effect is loaded. The three-argument Color
    // constructor takes red, green and blue from 0 to 1 and leaves alpha at 1. For example,
    // yellowHitEffect gets red 1, green 0.78 and blue 0.08.
    MaterialReplacer.RegisterEmissiveVfx(yellowHitEffect, new Color(1f, 0.78f, 0.08f));
    MaterialReplacer.RegisterEmissiveVfx(blueHitEffect, new Color(0.08f, 0.48f, 1f));
    MaterialReplacer.RegisterEmissiveVfx(whiteHitEffect, new Color(0.92f, 0.96f, 1f));
    // The purple tint (0.58, 0.12, 1) is close to, but not the same as, the Macewindu blade colour
    // (0.56, 0.12, 1) below.
    MaterialReplacer.RegisterEmissiveVfx(purpleHitEffect, new Color(0.58f, 0.12f, 1f));
    MaterialReplacer.RegisterEmissiveVfx(orangeHitEffect, new Color(1f, 0.34f, 0.04f));
    // The red tint (1, 0.04, 0.015) is the same value used for the DARTHSION blades further down.
    // Keep the two in step if both reds should match.
    MaterialReplacer.RegisterEmissiveVfx(redHitEffect, new Color(1f, 0.04f, 0.015f));
    // The green tint (0.12, 1, 0.28) matches neither green blade colour below, (0.08, 1, 0.32) and
    // (0.28, 1, 0.12).
    MaterialReplacer.RegisterEmissiveVfx(greenHitEffect, new Color(0.12f, 1f, 0.28f));
    // Projectiles use the overload that takes the bundle name directly. These prefabs are only
    // reached by name, for example from attack data.
    PrefabManager.RegisterPrefab("starwarsmobs", "Tuskenrifle_proyectile");
    PrefabManager.RegisterPrefab("starwarsmobs", "BoltStarwars_projectilered");
    PrefabManager.RegisterPrefab("starwarsmobs", "BoltStarwars_projectilered1");
    // WAMPA_throw_projectile is registered here, before the wampa_throw weapon item further down.
    PrefabManager.RegisterPrefab("starwarsmobs", "WAMPA_throw_projectile");
    // The weapon items start here. Each sets Configurable to Stats before its damage edits, which
    // lets ItemManager expose the item's stats as configuration. None of them sets display text or
    // calls Snapshot.
    Item item19 = new Item("starwarsmobs", "TuskenRiffle");
    item19.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared19 = item19.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared19 != null)
    {
      // Each write replaces a whole damage field, and fire, frost, lightning, poison and spirit
      // are forced to 0. Damage types never named, such as chop, keep the bundle's values. For
      // TuskenRiffle, slash 35 plus pierce 25 gives 60 before armour.
      shared19.m_damages.m_slash = 35f;
      shared19.m_damages.m_pierce = 25f;
      shared19.m_damages.m_fire = 0f;
      shared19.m_damages.m_frost = 0f;
      shared19.m_damages.m_lightning = 0f;
      shared19.m_damages.m_poison = 0f;
      shared19.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item19.Prefab);
    // TuskenRiffleAttackPoke is a separate prefab with the same 35 slash and 25 pierce as
    // TuskenRiffle, so the two must be edited together to stay equal.
    Item item20 = new Item("starwarsmobs", "TuskenRiffleAttackPoke");
    item20.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared20 = item20.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared20 != null)
    {
      shared20.m_damages.m_slash = 35f;
      shared20.m_damages.m_pierce = 25f;
      shared20.m_damages.m_fire = 0f;
      shared20.m_damages.m_frost = 0f;
      shared20.m_damages.m_lightning = 0f;
      shared20.m_damages.m_poison = 0f;
      shared20.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item20.Prefab);
    // TuskenGaffi_Stick swaps slash for blunt: 40 blunt plus 20 pierce gives the same 60 total as
    // the Tusken rifle in a different mix. Its slash field is not written, so it keeps the bundle
    // value.
    Item item21 = new Item("starwarsmobs", "TuskenGaffi_Stick");
    item21.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared21 = item21.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared21 != null)
    {
      shared21.m_damages.m_blunt = 40f;
      shared21.m_damages.m_pierce = 20f;
      shared21.m_damages.m_fire = 0f;
      shared21.m_damages.m_frost = 0f;
      shared21.m_damages.m_lightning = 0f;
      shared21.m_damages.m_poison = 0f;
      shared21.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item21.Prefab);
    // JawaRifle deals 28 slash plus 18 pierce, 46 in all. That is 14 less than the Tusken rifle,
    // and JawaRiflepoke below repeats it.
    Item item22 = new Item("starwarsmobs", "JawaRifle");
    item22.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared22 = item22.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared22 != null)
    {
      shared22.m_damages.m_slash = 28f;
      shared22.m_damages.m_pierce = 18f;
      shared22.m_damages.m_fire = 0f;
      shared22.m_damages.m_frost = 0f;
      shared22.m_damages.m_lightning = 0f;
      shared22.m_damages.m_poison = 0f;
      shared22.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item22.Prefab);
    Item item23 = new Item("starwarsmobs", "JawaRiflepoke");
    item23.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared23 = item23.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared23 != null)
    {
      shared23.m_damages.m_slash = 28f;
      shared23.m_damages.m_pierce = 18f;
      shared23.m_damages.m_fire = 0f;
      shared23.m_damages.m_frost = 0f;
      shared23.m_damages.m_lightning = 0f;
      shared23.m_damages.m_poison = 0f;
      shared23.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item23.Prefab);
    // WOOKIERIFLE deals 40 slash plus 30 pierce, 70 in all, the highest of the rifle entries.
    Item item24 = new Item("starwarsmobs", "WOOKIERIFLE");
    item24.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared24 = item24.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared24 != null)
    {
      shared24.m_damages.m_slash = 40f;
      shared24.m_damages.m_pierce = 30f;
      shared24.m_damages.m_fire = 0f;
      shared24.m_damages.m_frost = 0f;
      shared24.m_damages.m_lightning = 0f;
      shared24.m_damages.m_poison = 0f;
      shared24.m_damages.m_spirit = 0f;
    }
    // The Tusken, Jawa and Wookie weapons use the armored-humanoid registration. The four WAMPA
    // weapon items that follow have no MaterialReplacer call.
    MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(item24.Prefab);
    // WAMPA_attack_claw deals 70 slash plus 15 blunt, 85 in all. Its pierce is not written and
    // keeps the bundle value.
    Item item25 = new Item("starwarsmobs", "WAMPA_attack_claw");
    item25.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared25 = item25.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared25 != null)
    {
      shared25.m_damages.m_slash = 70f;
      shared25.m_damages.m_blunt = 15f;
      shared25.m_damages.m_fire = 0f;
      shared25.m_damages.m_frost = 0f;
      shared25.m_damages.m_lightning = 0f;
      shared25.m_damages.m_poison = 0f;
      shared25.m_damages.m_spirit = 0f;
    }
    // The double claw deals 115 slash plus 25 blunt, 140 in all, about 1.65 times the single
    // claw's 85.
    Item item26 = new Item("starwarsmobs", "WAMPA_attack_clawdouble");
    item26.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared26 = item26.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared26 != null)
    {
      shared26.m_damages.m_slash = 115f;
      shared26.m_damages.m_blunt = 25f;
      shared26.m_damages.m_fire = 0f;
      shared26.m_damages.m_frost = 0f;
      shared26.m_damages.m_lightning = 0f;
      shared26.m_damages.m_poison = 0f;
      shared26.m_damages.m_spirit = 0f;
    }
    // WAMPA_taunt writes only blunt among the physical types, at 60. Slash and pierce keep
    // whatever the bundle holds.
    Item item27 = new Item("starwarsmobs", "WAMPA_taunt");
    item27.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared27 = item27.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared27 != null)
    {
      shared27.m_damages.m_blunt = 60f;
      shared27.m_damages.m_fire = 0f;
      shared27.m_damages.m_frost = 0f;
      shared27.m_damages.m_lightning = 0f;
      shared27.m_damages.m_poison = 0f;
      shared27.m_damages.m_spirit = 0f;
    }
    // wampa_throw, in lower case, is the only item here with a nonzero elemental value: frost 45.
    // Added to 95 blunt, that gives 140, the same total as the double claw.
    Item item28 = new Item("starwarsmobs", "wampa_throw");
    item28.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared28 = item28.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared28 != null)
    {
      shared28.m_damages.m_blunt = 95f;
      shared28.m_damages.m_fire = 0f;
      shared28.m_damages.m_frost = 45f;
      shared28.m_damages.m_lightning = 0f;
      shared28.m_damages.m_poison = 0f;
      shared28.m_damages.m_spirit = 0f;
    }
    // Each lightsaber user has four attack items: the base, 2hit, 3hitarriba and 3hitspin prefabs.
    // All four share one slash value and, where set, one blade colour, so changing a character
    // means editing four blocks together.
    Item item29 = new Item("starwarsmobs", "Macewindusableattack");
    item29.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared29 = item29.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared29 != null)
    {
      // Lightsaber items write slash only among the physical types. Pierce, blunt and chop keep
      // the bundle values, while the elemental types are zeroed as elsewhere.
      shared29.m_damages.m_slash = 115f;
      shared29.m_damages.m_fire = 0f;
      shared29.m_damages.m_frost = 0f;
      shared29.m_damages.m_lightning = 0f;
      shared29.m_damages.m_poison = 0f;
      shared29.m_damages.m_spirit = 0f;
    }
    // RegisterLightsaberBlade takes the prefab and a colour. The Macewindu sets all use purple
    // (0.56, 0.12, 1).
    MaterialReplacer.RegisterLightsaberBlade(item29.Prefab, new Color(0.56f, 0.12f, 1f));
    Item item30 = new Item("starwarsmobs", "Macewindusableattack2hit");
    item30.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared30 = item30.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared30 != null)
    {
      shared30.m_damages.m_slash = 115f;
      shared30.m_damages.m_fire = 0f;
      shared30.m_damages.m_frost = 0f;
      shared30.m_damages.m_lightning = 0f;
      shared30.m_damages.m_poison = 0f;
      shared30.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item30.Prefab, new Color(0.56f, 0.12f, 1f));
    Item item31 = new Item("starwarsmobs", "Macewindusableattack3hitarriba");
    item31.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared31 = item31.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared31 != null)
    {
      shared31.m_damages.m_slash = 115f;
      shared31.m_damages.m_fire = 0f;
      shared31.m_damages.m_frost = 0f;
      shared31.m_damages.m_lightning = 0f;
      shared31.m_damages.m_poison = 0f;
      shared31.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item31.Prefab, new Color(0.56f, 0.12f, 1f));
    Item item32 = new Item("starwarsmobs", "Macewindusableattack3hitspin");
    item32.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared32 = item32.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared32 != null)
    {
      shared32.m_damages.m_slash = 115f;
      shared32.m_damages.m_fire = 0f;
      shared32.m_damages.m_frost = 0f;
      shared32.m_damages.m_lightning = 0f;
      shared32.m_damages.m_poison = 0f;
      shared32.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item32.Prefab, new Color(0.56f, 0.12f, 1f));
    // The MASTERKIADIMUNDI sets deal 108 slash. Their blue (0.12, 0.44, 1) is reused for the
    // JEDIBLU and PADAWANBLU blades.
    Item item33 = new Item("starwarsmobs", "MASTERKIADIMUNDIsableattack");
    item33.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared33 = item33.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared33 != null)
    {
      shared33.m_damages.m_slash = 108f;
      shared33.m_damages.m_fire = 0f;
      shared33.m_damages.m_frost = 0f;
      shared33.m_damages.m_lightning = 0f;
      shared33.m_damages.m_poison = 0f;
      shared33.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item33.Prefab, new Color(0.12f, 0.44f, 1f));
    Item item34 = new Item("starwarsmobs", "MASTERKIADIMUNDIsableattack2hit");
    item34.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared34 = item34.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared34 != null)
    {
      shared34.m_damages.m_slash = 108f;
      shared34.m_damages.m_fire = 0f;
      shared34.m_damages.m_frost = 0f;
      shared34.m_damages.m_lightning = 0f;
      shared34.m_damages.m_poison = 0f;
      shared34.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item34.Prefab, new Color(0.12f, 0.44f, 1f));
    Item item35 = new Item("starwarsmobs", "MASTERKIADIMUNDIsableattack3hitarriba");
    item35.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared35 = item35.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared35 != null)
    {
      shared35.m_damages.m_slash = 108f;
      shared35.m_damages.m_fire = 0f;
      shared35.m_damages.m_frost = 0f;
      shared35.m_damages.m_lightning = 0f;
      shared35.m_damages.m_poison = 0f;
      shared35.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item35.Prefab, new Color(0.12f, 0.44f, 1f));
    Item item36 = new Item("starwarsmobs", "MASTERKIADIMUNDIsableattack3hitspin");
    item36.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared36 = item36.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared36 != null)
    {
      shared36.m_damages.m_slash = 108f;
      shared36.m_damages.m_fire = 0f;
      shared36.m_damages.m_frost = 0f;
      shared36.m_damages.m_lightning = 0f;
      shared36.m_damages.m_poison = 0f;
      shared36.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item36.Prefab, new Color(0.12f, 0.44f, 1f));
    // The MASTERPLOKON blue (0.08, 0.52, 1) differs from the other blade blue and from the blue
    // hit effect (0.08, 0.48, 1) in the green component.
    Item item37 = new Item("starwarsmobs", "MASTERPLOKONsableattack");
    item37.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared37 = item37.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared37 != null)
    {
      shared37.m_damages.m_slash = 108f;
      shared37.m_damages.m_fire = 0f;
      shared37.m_damages.m_frost = 0f;
      shared37.m_damages.m_lightning = 0f;
      shared37.m_damages.m_poison = 0f;
      shared37.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item37.Prefab, new Color(0.08f, 0.52f, 1f));
    Item item38 = new Item("starwarsmobs", "MASTERPLOKONsableattack2hit");
    item38.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared38 = item38.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared38 != null)
    {
      shared38.m_damages.m_slash = 108f;
      shared38.m_damages.m_fire = 0f;
      shared38.m_damages.m_frost = 0f;
      shared38.m_damages.m_lightning = 0f;
      shared38.m_damages.m_poison = 0f;
      shared38.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item38.Prefab, new Color(0.08f, 0.52f, 1f));
    Item item39 = new Item("starwarsmobs", "MASTERPLOKONsableattack3hitarriba");
    item39.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared39 = item39.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared39 != null)
    {
      shared39.m_damages.m_slash = 108f;
      shared39.m_damages.m_fire = 0f;
      shared39.m_damages.m_frost = 0f;
      shared39.m_damages.m_lightning = 0f;
      shared39.m_damages.m_poison = 0f;
      shared39.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item39.Prefab, new Color(0.08f, 0.52f, 1f));
    Item item40 = new Item("starwarsmobs", "MASTERPLOKONsableattack3hitspin");
    item40.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared40 = item40.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared40 != null)
    {
      shared40.m_damages.m_slash = 108f;
      shared40.m_damages.m_fire = 0f;
      shared40.m_damages.m_frost = 0f;
      shared40.m_damages.m_lightning = 0f;
      shared40.m_damages.m_poison = 0f;
      shared40.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item40.Prefab, new Color(0.08f, 0.52f, 1f));
    // The MASTERKITFISTO sets deal 110 slash, between the 108 and 115 tiers. Their green (0.08, 1,
    // 0.32) is shared with JEDIGREEN.
    Item item41 = new Item("starwarsmobs", "MASTERKITFISTOsableattack");
    item41.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared41 = item41.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared41 != null)
    {
      shared41.m_damages.m_slash = 110f;
      shared41.m_damages.m_fire = 0f;
      shared41.m_damages.m_frost = 0f;
      shared41.m_damages.m_lightning = 0f;
      shared41.m_damages.m_poison = 0f;
      shared41.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item41.Prefab, new Color(0.08f, 1f, 0.32f));
    Item item42 = new Item("starwarsmobs", "MASTERKITFISTOsableattack2hit");
    item42.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared42 = item42.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared42 != null)
    {
      shared42.m_damages.m_slash = 110f;
      shared42.m_damages.m_fire = 0f;
      shared42.m_damages.m_frost = 0f;
      shared42.m_damages.m_lightning = 0f;
      shared42.m_damages.m_poison = 0f;
      shared42.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item42.Prefab, new Color(0.08f, 1f, 0.32f));
    Item item43 = new Item("starwarsmobs", "MASTERKITFISTOsableattack3hitarriba");
    item43.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared43 = item43.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared43 != null)
    {
      shared43.m_damages.m_slash = 110f;
      shared43.m_damages.m_fire = 0f;
      shared43.m_damages.m_frost = 0f;
      shared43.m_damages.m_lightning = 0f;
      shared43.m_damages.m_poison = 0f;
      shared43.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item43.Prefab, new Color(0.08f, 1f, 0.32f));
    Item item44 = new Item("starwarsmobs", "MASTERKITFISTOsableattack3hitspin");
    item44.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared44 = item44.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared44 != null)
    {
      shared44.m_damages.m_slash = 110f;
      shared44.m_damages.m_fire = 0f;
      shared44.m_damages.m_frost = 0f;
      shared44.m_damages.m_lightning = 0f;
      shared44.m_damages.m_poison = 0f;
      shared44.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item44.Prefab, new Color(0.08f, 1f, 0.32f));
    // The MASTERYODA sets deal 115 slash, the same as Macewindu. Their green (0.28, 1, 0.12) is
    // shared with the MASTERQUIGONJINN sets.
    Item item45 = new Item("starwarsmobs", "MASTERYODAsableattack");
    item45.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared45 = item45.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared45 != null)
    {
      shared45.m_damages.m_slash = 115f;
      shared45.m_damages.m_fire = 0f;
      shared45.m_damages.m_frost = 0f;
      shared45.m_damages.m_lightning = 0f;
      shared45.m_damages.m_poison = 0f;
      shared45.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item45.Prefab, new Color(0.28f, 1f, 0.12f));
    Item item46 = new Item("starwarsmobs", "MASTERYODAsableattack2hit");
    item46.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared46 = item46.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared46 != null)
    {
      shared46.m_damages.m_slash = 115f;
      shared46.m_damages.m_fire = 0f;
      shared46.m_damages.m_frost = 0f;
      shared46.m_damages.m_lightning = 0f;
      shared46.m_damages.m_poison = 0f;
      shared46.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item46.Prefab, new Color(0.28f, 1f, 0.12f));
    Item item47 = new Item("starwarsmobs", "MASTERYODAsableattack3hitarriba");
    item47.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared47 = item47.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared47 != null)
    {
      shared47.m_damages.m_slash = 115f;
      shared47.m_damages.m_fire = 0f;
      shared47.m_damages.m_frost = 0f;
      shared47.m_damages.m_lightning = 0f;
      shared47.m_damages.m_poison = 0f;
      shared47.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item47.Prefab, new Color(0.28f, 1f, 0.12f));
    Item item48 = new Item("starwarsmobs", "MASTERYODAsableattack3hitspin");
    item48.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared48 = item48.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared48 != null)
    {
      shared48.m_damages.m_slash = 115f;
      shared48.m_damages.m_fire = 0f;
      shared48.m_damages.m_frost = 0f;
      shared48.m_damages.m_lightning = 0f;
      shared48.m_damages.m_poison = 0f;
      shared48.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item48.Prefab, new Color(0.28f, 1f, 0.12f));
    // The MASTERQUIGONJINN attacks deal 108 slash. Their 2hit and 3hitspin entries are spelled
    // MASTERQUIGONJINNA, and each string is looked up exactly as written.
    Item item49 = new Item("starwarsmobs", "MASTERQUIGONJINNsableattack");
    item49.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared49 = item49.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared49 != null)
    {
      shared49.m_damages.m_slash = 108f;
      shared49.m_damages.m_fire = 0f;
      shared49.m_damages.m_frost = 0f;
      shared49.m_damages.m_lightning = 0f;
      shared49.m_damages.m_poison = 0f;
      shared49.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item49.Prefab, new Color(0.28f, 1f, 0.12f));
    Item item50 = new Item("starwarsmobs", "MASTERQUIGONJINNAsableattack2hit");
    item50.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared50 = item50.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared50 != null)
    {
      shared50.m_damages.m_slash = 108f;
      shared50.m_damages.m_fire = 0f;
      shared50.m_damages.m_frost = 0f;
      shared50.m_damages.m_lightning = 0f;
      shared50.m_damages.m_poison = 0f;
      shared50.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item50.Prefab, new Color(0.28f, 1f, 0.12f));
    Item item51 = new Item("starwarsmobs", "MASTERQUIGONJINNsableattack3hitarriba");
    item51.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared51 = item51.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared51 != null)
    {
      shared51.m_damages.m_slash = 108f;
      shared51.m_damages.m_fire = 0f;
      shared51.m_damages.m_frost = 0f;
      shared51.m_damages.m_lightning = 0f;
      shared51.m_damages.m_poison = 0f;
      shared51.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item51.Prefab, new Color(0.28f, 1f, 0.12f));
    Item item52 = new Item("starwarsmobs", "MASTERQUIGONJINNAsableattack3hitspin");
    item52.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared52 = item52.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared52 != null)
    {
      shared52.m_damages.m_slash = 108f;
      shared52.m_damages.m_fire = 0f;
      shared52.m_damages.m_frost = 0f;
      shared52.m_damages.m_lightning = 0f;
      shared52.m_damages.m_poison = 0f;
      shared52.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item52.Prefab, new Color(0.28f, 1f, 0.12f));
    // The DARTHTYRANUS, AsajjVentress and SITHACOLITY sets get no RegisterLightsaberBlade call, so
    // nothing in this method touches their blade materials. DARTHTYRANUS deals 120 slash.
    Item item53 = new Item("starwarsmobs", "DARTHTYRANUSsableattack");
    item53.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared53 = item53.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared53 != null)
    {
      shared53.m_damages.m_slash = 120f;
      shared53.m_damages.m_fire = 0f;
      shared53.m_damages.m_frost = 0f;
      shared53.m_damages.m_lightning = 0f;
      shared53.m_damages.m_poison = 0f;
      shared53.m_damages.m_spirit = 0f;
    }
    Item item54 = new Item("starwarsmobs", "DARTHTYRANUSsableattack2hit");
    item54.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared54 = item54.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared54 != null)
    {
      shared54.m_damages.m_slash = 120f;
      shared54.m_damages.m_fire = 0f;
      shared54.m_damages.m_frost = 0f;
      shared54.m_damages.m_lightning = 0f;
      shared54.m_damages.m_poison = 0f;
      shared54.m_damages.m_spirit = 0f;
    }
    Item item55 = new Item("starwarsmobs", "DARTHTYRANUSsableattack3hitarriba");
    item55.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared55 = item55.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared55 != null)
    {
      shared55.m_damages.m_slash = 120f;
      shared55.m_damages.m_fire = 0f;
      shared55.m_damages.m_frost = 0f;
      shared55.m_damages.m_lightning = 0f;
      shared55.m_damages.m_poison = 0f;
      shared55.m_damages.m_spirit = 0f;
    }
    Item item56 = new Item("starwarsmobs", "DARTHTYRANUSsableattack3hitspin");
    item56.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared56 = item56.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared56 != null)
    {
      shared56.m_damages.m_slash = 120f;
      shared56.m_damages.m_fire = 0f;
      shared56.m_damages.m_frost = 0f;
      shared56.m_damages.m_lightning = 0f;
      shared56.m_damages.m_poison = 0f;
      shared56.m_damages.m_spirit = 0f;
    }
    // The AsajjVentress sets deal 100 slash, the lowest of the named duelists and 20 below
    // DARTHTYRANUS.
    Item item57 = new Item("starwarsmobs", "AsajjVentresssableattack");
    item57.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared57 = item57.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared57 != null)
    {
      shared57.m_damages.m_slash = 100f;
      shared57.m_damages.m_fire = 0f;
      shared57.m_damages.m_frost = 0f;
      shared57.m_damages.m_lightning = 0f;
      shared57.m_damages.m_poison = 0f;
      shared57.m_damages.m_spirit = 0f;
    }
    Item item58 = new Item("starwarsmobs", "AsajjVentresssableattack2hit");
    item58.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared58 = item58.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared58 != null)
    {
      shared58.m_damages.m_slash = 100f;
      shared58.m_damages.m_fire = 0f;
      shared58.m_damages.m_frost = 0f;
      shared58.m_damages.m_lightning = 0f;
      shared58.m_damages.m_poison = 0f;
      shared58.m_damages.m_spirit = 0f;
    }
    Item item59 = new Item("starwarsmobs", "AsajjVentresssableattack3hitarriba");
    item59.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared59 = item59.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared59 != null)
    {
      shared59.m_damages.m_slash = 100f;
      shared59.m_damages.m_fire = 0f;
      shared59.m_damages.m_frost = 0f;
      shared59.m_damages.m_lightning = 0f;
      shared59.m_damages.m_poison = 0f;
      shared59.m_damages.m_spirit = 0f;
    }
    Item item60 = new Item("starwarsmobs", "AsajjVentresssableattack3hitspin");
    item60.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared60 = item60.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared60 != null)
    {
      shared60.m_damages.m_slash = 100f;
      shared60.m_damages.m_fire = 0f;
      shared60.m_damages.m_frost = 0f;
      shared60.m_damages.m_lightning = 0f;
      shared60.m_damages.m_poison = 0f;
      shared60.m_damages.m_spirit = 0f;
    }
    // The DARTHSION sets deal 125 slash, the highest slash value in the method, above DARTHTYRANUS
    // at 120.
    Item item61 = new Item("starwarsmobs", "DARTHSIONsableattack");
    item61.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared61 = item61.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared61 != null)
    {
      shared61.m_damages.m_slash = 125f;
      shared61.m_damages.m_fire = 0f;
      shared61.m_damages.m_frost = 0f;
      shared61.m_damages.m_lightning = 0f;
      shared61.m_damages.m_poison = 0f;
      shared61.m_damages.m_spirit = 0f;
    }
    // This blade red is the same value as the red hit-effect tint above.
    MaterialReplacer.RegisterLightsaberBlade(item61.Prefab, new Color(1f, 0.04f, 0.015f));
    Item item62 = new Item("starwarsmobs", "DARTHSIONsableattack2hit");
    item62.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared62 = item62.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared62 != null)
    {
      shared62.m_damages.m_slash = 125f;
      shared62.m_damages.m_fire = 0f;
      shared62.m_damages.m_frost = 0f;
      shared62.m_damages.m_lightning = 0f;
      shared62.m_damages.m_poison = 0f;
      shared62.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item62.Prefab, new Color(1f, 0.04f, 0.015f));
    Item item63 = new Item("starwarsmobs", "DARTHSIONsableattack3hitarriba");
    item63.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared63 = item63.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared63 != null)
    {
      shared63.m_damages.m_slash = 125f;
      shared63.m_damages.m_fire = 0f;
      shared63.m_damages.m_frost = 0f;
      shared63.m_damages.m_lightning = 0f;
      shared63.m_damages.m_poison = 0f;
      shared63.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item63.Prefab, new Color(1f, 0.04f, 0.015f));
    Item item64 = new Item("starwarsmobs", "DARTHSIONsableattack3hitspin");
    item64.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared64 = item64.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared64 != null)
    {
      shared64.m_damages.m_slash = 125f;
      shared64.m_damages.m_fire = 0f;
      shared64.m_damages.m_frost = 0f;
      shared64.m_damages.m_lightning = 0f;
      shared64.m_damages.m_poison = 0f;
      shared64.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item64.Prefab, new Color(1f, 0.04f, 0.015f));
    // The JEDIBLU and JEDIGREEN sets each deal 72 slash, roughly two thirds of the 108 tier for
    // the named masters.
    Item item65 = new Item("starwarsmobs", "JEDIBLUsableattack");
    item65.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared65 = item65.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared65 != null)
    {
      shared65.m_damages.m_slash = 72f;
      shared65.m_damages.m_fire = 0f;
      shared65.m_damages.m_frost = 0f;
      shared65.m_damages.m_lightning = 0f;
      shared65.m_damages.m_poison = 0f;
      shared65.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item65.Prefab, new Color(0.12f, 0.44f, 1f));
    Item item66 = new Item("starwarsmobs", "JEDIBLUsableattack2hit");
    item66.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared66 = item66.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared66 != null)
    {
      shared66.m_damages.m_slash = 72f;
      shared66.m_damages.m_fire = 0f;
      shared66.m_damages.m_frost = 0f;
      shared66.m_damages.m_lightning = 0f;
      shared66.m_damages.m_poison = 0f;
      shared66.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item66.Prefab, new Color(0.12f, 0.44f, 1f));
    Item item67 = new Item("starwarsmobs", "JEDIBLUsableattack3hitarriba");
    item67.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared67 = item67.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared67 != null)
    {
      shared67.m_damages.m_slash = 72f;
      shared67.m_damages.m_fire = 0f;
      shared67.m_damages.m_frost = 0f;
      shared67.m_damages.m_lightning = 0f;
      shared67.m_damages.m_poison = 0f;
      shared67.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item67.Prefab, new Color(0.12f, 0.44f, 1f));
    Item item68 = new Item("starwarsmobs", "JEDIBLUsableattack3hitspin");
    item68.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared68 = item68.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared68 != null)
    {
      shared68.m_damages.m_slash = 72f;
      shared68.m_damages.m_fire = 0f;
      shared68.m_damages.m_frost = 0f;
      shared68.m_damages.m_lightning = 0f;
      shared68.m_damages.m_poison = 0f;
      shared68.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item68.Prefab, new Color(0.12f, 0.44f, 1f));
    // JEDIGREEN reuses the MASTERKITFISTO green, not the MASTERYODA green.
    Item item69 = new Item("starwarsmobs", "JEDIGREENsableattack");
    item69.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared69 = item69.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared69 != null)
    {
      shared69.m_damages.m_slash = 72f;
      shared69.m_damages.m_fire = 0f;
      shared69.m_damages.m_frost = 0f;
      shared69.m_damages.m_lightning = 0f;
      shared69.m_damages.m_poison = 0f;
      shared69.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item69.Prefab, new Color(0.08f, 1f, 0.32f));
    Item item70 = new Item("starwarsmobs", "JEDIGREENsableattack2hit");
    item70.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared70 = item70.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared70 != null)
    {
      shared70.m_damages.m_slash = 72f;
      shared70.m_damages.m_fire = 0f;
      shared70.m_damages.m_frost = 0f;
      shared70.m_damages.m_lightning = 0f;
      shared70.m_damages.m_poison = 0f;
      shared70.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item70.Prefab, new Color(0.08f, 1f, 0.32f));
    Item item71 = new Item("starwarsmobs", "JEDIGREENsableattack3hitarriba");
    item71.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared71 = item71.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared71 != null)
    {
      shared71.m_damages.m_slash = 72f;
      shared71.m_damages.m_fire = 0f;
      shared71.m_damages.m_frost = 0f;
      shared71.m_damages.m_lightning = 0f;
      shared71.m_damages.m_poison = 0f;
      shared71.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item71.Prefab, new Color(0.08f, 1f, 0.32f));
    Item item72 = new Item("starwarsmobs", "JEDIGREENsableattack3hitspin");
    item72.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared72 = item72.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared72 != null)
    {
      shared72.m_damages.m_slash = 72f;
      shared72.m_damages.m_fire = 0f;
      shared72.m_damages.m_frost = 0f;
      shared72.m_damages.m_lightning = 0f;
      shared72.m_damages.m_poison = 0f;
      shared72.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item72.Prefab, new Color(0.08f, 1f, 0.32f));
    // The PADAWANBLU sets deal 52 slash, 20 less than the JEDI sets, and reuse the
    // MASTERKIADIMUNDI blue.
    Item item73 = new Item("starwarsmobs", "PADAWANBLUsableattack");
    item73.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared73 = item73.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared73 != null)
    {
      shared73.m_damages.m_slash = 52f;
      shared73.m_damages.m_fire = 0f;
      shared73.m_damages.m_frost = 0f;
      shared73.m_damages.m_lightning = 0f;
      shared73.m_damages.m_poison = 0f;
      shared73.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item73.Prefab, new Color(0.12f, 0.44f, 1f));
    Item item74 = new Item("starwarsmobs", "PADAWANBLUsableattack2hit");
    item74.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared74 = item74.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared74 != null)
    {
      shared74.m_damages.m_slash = 52f;
      shared74.m_damages.m_fire = 0f;
      shared74.m_damages.m_frost = 0f;
      shared74.m_damages.m_lightning = 0f;
      shared74.m_damages.m_poison = 0f;
      shared74.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item74.Prefab, new Color(0.12f, 0.44f, 1f));
    Item item75 = new Item("starwarsmobs", "PADAWANBLUsableattack3hitarriba");
    item75.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared75 = item75.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared75 != null)
    {
      shared75.m_damages.m_slash = 52f;
      shared75.m_damages.m_fire = 0f;
      shared75.m_damages.m_frost = 0f;
      shared75.m_damages.m_lightning = 0f;
      shared75.m_damages.m_poison = 0f;
      shared75.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item75.Prefab, new Color(0.12f, 0.44f, 1f));
    Item item76 = new Item("starwarsmobs", "PADAWANBLUsableattack3hitspin");
    item76.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared76 = item76.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared76 != null)
    {
      shared76.m_damages.m_slash = 52f;
      shared76.m_damages.m_fire = 0f;
      shared76.m_damages.m_frost = 0f;
      shared76.m_damages.m_lightning = 0f;
      shared76.m_damages.m_poison = 0f;
      shared76.m_damages.m_spirit = 0f;
    }
    MaterialReplacer.RegisterLightsaberBlade(item76.Prefab, new Color(0.12f, 0.44f, 1f));
    // The SITHACOLITY sets deal 78 slash, six more than the JEDI sets, and have no blade colour
    // call.
    Item item77 = new Item("starwarsmobs", "SITHACOLITYsableattack");
    item77.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared77 = item77.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared77 != null)
    {
      shared77.m_damages.m_slash = 78f;
      shared77.m_damages.m_fire = 0f;
      shared77.m_damages.m_frost = 0f;
      shared77.m_damages.m_lightning = 0f;
      shared77.m_damages.m_poison = 0f;
      shared77.m_damages.m_spirit = 0f;
    }
    Item item78 = new Item("starwarsmobs", "SITHACOLITYsableattack2hit");
    item78.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared78 = item78.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared78 != null)
    {
      shared78.m_damages.m_slash = 78f;
      shared78.m_damages.m_fire = 0f;
      shared78.m_damages.m_frost = 0f;
      shared78.m_damages.m_lightning = 0f;
      shared78.m_damages.m_poison = 0f;
      shared78.m_damages.m_spirit = 0f;
    }
    Item item79 = new Item("starwarsmobs", "SITHACOLITYsableattack3hitarriba");
    item79.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared79 = item79.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared79 != null)
    {
      shared79.m_damages.m_slash = 78f;
      shared79.m_damages.m_fire = 0f;
      shared79.m_damages.m_frost = 0f;
      shared79.m_damages.m_lightning = 0f;
      shared79.m_damages.m_poison = 0f;
      shared79.m_damages.m_spirit = 0f;
    }
    Item item80 = new Item("starwarsmobs", "SITHACOLITYsableattack3hitspin");
    item80.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared80 = item80.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared80 != null)
    {
      shared80.m_damages.m_slash = 78f;
      shared80.m_damages.m_fire = 0f;
      shared80.m_damages.m_frost = 0f;
      shared80.m_damages.m_lightning = 0f;
      shared80.m_damages.m_poison = 0f;
      shared80.m_damages.m_spirit = 0f;
    }
    // The three SUPERBATLEDROIDATTACK items deal the same 35 slash and 25 pierce as TuskenRiffle.
    // None of them is registered with MaterialReplacer.
    Item item81 = new Item("starwarsmobs", "SUPERBATLEDROIDATTACK");
    item81.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared81 = item81.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared81 != null)
    {
      shared81.m_damages.m_slash = 35f;
      shared81.m_damages.m_pierce = 25f;
      shared81.m_damages.m_fire = 0f;
      shared81.m_damages.m_frost = 0f;
      shared81.m_damages.m_lightning = 0f;
      shared81.m_damages.m_poison = 0f;
      shared81.m_damages.m_spirit = 0f;
    }
    Item item82 = new Item("starwarsmobs", "SUPERBATLEDROIDATTACK1");
    item82.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared82 = item82.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared82 != null)
    {
      shared82.m_damages.m_slash = 35f;
      shared82.m_damages.m_pierce = 25f;
      shared82.m_damages.m_fire = 0f;
      shared82.m_damages.m_frost = 0f;
      shared82.m_damages.m_lightning = 0f;
      shared82.m_damages.m_poison = 0f;
      shared82.m_damages.m_spirit = 0f;
      // Only this item edits m_attack: two projectile bursts per attack with a burst interval of
      // 0. With one projectile per burst and both hitting, the attack delivers 120 instead of 60.
      shared82.m_attack.m_projectileBursts = 2;
      shared82.m_attack.m_burstInterval = 0f;
    }
    // SUPERBATLEDROIDATTACKSTRIKE is the last registration in the method. It keeps the bundle's
    // attack settings and changes only its damage fields.
    Item item83 = new Item("starwarsmobs", "SUPERBATLEDROIDATTACKSTRIKE");
    item83.Configurable = Configurability.Stats;
    ItemDrop.ItemData.SharedData shared83 = item83.Prefab.GetComponent<ItemDrop>()?.m_itemData?.m_shared;
    if (shared83 != null)
    {
      shared83.m_damages.m_slash = 35f;
      shared83.m_damages.m_pierce = 25f;
      shared83.m_damages.m_fire = 0f;
      shared83.m_damages.m_frost = 0f;
      shared83.m_damages.m_lightning = 0f;
      shared83.m_damages.m_poison = 0f;
      shared83.m_damages.m_spirit = 0f;
    }
  }
}
