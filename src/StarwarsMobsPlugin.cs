/*
 * Loads 55 creature prefabs from one asset bundle through CreatureManager and sets up each one.
 * Each prefab gets display names, an optional trophy drop and one MaterialReplacer registration,
 * and each has server-synced config entries for health, run speed and walk speed. Awake wraps
 * AwakeSafe, which binds every config entry first, then builds the creatures, then runs three
 * Apply passes; those passes need both the entries and the prefabs to exist. The same passes run
 * again whenever the watched config file changes, writing the new numbers into each prefab's
 * Character component. All creature handles and config entries are static fields shared by every
 * method of the class.
 */
using System;
using System.IO;
using System.Reflection;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using CreatureManager;
using HarmonyLib;
using UnityEngine;
using LocalizationManager;
using PieceManager;
using ServerSync;

namespace StarwarsMobs;

/// <summary>
/// BepInEx reads the GUID, name and version from this attribute when it loads the plugin. The
/// plugin's own Config file is named after this GUID, so the GUID must stay stable across releases
/// for saved settings to keep being found.
/// </summary>
[BepInPlugin(ModGUID, ModName, ModVersion)]
public class StarwarsMobsPlugin : BaseUnityPlugin
{
    /// <summary>
    /// ModName is reused as the log source name, as ConfigSync's DisplayName and as the second half
    /// of the GUID, so renaming it changes all three at once.
    /// </summary>
    internal const string ModName = "StarwarsMobs";
    /// <summary>
    /// ModVersion is passed as the attribute version and as both ConfigSync's CurrentVersion and
    /// MinimumRequiredVersion. Raising it therefore also raises the minimum version that ServerSync
    /// expects from the other side of a connection.
    /// </summary>
    internal const string ModVersion = "1.0.3";
    /// <summary>
    /// Author only feeds the GUID. Changing it yields a new GUID and a new config file name. Values
    /// saved in the old file are then not read, and every entry falls back to its default.
    /// </summary>
    internal const string Author = "Norvalio";
    /// <summary>
    /// The GUID is built from the author and mod name. The BepInPlugin attribute, the config file
    /// name and the Harmony and ConfigSync ids all derive from it.
    /// </summary>
    private const string ModGUID = Author + "." + ModName;
    /// <summary>
    /// BaseUnityPlugin names its own Config file after the GUID in the same way, so this is the
    /// file Config.Bind writes to. The watcher filters on this name, and ReadConfigValues checks
    /// that it exists before reloading.
    /// </summary>
    private static readonly string ConfigFileName = ModGUID + ".cfg";
    /// <summary>
    /// This absolute path is used only for the startup log line and the existence check before a
    /// reload. The watcher takes the directory and the name separately instead.
    /// </summary>
    private static readonly string ConfigFileFullPath = BepInEx.Paths.ConfigPath + Path.DirectorySeparatorChar + ConfigFileName;
    internal static string ConnectionError = "";
    /// <summary>
    /// There is one Harmony instance per plugin object, keyed by the GUID. AwakeSafe calls PatchAll
    /// on it as one of its last steps, so no patch from this assembly is active while the creatures
    /// are being built.
    /// </summary>
    private readonly Harmony _harmony = new(ModGUID);

    /// <summary>
    /// Public and static so any class can log under the ModName source. Awake's catch block and
    /// ReadConfigValues report their failures through it.
    /// </summary>
    public static readonly ManualLogSource StarwarsMobsLogger = BepInEx.Logging.Logger.CreateLogSource(ModName);

    /// <summary>
    /// Built during type initialization, before Awake runs. Every entry bound through config() is
    /// added to it, and the lock toggle becomes its locking entry. The whole set is therefore
    /// handled as one synchronized group under the GUID.
    /// </summary>
    private static readonly ConfigSync ConfigSync = new(ModGUID) { DisplayName = ModName, CurrentVersion = ModVersion, MinimumRequiredVersion = ModVersion };

    /// <summary>
    /// Creature handles are static and start as null; the null! only silences nullable warnings.
    /// AwakeSafe assigns all of them. ApplyHealth, ApplyRunSpeed and ApplyWalkSpeed test
    /// creature?.Prefab first, so an unassigned handle is skipped rather than dereferenced.
    /// </summary>
    private static CreatureManager.Creature _staWookiee = null!;
    private static CreatureManager.Creature _staWookiee1 = null!;
    private static CreatureManager.Creature _staWookiee2 = null!;
    private static CreatureManager.Creature _staWookiee3 = null!;
    private static CreatureManager.Creature _staDurosFemale = null!;
    private static CreatureManager.Creature _staDurosMale = null!;
    private static CreatureManager.Creature _staTwilekFemale = null!;
    private static CreatureManager.Creature _staTwilekMale = null!;
    private static CreatureManager.Creature _staRodian = null!;
    /// <summary>
    /// The four droid handles feed config sections numbered 53 to 56, although they are declared
    /// and bound right after the Rodian's section 10. The number exists only inside the section
    /// name string.
    /// </summary>
    private static CreatureManager.Creature _staDroidBatle = null!;
    private static CreatureManager.Creature _staDroidBatle1 = null!;
    private static CreatureManager.Creature _staSuperBatleDroid = null!;
    private static CreatureManager.Creature _staSuperBatleDroid1 = null!;
    private static CreatureManager.Creature _staWeequayHunter = null!;
    private static CreatureManager.Creature _staEmbo = null!;
    private static CreatureManager.Creature _staDurosHunter = null!;
    private static CreatureManager.Creature _staImperialGunner = null!;
    private static CreatureManager.Creature _staCadBane = null!;
    private static CreatureManager.Creature _staHondo = null!;
    private static CreatureManager.Creature _staTrooperSnow = null!;
    private static CreatureManager.Creature _staRebelTrooper = null!;
    private static CreatureManager.Creature _staRebelTrooperV2 = null!;
    private static CreatureManager.Creature _staCaraDune = null!;
    private static CreatureManager.Creature _staTusken = null!;
    private static CreatureManager.Creature _staTuskenMelee = null!;
    private static CreatureManager.Creature _staJawa = null!;
    private static CreatureManager.Creature _staGamorrean = null!;
    private static CreatureManager.Creature _staGamorreanCaptain = null!;
    private static CreatureManager.Creature _staNeumoniano = null!;
    /// <summary>
    /// Yoda is the only creature whose prefab is passed to RegisterDoubleSidedUseUnityShader. Every
    /// other prefab goes to one of the four other registration methods.
    /// </summary>
    private static CreatureManager.Creature _staYodaJedi = null!;
    private static CreatureManager.Creature _staEwook = null!;
    private static CreatureManager.Creature _staEwookChief = null!;
    private static CreatureManager.Creature _staEwookScout = null!;
    private static CreatureManager.Creature _staEwookWarrior = null!;
    private static CreatureManager.Creature _staNeimoidianViceroy = null!;
    private static CreatureManager.Creature _staWampa = null!;
    private static CreatureManager.Creature _staAdmiralAckbar = null!;
    private static CreatureManager.Creature _staConcubineFem = null!;
    private static CreatureManager.Creature _staConcubineFemB = null!;
    private static CreatureManager.Creature _staMaceWindu = null!;
    private static CreatureManager.Creature _staMasterKiAdiMundi = null!;
    private static CreatureManager.Creature _staMasterKitFisto = null!;
    private static CreatureManager.Creature _staMasterPloKon = null!;
    private static CreatureManager.Creature _staMasterQuiGonJinn = null!;
    /// <summary>
    /// Darth Tyranus, Asajj Ventress and the two Sith acolytes are the only creatures that also get
    /// a RegisterEmbeddedLightsaberBlade call. Darth Sion shares their Demon faction but has no
    /// blade registration.
    /// </summary>
    private static CreatureManager.Creature _staDarthTyranus = null!;
    private static CreatureManager.Creature _staAsajjVentress = null!;
    private static CreatureManager.Creature _staDarthSion = null!;
    private static CreatureManager.Creature _staJedi = null!;
    private static CreatureManager.Creature _staJedi1 = null!;
    private static CreatureManager.Creature _staJedi2 = null!;
    private static CreatureManager.Creature _staJedi3 = null!;
    private static CreatureManager.Creature _staJediPadawan = null!;
    private static CreatureManager.Creature _staJediPadawan1 = null!;
    private static CreatureManager.Creature _staSithAcolityo = null!;
    private static CreatureManager.Creature _staSithAcolityoBrute = null!;

    #region [Configuration Settings]

    // 1 - General
    private static ConfigEntry<Toggle> _serverConfigLocked = null!;

    // 2 - STA_Wookiee
    private static ConfigEntry<float> _staWookieeHealth = null!;
    // 3 - STA_Wookiee1
    private static ConfigEntry<float> _staWookiee1Health = null!;
    // 4 - STA_Wookiee2
    private static ConfigEntry<float> _staWookiee2Health = null!;
    // 5 - STA_Wookiee3
    private static ConfigEntry<float> _staWookiee3Health = null!;
    // 6 - STA_DUROSFEMALE
    private static ConfigEntry<float> _staDurosFemaleHealth = null!;
    // 7 - STA_DUROSMALE
    private static ConfigEntry<float> _staDurosMaleHealth = null!;
    // 8 - STA_TWILEKFEMALE
    private static ConfigEntry<float> _staTwilekFemaleHealth = null!;
    // 9 - STA_TWILEKMALE
    private static ConfigEntry<float> _staTwilekMaleHealth = null!;
    // 10 - STA_RODIAN
    private static ConfigEntry<float> _staRodianHealth = null!;
    // 53 - STA_DROIDBATLE
    private static ConfigEntry<float> _staDroidBatleHealth = null!;
    // 54 - STA_DROIDBATLE1
    private static ConfigEntry<float> _staDroidBatle1Health = null!;
    // 55 - STA_SUPERBATLEDROID
    private static ConfigEntry<float> _staSuperBatleDroidHealth = null!;
    // 56 - STA_SUPERBATLEDROID1
    private static ConfigEntry<float> _staSuperBatleDroid1Health = null!;
    // 43 - STA_WEEQUAYHUNTER
    private static ConfigEntry<float> _staWeequayHunterHealth = null!;
    // 44 - STA_EMBO
    private static ConfigEntry<float> _staEmboHealth = null!;
    // 45 - STA_DUROSHUNTER
    private static ConfigEntry<float> _staDurosHunterHealth = null!;
    // 46 - STA_IMPERIALGUNNER
    private static ConfigEntry<float> _staImperialGunnerHealth = null!;
    // 47 - STA_CADBANE
    private static ConfigEntry<float> _staCadBaneHealth = null!;
    // 48 - STA_HONDO
    private static ConfigEntry<float> _staHondoHealth = null!;
    // 49 - STA_TROOPERSNOW
    private static ConfigEntry<float> _staTrooperSnowHealth = null!;
    // 50 - STA_REBELTROOPER
    private static ConfigEntry<float> _staRebelTrooperHealth = null!;
    // 51 - STA_REBELTROOPERV2
    private static ConfigEntry<float> _staRebelTrooperV2Health = null!;
    // 52 - STA_CARADUNE
    private static ConfigEntry<float> _staCaraDuneHealth = null!;
    // 11 - STA_TUSKEN
    private static ConfigEntry<float> _staTuskenHealth = null!;
    // 12 - STA_TUSKENMELEE
    private static ConfigEntry<float> _staTuskenMeleeHealth = null!;
    // 13 - STA_JAWA
    private static ConfigEntry<float> _staJawaHealth = null!;
    // 14 - STA_GAMORREAN
    private static ConfigEntry<float> _staGamorreanHealth = null!;
    // 15 - STA_GAMORREANCAPITAN
    private static ConfigEntry<float> _staGamorreanCaptainHealth = null!;
    // 16 - STA_NEUMONIANO
    private static ConfigEntry<float> _staNeumonianoHealth = null!;
    // 17 - STA_YODAJEDI
    private static ConfigEntry<float> _staYodaJediHealth = null!;
    // 18 - STA_EWOOK
    private static ConfigEntry<float> _staEwookHealth = null!;
    // 19 - STA_EWOOKCHIEF
    private static ConfigEntry<float> _staEwookChiefHealth = null!;
    // 20 - STA_EWOOKSCOUT
    private static ConfigEntry<float> _staEwookScoutHealth = null!;
    // 21 - STA_EWOOKWARRIOR
    private static ConfigEntry<float> _staEwookWarriorHealth = null!;
    // 22 - STA_NEIMOIDIANVICEROY
    private static ConfigEntry<float> _staNeimoidianViceroyHealth = null!;
    // 23 - STA_WAMPA
    private static ConfigEntry<float> _staWampaHealth = null!;
    // 24 - STA_ADMIRALACKBAR
    private static ConfigEntry<float> _staAdmiralAckbarHealth = null!;
    // 25 - STA_CONCUBINEFEM
    private static ConfigEntry<float> _staConcubineFemHealth = null!;
    // 26 - STA_CONCUBINEFEMB
    private static ConfigEntry<float> _staConcubineFemBHealth = null!;
    // 27 - STA_MACEWINDU
    private static ConfigEntry<float> _staMaceWinduHealth = null!;
    // 28 - STA_MASTERKIADIMUNDI
    private static ConfigEntry<float> _staMasterKiAdiMundiHealth = null!;
    // 29 - STA_MASTERKITFISTO
    private static ConfigEntry<float> _staMasterKitFistoHealth = null!;
    // 30 - STA_MASTERPLOKON
    private static ConfigEntry<float> _staMasterPloKonHealth = null!;
    // 31 - STA_MASTERQUIGONJINN
    private static ConfigEntry<float> _staMasterQuiGonJinnHealth = null!;
    // 32 - STA_DARTHTYRANUS
    private static ConfigEntry<float> _staDarthTyranusHealth = null!;
    // 33 - STA_AsajjVentress
    private static ConfigEntry<float> _staAsajjVentressHealth = null!;
    // 34 - STA_DARTHSION
    private static ConfigEntry<float> _staDarthSionHealth = null!;
    // 35 - STA_JEDI
    private static ConfigEntry<float> _staJediHealth = null!;
    // 36 - STA_JEDI1
    private static ConfigEntry<float> _staJedi1Health = null!;
    // 37 - STA_JEDI2
    private static ConfigEntry<float> _staJedi2Health = null!;
    // 38 - STA_JEDI3
    private static ConfigEntry<float> _staJedi3Health = null!;
    // 39 - STA_JEDIPADAWAN
    private static ConfigEntry<float> _staJediPadawanHealth = null!;
    // 40 - STA_JEDIPADAWAN1
    private static ConfigEntry<float> _staJediPadawan1Health = null!;
    // 41 - STA_SITHACOLITYO
    private static ConfigEntry<float> _staSithAcolityoHealth = null!;
    // 42 - STA_SITHACOLITYOBRUTE
    private static ConfigEntry<float> _staSithAcolityoBruteHealth = null!;

    // 2 - STA_Wookiee
    private static ConfigEntry<float> _staWookieeRunSpeed = null!;
    // 3 - STA_Wookiee1
    private static ConfigEntry<float> _staWookiee1RunSpeed = null!;
    // 4 - STA_Wookiee2
    private static ConfigEntry<float> _staWookiee2RunSpeed = null!;
    // 5 - STA_Wookiee3
    private static ConfigEntry<float> _staWookiee3RunSpeed = null!;
    // 6 - STA_DUROSFEMALE
    private static ConfigEntry<float> _staDurosFemaleRunSpeed = null!;
    // 7 - STA_DUROSMALE
    private static ConfigEntry<float> _staDurosMaleRunSpeed = null!;
    // 8 - STA_TWILEKFEMALE
    private static ConfigEntry<float> _staTwilekFemaleRunSpeed = null!;
    // 9 - STA_TWILEKMALE
    private static ConfigEntry<float> _staTwilekMaleRunSpeed = null!;
    // 10 - STA_RODIAN
    private static ConfigEntry<float> _staRodianRunSpeed = null!;
    // 53 - STA_DROIDBATLE
    private static ConfigEntry<float> _staDroidBatleRunSpeed = null!;
    // 54 - STA_DROIDBATLE1
    private static ConfigEntry<float> _staDroidBatle1RunSpeed = null!;
    // 55 - STA_SUPERBATLEDROID
    private static ConfigEntry<float> _staSuperBatleDroidRunSpeed = null!;
    // 56 - STA_SUPERBATLEDROID1
    private static ConfigEntry<float> _staSuperBatleDroid1RunSpeed = null!;
    // 43 - STA_WEEQUAYHUNTER
    private static ConfigEntry<float> _staWeequayHunterRunSpeed = null!;
    // 44 - STA_EMBO
    private static ConfigEntry<float> _staEmboRunSpeed = null!;
    // 45 - STA_DUROSHUNTER
    private static ConfigEntry<float> _staDurosHunterRunSpeed = null!;
    // 46 - STA_IMPERIALGUNNER
    private static ConfigEntry<float> _staImperialGunnerRunSpeed = null!;
    // 47 - STA_CADBANE
    private static ConfigEntry<float> _staCadBaneRunSpeed = null!;
    // 48 - STA_HONDO
    private static ConfigEntry<float> _staHondoRunSpeed = null!;
    // 49 - STA_TROOPERSNOW
    private static ConfigEntry<float> _staTrooperSnowRunSpeed = null!;
    // 50 - STA_REBELTROOPER
    private static ConfigEntry<float> _staRebelTrooperRunSpeed = null!;
    // 51 - STA_REBELTROOPERV2
    private static ConfigEntry<float> _staRebelTrooperV2RunSpeed = null!;
    // 52 - STA_CARADUNE
    private static ConfigEntry<float> _staCaraDuneRunSpeed = null!;
    // 11 - STA_TUSKEN
    private static ConfigEntry<float> _staTuskenRunSpeed = null!;
    // 12 - STA_TUSKENMELEE
    private static ConfigEntry<float> _staTuskenMeleeRunSpeed = null!;
    // 13 - STA_JAWA
    private static ConfigEntry<float> _staJawaRunSpeed = null!;
    // 14 - STA_GAMORREAN
    private static ConfigEntry<float> _staGamorreanRunSpeed = null!;
    // 15 - STA_GAMORREANCAPITAN
    private static ConfigEntry<float> _staGamorreanCaptainRunSpeed = null!;
    // 16 - STA_NEUMONIANO
    private static ConfigEntry<float> _staNeumonianoRunSpeed = null!;
    // 17 - STA_YODAJEDI
    private static ConfigEntry<float> _staYodaJediRunSpeed = null!;
    // 18 - STA_EWOOK
    private static ConfigEntry<float> _staEwookRunSpeed = null!;
    // 19 - STA_EWOOKCHIEF
    private static ConfigEntry<float> _staEwookChiefRunSpeed = null!;
    // 20 - STA_EWOOKSCOUT
    private static ConfigEntry<float> _staEwookScoutRunSpeed = null!;
    // 21 - STA_EWOOKWARRIOR
    private static ConfigEntry<float> _staEwookWarriorRunSpeed = null!;
    // 22 - STA_NEIMOIDIANVICEROY
    private static ConfigEntry<float> _staNeimoidianViceroyRunSpeed = null!;
    // 23 - STA_WAMPA
    private static ConfigEntry<float> _staWampaRunSpeed = null!;
    // 24 - STA_ADMIRALACKBAR
    private static ConfigEntry<float> _staAdmiralAckbarRunSpeed = null!;
    // 25 - STA_CONCUBINEFEM
    private static ConfigEntry<float> _staConcubineFemRunSpeed = null!;
    // 26 - STA_CONCUBINEFEMB
    private static ConfigEntry<float> _staConcubineFemBRunSpeed = null!;
    // 27 - STA_MACEWINDU
    private static ConfigEntry<float> _staMaceWinduRunSpeed = null!;
    // 28 - STA_MASTERKIADIMUNDI
    private static ConfigEntry<float> _staMasterKiAdiMundiRunSpeed = null!;
    // 29 - STA_MASTERKITFISTO
    private static ConfigEntry<float> _staMasterKitFistoRunSpeed = null!;
    // 30 - STA_MASTERPLOKON
    private static ConfigEntry<float> _staMasterPloKonRunSpeed = null!;
    // 31 - STA_MASTERQUIGONJINN
    private static ConfigEntry<float> _staMasterQuiGonJinnRunSpeed = null!;
    // 32 - STA_DARTHTYRANUS
    private static ConfigEntry<float> _staDarthTyranusRunSpeed = null!;
    // 33 - STA_AsajjVentress
    private static ConfigEntry<float> _staAsajjVentressRunSpeed = null!;
    // 34 - STA_DARTHSION
    private static ConfigEntry<float> _staDarthSionRunSpeed = null!;
    // 35 - STA_JEDI
    private static ConfigEntry<float> _staJediRunSpeed = null!;
    // 36 - STA_JEDI1
    private static ConfigEntry<float> _staJedi1RunSpeed = null!;
    // 37 - STA_JEDI2
    private static ConfigEntry<float> _staJedi2RunSpeed = null!;
    // 38 - STA_JEDI3
    private static ConfigEntry<float> _staJedi3RunSpeed = null!;
    // 39 - STA_JEDIPADAWAN
    private static ConfigEntry<float> _staJediPadawanRunSpeed = null!;
    // 40 - STA_JEDIPADAWAN1
    private static ConfigEntry<float> _staJediPadawan1RunSpeed = null!;
    // 41 - STA_SITHACOLITYO
    private static ConfigEntry<float> _staSithAcolityoRunSpeed = null!;
    // 42 - STA_SITHACOLITYOBRUTE
    private static ConfigEntry<float> _staSithAcolityoBruteRunSpeed = null!;

    // 2 - STA_Wookiee
    private static ConfigEntry<float> _staWookieeWalkSpeed = null!;
    // 3 - STA_Wookiee1
    private static ConfigEntry<float> _staWookiee1WalkSpeed = null!;
    // 4 - STA_Wookiee2
    private static ConfigEntry<float> _staWookiee2WalkSpeed = null!;
    // 5 - STA_Wookiee3
    private static ConfigEntry<float> _staWookiee3WalkSpeed = null!;
    // 6 - STA_DUROSFEMALE
    private static ConfigEntry<float> _staDurosFemaleWalkSpeed = null!;
    // 7 - STA_DUROSMALE
    private static ConfigEntry<float> _staDurosMaleWalkSpeed = null!;
    // 8 - STA_TWILEKFEMALE
    private static ConfigEntry<float> _staTwilekFemaleWalkSpeed = null!;
    // 9 - STA_TWILEKMALE
    private static ConfigEntry<float> _staTwilekMaleWalkSpeed = null!;
    // 10 - STA_RODIAN
    private static ConfigEntry<float> _staRodianWalkSpeed = null!;
    // 53 - STA_DROIDBATLE
    private static ConfigEntry<float> _staDroidBatleWalkSpeed = null!;
    // 54 - STA_DROIDBATLE1
    private static ConfigEntry<float> _staDroidBatle1WalkSpeed = null!;
    // 55 - STA_SUPERBATLEDROID
    private static ConfigEntry<float> _staSuperBatleDroidWalkSpeed = null!;
    // 56 - STA_SUPERBATLEDROID1
    private static ConfigEntry<float> _staSuperBatleDroid1WalkSpeed = null!;
    // 43 - STA_WEEQUAYHUNTER
    private static ConfigEntry<float> _staWeequayHunterWalkSpeed = null!;
    // 44 - STA_EMBO
    private static ConfigEntry<float> _staEmboWalkSpeed = null!;
    // 45 - STA_DUROSHUNTER
    private static ConfigEntry<float> _staDurosHunterWalkSpeed = null!;
    // 46 - STA_IMPERIALGUNNER
    private static ConfigEntry<float> _staImperialGunnerWalkSpeed = null!;
    // 47 - STA_CADBANE
    private static ConfigEntry<float> _staCadBaneWalkSpeed = null!;
    // 48 - STA_HONDO
    private static ConfigEntry<float> _staHondoWalkSpeed = null!;
    // 49 - STA_TROOPERSNOW
    private static ConfigEntry<float> _staTrooperSnowWalkSpeed = null!;
    // 50 - STA_REBELTROOPER
    private static ConfigEntry<float> _staRebelTrooperWalkSpeed = null!;
    // 51 - STA_REBELTROOPERV2
    private static ConfigEntry<float> _staRebelTrooperV2WalkSpeed = null!;
    // 52 - STA_CARADUNE
    private static ConfigEntry<float> _staCaraDuneWalkSpeed = null!;
    // 11 - STA_TUSKEN
    private static ConfigEntry<float> _staTuskenWalkSpeed = null!;
    // 12 - STA_TUSKENMELEE
    private static ConfigEntry<float> _staTuskenMeleeWalkSpeed = null!;
    // 13 - STA_JAWA
    private static ConfigEntry<float> _staJawaWalkSpeed = null!;
    // 14 - STA_GAMORREAN
    private static ConfigEntry<float> _staGamorreanWalkSpeed = null!;
    // 15 - STA_GAMORREANCAPITAN
    private static ConfigEntry<float> _staGamorreanCaptainWalkSpeed = null!;
    // 16 - STA_NEUMONIANO
    private static ConfigEntry<float> _staNeumonianoWalkSpeed = null!;
    // 17 - STA_YODAJEDI
    private static ConfigEntry<float> _staYodaJediWalkSpeed = null!;
    // 18 - STA_EWOOK
    private static ConfigEntry<float> _staEwookWalkSpeed = null!;
    // 19 - STA_EWOOKCHIEF
    private static ConfigEntry<float> _staEwookChiefWalkSpeed = null!;
    // 20 - STA_EWOOKSCOUT
    private static ConfigEntry<float> _staEwookScoutWalkSpeed = null!;
    // 21 - STA_EWOOKWARRIOR
    private static ConfigEntry<float> _staEwookWarriorWalkSpeed = null!;
    // 22 - STA_NEIMOIDIANVICEROY
    private static ConfigEntry<float> _staNeimoidianViceroyWalkSpeed = null!;
    // 23 - STA_WAMPA
    private static ConfigEntry<float> _staWampaWalkSpeed = null!;
    // 24 - STA_ADMIRALACKBAR
    private static ConfigEntry<float> _staAdmiralAckbarWalkSpeed = null!;
    // 25 - STA_CONCUBINEFEM
    private static ConfigEntry<float> _staConcubineFemWalkSpeed = null!;
    // 26 - STA_CONCUBINEFEMB
    private static ConfigEntry<float> _staConcubineFemBWalkSpeed = null!;
    // 27 - STA_MACEWINDU
    private static ConfigEntry<float> _staMaceWinduWalkSpeed = null!;
    // 28 - STA_MASTERKIADIMUNDI
    private static ConfigEntry<float> _staMasterKiAdiMundiWalkSpeed = null!;
    // 29 - STA_MASTERKITFISTO
    private static ConfigEntry<float> _staMasterKitFistoWalkSpeed = null!;
    // 30 - STA_MASTERPLOKON
    private static ConfigEntry<float> _staMasterPloKonWalkSpeed = null!;
    // 31 - STA_MASTERQUIGONJINN
    private static ConfigEntry<float> _staMasterQuiGonJinnWalkSpeed = null!;
    // 32 - STA_DARTHTYRANUS
    private static ConfigEntry<float> _staDarthTyranusWalkSpeed = null!;
    // 33 - STA_AsajjVentress
    private static ConfigEntry<float> _staAsajjVentressWalkSpeed = null!;
    // 34 - STA_DARTHSION
    private static ConfigEntry<float> _staDarthSionWalkSpeed = null!;
    // 35 - STA_JEDI
    private static ConfigEntry<float> _staJediWalkSpeed = null!;
    // 36 - STA_JEDI1
    private static ConfigEntry<float> _staJedi1WalkSpeed = null!;
    // 37 - STA_JEDI2
    private static ConfigEntry<float> _staJedi2WalkSpeed = null!;
    // 38 - STA_JEDI3
    private static ConfigEntry<float> _staJedi3WalkSpeed = null!;
    // 39 - STA_JEDIPADAWAN
    private static ConfigEntry<float> _staJediPadawanWalkSpeed = null!;
    // 40 - STA_JEDIPADAWAN1
    private static ConfigEntry<float> _staJediPadawan1WalkSpeed = null!;
    // 41 - STA_SITHACOLITYO
    private static ConfigEntry<float> _staSithAcolityoWalkSpeed = null!;
    // 42 - STA_SITHACOLITYOBRUTE
    private static ConfigEntry<float> _staSithAcolityoBruteWalkSpeed = null!;

    /// <summary>
    /// Carries flags for the ConfigurationManager plugin, which reads an object of this shape from
    /// an entry's tags. Browsable set to false asks it to hide that entry. That plugin matches the
    /// field by its exact name, which is why the lowercase-style naming warning is suppressed
    /// instead of the field being renamed.
    /// </summary>
    private class ConfigurationManagerAttributes
    {
        // ReSharper disable once InconsistentNaming
        public bool? Browsable = false;
    }

    /// <summary>
    /// Used instead of bool for the lock entry, so the config file shows On or Off by name. The
    /// explicit values keep Off at zero, which makes default(Toggle) equal Off.
    /// </summary>
    public enum Toggle
    {
        On = 1,
        Off = 0
    }
    #endregion
    
    /// <summary>
    /// Unity entry point for the plugin component. Any exception from AwakeSafe is caught here and
    /// logged instead of propagating out of Awake. The steps of AwakeSafe after the one that threw
    /// do not run, so a failure while building a creature also leaves Harmony unpatched and the
    /// file watcher unset.
    /// </summary>
    public void Awake()
    {
        try
        {
            AwakeSafe();
        }
        catch (Exception ex)
        {
            // The exception is interpolated whole, so the log line carries its type, message and
            // stack trace. Static fields assigned before the failure keep whatever was written to
            // them.
            StarwarsMobsLogger.LogError($"StarwarsMobs failed during startup and disabled itself to avoid blocking Valheim loading: {ex}");
        }
    }

    /// <summary>
    /// Runs the whole startup in a fixed order: localization, config binding, creature
    /// construction, applying configured stats, the other registries, Harmony patching and finally
    /// the watcher. Config entries must exist before the Apply passes because those read each
    /// entry's Value. Creatures must exist before them because the passes write into each
    /// Creature's prefab.
    /// </summary>
    private void AwakeSafe()
    {
        // Loaded before any creature below is localized. The Localize().English().Spanish() chains
        // for every creature come after this call.
        Localizer.Load(); 

        // The lock is the only entry bound with the synchronizedSetting argument spelled out. It
        // defaults to On, and its section '1 - General' comes before the per-creature sections,
        // which are numbered from 2.
        _serverConfigLocked = config("1 - General", "Lock Configuration", Toggle.On,
            "If on, the configuration is locked and can be changed by server admins only.", true);
        // Registers this entry as the lock for the ConfigSync group. As the entry's own
        // description says, while it is On the configuration can be changed by server admins only.
        ConfigSync.AddLockingConfigEntry(_serverConfigLocked);

        // Logs the resolved path once at startup, so the log shows which file the watcher and
        // ReadConfigValues work on.
        StarwarsMobsLogger.LogInfo("Using config file: " + ConfigFileFullPath);
        
        // Each creature gets three entries, Health, Run Speed and Walk Speed, in a section named
        // after its prefab with a numeric prefix. A default here is used only when the key is
        // absent from the file; afterwards the stored value wins. For STA_Wookiee, the defaults of
        // 6.7 and 2.7 make its run speed about 2.5 times its walk speed.
        _staWookieeHealth = config("2 - STA_Wookiee", "Health", 800f, "Base health for STA_Wookiee");
        _staWookieeRunSpeed = config("2 - STA_Wookiee", "Run Speed", 6.7f, "Base run speed for STA_Wookiee");
        _staWookieeWalkSpeed = config("2 - STA_Wookiee", "Walk Speed", 2.7f, "Base walk speed for STA_Wookiee");
        _staWookiee1Health = config("3 - STA_Wookiee1", "Health", 900f, "Base health for STA_Wookiee1");
        _staWookiee1RunSpeed = config("3 - STA_Wookiee1", "Run Speed", 6.7f, "Base run speed for STA_Wookiee1");
        _staWookiee1WalkSpeed = config("3 - STA_Wookiee1", "Walk Speed", 2.7f, "Base walk speed for STA_Wookiee1");
        _staWookiee2Health = config("4 - STA_Wookiee2", "Health", 1050f, "Base health for STA_Wookiee2");
        _staWookiee2RunSpeed = config("4 - STA_Wookiee2", "Run Speed", 6.8f, "Base run speed for STA_Wookiee2");
        _staWookiee2WalkSpeed = config("4 - STA_Wookiee2", "Walk Speed", 2.8f, "Base walk speed for STA_Wookiee2");
        // The Wookiee health defaults climb 800, 900, 1050 and 1250 from STA_Wookiee to
        // STA_Wookiee3. Over the same four entries the run speed only moves from 6.7 to 6.8 and
        // the walk speed from 2.7 to 2.8.
        _staWookiee3Health = config("5 - STA_Wookiee3", "Health", 1250f, "Base health for STA_Wookiee3");
        _staWookiee3RunSpeed = config("5 - STA_Wookiee3", "Run Speed", 6.8f, "Base run speed for STA_Wookiee3");
        _staWookiee3WalkSpeed = config("5 - STA_Wookiee3", "Walk Speed", 2.8f, "Base walk speed for STA_Wookiee3");
        // The Duros and Twi'lek entries mirror each other. Both females default to 520 health and
        // both males to 580, and all four share a run speed of 6.9 and a walk speed of 2.8.
        _staDurosFemaleHealth = config("6 - STA_DUROSFEMALE", "Health", 520f, "Base health for STA_DUROSFEMALE");
        _staDurosFemaleRunSpeed = config("6 - STA_DUROSFEMALE", "Run Speed", 6.9f, "Base run speed for STA_DUROSFEMALE");
        _staDurosFemaleWalkSpeed = config("6 - STA_DUROSFEMALE", "Walk Speed", 2.8f, "Base walk speed for STA_DUROSFEMALE");
        _staDurosMaleHealth = config("7 - STA_DUROSMALE", "Health", 580f, "Base health for STA_DUROSMALE");
        _staDurosMaleRunSpeed = config("7 - STA_DUROSMALE", "Run Speed", 6.9f, "Base run speed for STA_DUROSMALE");
        _staDurosMaleWalkSpeed = config("7 - STA_DUROSMALE", "Walk Speed", 2.8f, "Base walk speed for STA_DUROSMALE");
        _staTwilekFemaleHealth = config("8 - STA_TWILEKFEMALE", "Health", 520f, "Base health for STA_TWILEKFEMALE");
        _staTwilekFemaleRunSpeed = config("8 - STA_TWILEKFEMALE", "Run Speed", 6.9f, "Base run speed for STA_TWILEKFEMALE");
        _staTwilekFemaleWalkSpeed = config("8 - STA_TWILEKFEMALE", "Walk Speed", 2.8f, "Base walk speed for STA_TWILEKFEMALE");
        _staTwilekMaleHealth = config("9 - STA_TWILEKMALE", "Health", 580f, "Base health for STA_TWILEKMALE");
        _staTwilekMaleRunSpeed = config("9 - STA_TWILEKMALE", "Run Speed", 6.9f, "Base run speed for STA_TWILEKMALE");
        _staTwilekMaleWalkSpeed = config("9 - STA_TWILEKMALE", "Walk Speed", 2.8f, "Base walk speed for STA_TWILEKMALE");
        // The Rodian's 7.2 run speed is the fastest of the Black Forest humanoids bound so far,
        // with a mid-range health of 750.
        _staRodianHealth = config("10 - STA_RODIAN", "Health", 750f, "Base health for STA_RODIAN");
        _staRodianRunSpeed = config("10 - STA_RODIAN", "Run Speed", 7.2f, "Base run speed for STA_RODIAN");
        _staRodianWalkSpeed = config("10 - STA_RODIAN", "Walk Speed", 2.9f, "Base walk speed for STA_RODIAN");
        // The droid sections carry prefixes 53 to 56 while being bound between sections 10 and 11.
        // Section and key together identify an entry in the file, so editing a prefix or a name
        // starts a fresh entry at its default instead of reading the old value.
        _staDroidBatleHealth = config("53 - STA_DROIDBATLE", "Health", 720f, "Base health for STA_DROIDBATLE");
        _staDroidBatleRunSpeed = config("53 - STA_DROIDBATLE", "Run Speed", 6.6f, "Base run speed for STA_DROIDBATLE");
        _staDroidBatleWalkSpeed = config("53 - STA_DROIDBATLE", "Walk Speed", 2.6f, "Base walk speed for STA_DROIDBATLE");
        _staDroidBatle1Health = config("54 - STA_DROIDBATLE1", "Health", 920f, "Base health for STA_DROIDBATLE1");
        _staDroidBatle1RunSpeed = config("54 - STA_DROIDBATLE1", "Run Speed", 6.8f, "Base run speed for STA_DROIDBATLE1");
        _staDroidBatle1WalkSpeed = config("54 - STA_DROIDBATLE1", "Walk Speed", 2.7f, "Base walk speed for STA_DROIDBATLE1");
        // The Super Battle Droid pairs a high default health of 1450 with a low run speed of 6.4.
        // Its white variant raises these to 1700 health and 6.55 run speed, and its walk speed
        // from 2.55 to 2.65.
        _staSuperBatleDroidHealth = config("55 - STA_SUPERBATLEDROID", "Health", 1450f, "Base health for STA_SUPERBATLEDROID");
        _staSuperBatleDroidRunSpeed = config("55 - STA_SUPERBATLEDROID", "Run Speed", 6.4f, "Base run speed for STA_SUPERBATLEDROID");
        _staSuperBatleDroidWalkSpeed = config("55 - STA_SUPERBATLEDROID", "Walk Speed", 2.55f, "Base walk speed for STA_SUPERBATLEDROID");
        _staSuperBatleDroid1Health = config("56 - STA_SUPERBATLEDROID1", "Health", 1700f, "Base health for STA_SUPERBATLEDROID1");
        _staSuperBatleDroid1RunSpeed = config("56 - STA_SUPERBATLEDROID1", "Run Speed", 6.55f, "Base run speed for STA_SUPERBATLEDROID1");
        _staSuperBatleDroid1WalkSpeed = config("56 - STA_SUPERBATLEDROID1", "Walk Speed", 2.65f, "Base walk speed for STA_SUPERBATLEDROID1");
        // STA_TUSKENMELEE defaults to 200 more health than STA_TUSKEN, 1050 against 850, in
        // exchange for 0.1 less run speed. Both keep a walk speed of 2.8.
        _staTuskenHealth = config("11 - STA_TUSKEN", "Health", 850f, "Base health for STA_TUSKEN");
        _staTuskenRunSpeed = config("11 - STA_TUSKEN", "Run Speed", 7f, "Base run speed for STA_TUSKEN");
        _staTuskenWalkSpeed = config("11 - STA_TUSKEN", "Walk Speed", 2.8f, "Base walk speed for STA_TUSKEN");
        _staTuskenMeleeHealth = config("12 - STA_TUSKENMELEE", "Health", 1050f, "Base health for STA_TUSKENMELEE");
        _staTuskenMeleeRunSpeed = config("12 - STA_TUSKENMELEE", "Run Speed", 6.9f, "Base run speed for STA_TUSKENMELEE");
        _staTuskenMeleeWalkSpeed = config("12 - STA_TUSKENMELEE", "Walk Speed", 2.8f, "Base walk speed for STA_TUSKENMELEE");
        // The Jawa keeps a low 450 health but runs at 7.2, matching the Rodian. Its run-to-walk
        // ratio is 7.2 / 2.8, about 2.57.
        _staJawaHealth = config("13 - STA_JAWA", "Health", 450f, "Base health for STA_JAWA");
        _staJawaRunSpeed = config("13 - STA_JAWA", "Run Speed", 7.2f, "Base run speed for STA_JAWA");
        _staJawaWalkSpeed = config("13 - STA_JAWA", "Walk Speed", 2.8f, "Base walk speed for STA_JAWA");
        // The Gamorrean's 5.9 run speed and 2.35 walk speed are the lowest defaults in the file.
        // Its captain stays heavy, with 1900 health and only slightly higher speeds of 6.0 and
        // 2.45.
        _staGamorreanHealth = config("14 - STA_GAMORREAN", "Health", 1250f, "Base health for STA_GAMORREAN");
        _staGamorreanRunSpeed = config("14 - STA_GAMORREAN", "Run Speed", 5.9f, "Base run speed for STA_GAMORREAN");
        _staGamorreanWalkSpeed = config("14 - STA_GAMORREAN", "Walk Speed", 2.35f, "Base walk speed for STA_GAMORREAN");
        _staGamorreanCaptainHealth = config("15 - STA_GAMORREANCAPITAN", "Health", 1900f, "Base health for STA_GAMORREANCAPITAN");
        _staGamorreanCaptainRunSpeed = config("15 - STA_GAMORREANCAPITAN", "Run Speed", 6f, "Base run speed for STA_GAMORREANCAPITAN");
        _staGamorreanCaptainWalkSpeed = config("15 - STA_GAMORREANCAPITAN", "Walk Speed", 2.45f, "Base walk speed for STA_GAMORREANCAPITAN");
        _staNeumonianoHealth = config("16 - STA_NEUMONIANO", "Health", 900f, "Base health for STA_NEUMONIANO");
        _staNeumonianoRunSpeed = config("16 - STA_NEUMONIANO", "Run Speed", 6.5f, "Base run speed for STA_NEUMONIANO");
        _staNeumonianoWalkSpeed = config("16 - STA_NEUMONIANO", "Walk Speed", 2.6f, "Base walk speed for STA_NEUMONIANO");
        // Yoda defaults to 3200 health and 8.1 run speed. Only Asajj Ventress runs faster, at 8.2,
        // and the two share the highest walk speed, 3.2.
        _staYodaJediHealth = config("17 - STA_YODAJEDI", "Health", 3200f, "Base health for STA_YODAJEDI");
        _staYodaJediRunSpeed = config("17 - STA_YODAJEDI", "Run Speed", 8.1f, "Base run speed for STA_YODAJEDI");
        _staYodaJediWalkSpeed = config("17 - STA_YODAJEDI", "Walk Speed", 3.2f, "Base walk speed for STA_YODAJEDI");
        _staEwookHealth = config("18 - STA_EWOOK", "Health", 420f, "Base health for STA_EWOOK");
        _staEwookRunSpeed = config("18 - STA_EWOOK", "Run Speed", 6.9f, "Base run speed for STA_EWOOK");
        _staEwookWalkSpeed = config("18 - STA_EWOOK", "Walk Speed", 2.7f, "Base walk speed for STA_EWOOK");
        // The Ewok chief has more than twice the base Ewok's health, 1000 against 420, but a lower
        // run speed of 6.6 against 6.9.
        _staEwookChiefHealth = config("19 - STA_EWOOKCHIEF", "Health", 1000f, "Base health for STA_EWOOKCHIEF");
        _staEwookChiefRunSpeed = config("19 - STA_EWOOKCHIEF", "Run Speed", 6.6f, "Base run speed for STA_EWOOKCHIEF");
        _staEwookChiefWalkSpeed = config("19 - STA_EWOOKCHIEF", "Walk Speed", 2.6f, "Base walk speed for STA_EWOOKCHIEF");
        // The Ewok Scout has the lowest health default in the file, 380. It makes up for this with
        // 7.8 run and 3.1 walk, the fastest of the four Ewok entries.
        _staEwookScoutHealth = config("20 - STA_EWOOKSCOUT", "Health", 380f, "Base health for STA_EWOOKSCOUT");
        _staEwookScoutRunSpeed = config("20 - STA_EWOOKSCOUT", "Run Speed", 7.8f, "Base run speed for STA_EWOOKSCOUT");
        _staEwookScoutWalkSpeed = config("20 - STA_EWOOKSCOUT", "Walk Speed", 3.1f, "Base walk speed for STA_EWOOKSCOUT");
        _staEwookWarriorHealth = config("21 - STA_EWOOKWARRIOR", "Health", 720f, "Base health for STA_EWOOKWARRIOR");
        _staEwookWarriorRunSpeed = config("21 - STA_EWOOKWARRIOR", "Run Speed", 7.1f, "Base run speed for STA_EWOOKWARRIOR");
        _staEwookWarriorWalkSpeed = config("21 - STA_EWOOKWARRIOR", "Walk Speed", 2.8f, "Base walk speed for STA_EWOOKWARRIOR");
        // The Neimoidian Viceroy and the Gamorrean captain share the second-lowest run speed, 6.0.
        // The viceroy walks at 2.4 and has 1450 health.
        _staNeimoidianViceroyHealth = config("22 - STA_NEIMOIDIANVICEROY", "Health", 1450f, "Base health for STA_NEIMOIDIANVICEROY");
        _staNeimoidianViceroyRunSpeed = config("22 - STA_NEIMOIDIANVICEROY", "Run Speed", 6f, "Base run speed for STA_NEIMOIDIANVICEROY");
        _staNeimoidianViceroyWalkSpeed = config("22 - STA_NEIMOIDIANVICEROY", "Walk Speed", 2.4f, "Base walk speed for STA_NEIMOIDIANVICEROY");
        _staWampaHealth = config("23 - STA_WAMPA", "Health", 2800f, "Base health for STA_WAMPA");
        _staWampaRunSpeed = config("23 - STA_WAMPA", "Run Speed", 6.6f, "Base run speed for STA_WAMPA");
        _staWampaWalkSpeed = config("23 - STA_WAMPA", "Walk Speed", 2.65f, "Base walk speed for STA_WAMPA");
        _staAdmiralAckbarHealth = config("24 - STA_ADMIRALACKBAR", "Health", 1500f, "Base health for STA_ADMIRALACKBAR");
        _staAdmiralAckbarRunSpeed = config("24 - STA_ADMIRALACKBAR", "Run Speed", 6.7f, "Base run speed for STA_ADMIRALACKBAR");
        _staAdmiralAckbarWalkSpeed = config("24 - STA_ADMIRALACKBAR", "Walk Speed", 2.7f, "Base walk speed for STA_ADMIRALACKBAR");
        _staConcubineFemHealth = config("25 - STA_CONCUBINEFEM", "Health", 650f, "Base health for STA_CONCUBINEFEM");
        _staConcubineFemRunSpeed = config("25 - STA_CONCUBINEFEM", "Run Speed", 6.9f, "Base run speed for STA_CONCUBINEFEM");
        _staConcubineFemWalkSpeed = config("25 - STA_CONCUBINEFEM", "Walk Speed", 2.75f, "Base walk speed for STA_CONCUBINEFEM");
        _staConcubineFemBHealth = config("26 - STA_CONCUBINEFEMB", "Health", 700f, "Base health for STA_CONCUBINEFEMB");
        _staConcubineFemBRunSpeed = config("26 - STA_CONCUBINEFEMB", "Run Speed", 6.9f, "Base run speed for STA_CONCUBINEFEMB");
        _staConcubineFemBWalkSpeed = config("26 - STA_CONCUBINEFEMB", "Walk Speed", 2.75f, "Base walk speed for STA_CONCUBINEFEMB");
        // The Jedi master entries sit in a narrow band: 3100 to 3400 health, 7.5 to 7.7 run, 3.0
        // to 3.05 walk. Mace Windu has the highest of those healths at 3400.
        _staMaceWinduHealth = config("27 - STA_MACEWINDU", "Health", 3400f, "Base health for STA_MACEWINDU");
        _staMaceWinduRunSpeed = config("27 - STA_MACEWINDU", "Run Speed", 7.6f, "Base run speed for STA_MACEWINDU");
        _staMaceWinduWalkSpeed = config("27 - STA_MACEWINDU", "Walk Speed", 3.05f, "Base walk speed for STA_MACEWINDU");
        _staMasterKiAdiMundiHealth = config("28 - STA_MASTERKIADIMUNDI", "Health", 3100f, "Base health for STA_MASTERKIADIMUNDI");
        _staMasterKiAdiMundiRunSpeed = config("28 - STA_MASTERKIADIMUNDI", "Run Speed", 7.5f, "Base run speed for STA_MASTERKIADIMUNDI");
        _staMasterKiAdiMundiWalkSpeed = config("28 - STA_MASTERKIADIMUNDI", "Walk Speed", 3f, "Base walk speed for STA_MASTERKIADIMUNDI");
        _staMasterKitFistoHealth = config("29 - STA_MASTERKITFISTO", "Health", 3200f, "Base health for STA_MASTERKITFISTO");
        _staMasterKitFistoRunSpeed = config("29 - STA_MASTERKITFISTO", "Run Speed", 7.7f, "Base run speed for STA_MASTERKITFISTO");
        _staMasterKitFistoWalkSpeed = config("29 - STA_MASTERKITFISTO", "Walk Speed", 3.05f, "Base walk speed for STA_MASTERKITFISTO");
        _staMasterPloKonHealth = config("30 - STA_MASTERPLOKON", "Health", 3200f, "Base health for STA_MASTERPLOKON");
        _staMasterPloKonRunSpeed = config("30 - STA_MASTERPLOKON", "Run Speed", 7.6f, "Base run speed for STA_MASTERPLOKON");
        _staMasterPloKonWalkSpeed = config("30 - STA_MASTERPLOKON", "Walk Speed", 3.05f, "Base walk speed for STA_MASTERPLOKON");
        _staMasterQuiGonJinnHealth = config("31 - STA_MASTERQUIGONJINN", "Health", 3100f, "Base health for STA_MASTERQUIGONJINN");
        _staMasterQuiGonJinnRunSpeed = config("31 - STA_MASTERQUIGONJINN", "Run Speed", 7.5f, "Base run speed for STA_MASTERQUIGONJINN");
        _staMasterQuiGonJinnWalkSpeed = config("31 - STA_MASTERQUIGONJINN", "Walk Speed", 3f, "Base walk speed for STA_MASTERQUIGONJINN");
        // Darth Tyranus defaults to 3600 health, above every Jedi master, with the same 7.7 run
        // and 3.05 walk as Kit Fisto.
        _staDarthTyranusHealth = config("32 - STA_DARTHTYRANUS", "Health", 3600f, "Base health for STA_DARTHTYRANUS");
        _staDarthTyranusRunSpeed = config("32 - STA_DARTHTYRANUS", "Run Speed", 7.7f, "Base run speed for STA_DARTHTYRANUS");
        _staDarthTyranusWalkSpeed = config("32 - STA_DARTHTYRANUS", "Walk Speed", 3.05f, "Base walk speed for STA_DARTHTYRANUS");
        _staAsajjVentressHealth = config("33 - STA_AsajjVentress", "Health", 2400f, "Base health for STA_AsajjVentress");
        _staAsajjVentressRunSpeed = config("33 - STA_AsajjVentress", "Run Speed", 8.2f, "Base run speed for STA_AsajjVentress");
        _staAsajjVentressWalkSpeed = config("33 - STA_AsajjVentress", "Walk Speed", 3.2f, "Base walk speed for STA_AsajjVentress");
        // Darth Sion's 3900 is the highest health default in the file. Its 6.9 run speed is lower
        // than that of every Jedi knight, master and padawan entry.
        _staDarthSionHealth = config("34 - STA_DARTHSION", "Health", 3900f, "Base health for STA_DARTHSION");
        _staDarthSionRunSpeed = config("34 - STA_DARTHSION", "Run Speed", 6.9f, "Base run speed for STA_DARTHSION");
        _staDarthSionWalkSpeed = config("34 - STA_DARTHSION", "Walk Speed", 2.75f, "Base walk speed for STA_DARTHSION");
        // STA_JEDI and STA_JEDI2 have identical defaults of 1500, 7.3 and 2.9. STA_JEDI1 and
        // STA_JEDI3 also match each other, at 1700, 7.4 and 2.95.
        _staJediHealth = config("35 - STA_JEDI", "Health", 1500f, "Base health for STA_JEDI");
        _staJediRunSpeed = config("35 - STA_JEDI", "Run Speed", 7.3f, "Base run speed for STA_JEDI");
        _staJediWalkSpeed = config("35 - STA_JEDI", "Walk Speed", 2.9f, "Base walk speed for STA_JEDI");
        _staJedi1Health = config("36 - STA_JEDI1", "Health", 1700f, "Base health for STA_JEDI1");
        _staJedi1RunSpeed = config("36 - STA_JEDI1", "Run Speed", 7.4f, "Base run speed for STA_JEDI1");
        _staJedi1WalkSpeed = config("36 - STA_JEDI1", "Walk Speed", 2.95f, "Base walk speed for STA_JEDI1");
        _staJedi2Health = config("37 - STA_JEDI2", "Health", 1500f, "Base health for STA_JEDI2");
        _staJedi2RunSpeed = config("37 - STA_JEDI2", "Run Speed", 7.3f, "Base run speed for STA_JEDI2");
        _staJedi2WalkSpeed = config("37 - STA_JEDI2", "Walk Speed", 2.9f, "Base walk speed for STA_JEDI2");
        _staJedi3Health = config("38 - STA_JEDI3", "Health", 1700f, "Base health for STA_JEDI3");
        _staJedi3RunSpeed = config("38 - STA_JEDI3", "Run Speed", 7.4f, "Base run speed for STA_JEDI3");
        _staJedi3WalkSpeed = config("38 - STA_JEDI3", "Walk Speed", 2.95f, "Base walk speed for STA_JEDI3");
        // The two padawans differ only in health, 900 and 950. Both run at 7.0 and walk at 2.7.
        _staJediPadawanHealth = config("39 - STA_JEDIPADAWAN", "Health", 900f, "Base health for STA_JEDIPADAWAN");
        _staJediPadawanRunSpeed = config("39 - STA_JEDIPADAWAN", "Run Speed", 7f, "Base run speed for STA_JEDIPADAWAN");
        _staJediPadawanWalkSpeed = config("39 - STA_JEDIPADAWAN", "Walk Speed", 2.7f, "Base walk speed for STA_JEDIPADAWAN");
        _staJediPadawan1Health = config("40 - STA_JEDIPADAWAN1", "Health", 950f, "Base health for STA_JEDIPADAWAN1");
        _staJediPadawan1RunSpeed = config("40 - STA_JEDIPADAWAN1", "Run Speed", 7f, "Base run speed for STA_JEDIPADAWAN1");
        _staJediPadawan1WalkSpeed = config("40 - STA_JEDIPADAWAN1", "Walk Speed", 2.7f, "Base walk speed for STA_JEDIPADAWAN1");
        _staSithAcolityoHealth = config("41 - STA_SITHACOLITYO", "Health", 1450f, "Base health for STA_SITHACOLITYO");
        _staSithAcolityoRunSpeed = config("41 - STA_SITHACOLITYO", "Run Speed", 7.4f, "Base run speed for STA_SITHACOLITYO");
        _staSithAcolityoWalkSpeed = config("41 - STA_SITHACOLITYO", "Walk Speed", 2.9f, "Base walk speed for STA_SITHACOLITYO");
        // The Sith brute trades speed for health against the plain acolyte: 2200 health against
        // 1450, but 6.5 run against 7.4.
        _staSithAcolityoBruteHealth = config("42 - STA_SITHACOLITYOBRUTE", "Health", 2200f, "Base health for STA_SITHACOLITYOBRUTE");
        _staSithAcolityoBruteRunSpeed = config("42 - STA_SITHACOLITYOBRUTE", "Run Speed", 6.5f, "Base run speed for STA_SITHACOLITYOBRUTE");
        _staSithAcolityoBruteWalkSpeed = config("42 - STA_SITHACOLITYOBRUTE", "Walk Speed", 2.55f, "Base walk speed for STA_SITHACOLITYOBRUTE");
        _staWeequayHunterHealth = config("43 - STA_WEEQUAYHUNTER", "Health", 900f, "Base health for STA_WEEQUAYHUNTER");
        _staWeequayHunterRunSpeed = config("43 - STA_WEEQUAYHUNTER", "Run Speed", 7.25f, "Base run speed for STA_WEEQUAYHUNTER");
        _staWeequayHunterWalkSpeed = config("43 - STA_WEEQUAYHUNTER", "Walk Speed", 2.9f, "Base walk speed for STA_WEEQUAYHUNTER");
        // Embo's 2100 health and 7.8 run speed are high for a non-Jedi entry; only Cad Bane and
        // Asajj Ventress combine more health with a faster run.
        _staEmboHealth = config("44 - STA_EMBO", "Health", 2100f, "Base health for STA_EMBO");
        _staEmboRunSpeed = config("44 - STA_EMBO", "Run Speed", 7.8f, "Base run speed for STA_EMBO");
        _staEmboWalkSpeed = config("44 - STA_EMBO", "Walk Speed", 3.05f, "Base walk speed for STA_EMBO");
        _staDurosHunterHealth = config("45 - STA_DUROSHUNTER", "Health", 820f, "Base health for STA_DUROSHUNTER");
        _staDurosHunterRunSpeed = config("45 - STA_DUROSHUNTER", "Run Speed", 7.15f, "Base run speed for STA_DUROSHUNTER");
        _staDurosHunterWalkSpeed = config("45 - STA_DUROSHUNTER", "Walk Speed", 2.85f, "Base walk speed for STA_DUROSHUNTER");
        _staImperialGunnerHealth = config("46 - STA_IMPERIALGUNNER", "Health", 1250f, "Base health for STA_IMPERIALGUNNER");
        _staImperialGunnerRunSpeed = config("46 - STA_IMPERIALGUNNER", "Run Speed", 6.8f, "Base run speed for STA_IMPERIALGUNNER");
        _staImperialGunnerWalkSpeed = config("46 - STA_IMPERIALGUNNER", "Walk Speed", 2.7f, "Base walk speed for STA_IMPERIALGUNNER");
        // Cad Bane's 2400 health equals Asajj Ventress's. With Yoda and Ventress it is one of only
        // three entries whose run speed default is 8 or above.
        _staCadBaneHealth = config("47 - STA_CADBANE", "Health", 2400f, "Base health for STA_CADBANE");
        _staCadBaneRunSpeed = config("47 - STA_CADBANE", "Run Speed", 8f, "Base run speed for STA_CADBANE");
        _staCadBaneWalkSpeed = config("47 - STA_CADBANE", "Walk Speed", 3.1f, "Base walk speed for STA_CADBANE");
        // Hondo and Cara Dune share 7.35 run and 2.95 walk and differ only in health, 1600 against
        // 1850.
        _staHondoHealth = config("48 - STA_HONDO", "Health", 1600f, "Base health for STA_HONDO");
        _staHondoRunSpeed = config("48 - STA_HONDO", "Run Speed", 7.35f, "Base run speed for STA_HONDO");
        _staHondoWalkSpeed = config("48 - STA_HONDO", "Walk Speed", 2.95f, "Base walk speed for STA_HONDO");
        // The Snowtrooper and Rebel Trooper V2 share 1350 health. The Snowtrooper is slower, at
        // 6.6 run against V2's 7.05.
        _staTrooperSnowHealth = config("49 - STA_TROOPERSNOW", "Health", 1350f, "Base health for STA_TROOPERSNOW");
        _staTrooperSnowRunSpeed = config("49 - STA_TROOPERSNOW", "Run Speed", 6.6f, "Base run speed for STA_TROOPERSNOW");
        _staTrooperSnowWalkSpeed = config("49 - STA_TROOPERSNOW", "Walk Speed", 2.65f, "Base walk speed for STA_TROOPERSNOW");
        _staRebelTrooperHealth = config("50 - STA_REBELTROOPER", "Health", 1150f, "Base health for STA_REBELTROOPER");
        _staRebelTrooperRunSpeed = config("50 - STA_REBELTROOPER", "Run Speed", 6.9f, "Base run speed for STA_REBELTROOPER");
        _staRebelTrooperWalkSpeed = config("50 - STA_REBELTROOPER", "Walk Speed", 2.75f, "Base walk speed for STA_REBELTROOPER");
        _staRebelTrooperV2Health = config("51 - STA_REBELTROOPERV2", "Health", 1350f, "Base health for STA_REBELTROOPERV2");
        _staRebelTrooperV2RunSpeed = config("51 - STA_REBELTROOPERV2", "Run Speed", 7.05f, "Base run speed for STA_REBELTROOPERV2");
        _staRebelTrooperV2WalkSpeed = config("51 - STA_REBELTROOPERV2", "Walk Speed", 2.85f, "Base walk speed for STA_REBELTROOPERV2");
        // Cara Dune is the last binding. After this point every entry the three Apply passes read
        // has been assigned; an Apply call placed above here would read Value from a null entry.
        _staCaraDuneHealth = config("52 - STA_CARADUNE", "Health", 1850f, "Base health for STA_CARADUNE");
        _staCaraDuneRunSpeed = config("52 - STA_CARADUNE", "Run Speed", 7.35f, "Base run speed for STA_CARADUNE");
        _staCaraDuneWalkSpeed = config("52 - STA_CARADUNE", "Walk Speed", 2.95f, "Base walk speed for STA_CARADUNE");

        // Every creature is built the same way: a prefab name from the shared bundle, CanSpawn
        // false, ConfigurationEnabled true, no taming and an empty FoodItems string. Localization,
        // an optional trophy drop and one MaterialReplacer registration follow. This Wookiee is
        // ForestMonsters in the Black Forest with ForestSpawn Yes, group 1 to 2, interval 1200,
        // chance 10 and Maximum 2, a block most Black Forest entries below repeat.
        _staWookiee = new CreatureManager.Creature("starwarsmobs", "STA_Wookiee", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        // Localize returns an object whose English and Spanish calls chain, each setting the
        // displayed name for one language. All four Wookiee prefabs keep 'Wookiee' in their
        // English name, with a rank word added for variants 1 to 3.
        _staWookiee.Localize()
            .English("Wookiee")
            .Spanish("Wookiee");
        // Drops is indexed by the item prefab name. A Range(1, 1) amount means a successful drop
        // yields exactly one item. All four Wookiee prefabs use the same STA_TrophyWookie item
        // with DropChance 10.
        _staWookiee.Drops["STA_TrophyWookie"].Amount = new CreatureManager.Range(1, 1);
        _staWookiee.Drops["STA_TrophyWookie"].DropChance = 10f;

        // The prefab is read straight after the initializer, so the Creature has it loaded by this
        // point. The four Wookiee prefabs are the only ones passed to RegisterWookieeFurFix.
        PieceManager.MaterialReplacer.RegisterWookieeFurFix(_staWookiee.Prefab);

        // Wookiee1 repeats the base Wookiee's spawn settings unchanged. Only the prefab, display
        // names and config section differ, and its health default rises to 900.
        _staWookiee1 = new CreatureManager.Creature("starwarsmobs", "STA_Wookiee1", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staWookiee1.Localize()
            .English("Wookiee Warrior")
            .Spanish("Guerrero Wookiee");
        _staWookiee1.Drops["STA_TrophyWookie"].Amount = new CreatureManager.Range(1, 1);
        _staWookiee1.Drops["STA_TrophyWookie"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterWookieeFurFix(_staWookiee1.Prefab);

        // Wookiee2 also copies the base spawn settings. Its config defaults step up to 1050 health
        // with 6.8 run and 2.8 walk.
        _staWookiee2 = new CreatureManager.Creature("starwarsmobs", "STA_Wookiee2", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staWookiee2.Localize()
            .English("Wookiee Guardian")
            .Spanish("Guardián Wookiee");
        _staWookiee2.Drops["STA_TrophyWookie"].Amount = new CreatureManager.Range(1, 1);
        _staWookiee2.Drops["STA_TrophyWookie"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterWookieeFurFix(_staWookiee2.Prefab);

        // The champion variant narrows to a single creature: GroupSize 1 to 1, Maximum 1, a longer
        // CheckSpawnInterval of 1800 and SpawnChance 5. The Ewok chief uses the same combination
        // in the Black Forest.
        _staWookiee3 = new CreatureManager.Creature("starwarsmobs", "STA_Wookiee3", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staWookiee3.Localize()
            .English("Wookiee Champion")
            .Spanish("Campeón Wookiee");
        _staWookiee3.Drops["STA_TrophyWookie"].Amount = new CreatureManager.Range(1, 1);
        _staWookiee3.Drops["STA_TrophyWookie"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterWookieeFurFix(_staWookiee3.Prefab);

        // The female and male Duros share every spawn value with the base Wookiee block. They
        // differ from it in prefab, names, trophy item and material registration.
        _staDurosFemale = new CreatureManager.Creature("starwarsmobs", "STA_DUROSFEMALE", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staDurosFemale.Localize()
            .English("Female Duros")
            .Spanish("Duros hembra");
        // Both Duros prefabs drop the same STA_TrophyDuros item, while the two Twi'lek prefabs
        // each have a separate female and male trophy.
        _staDurosFemale.Drops["STA_TrophyDuros"].Amount = new CreatureManager.Range(1, 1);
        _staDurosFemale.Drops["STA_TrophyDuros"].DropChance = 10f;

        // The Duros, Twi'lek and Rodian prefabs all go to RegisterArmoredHumanoidForShaderSwap
        // rather than the Wookiee method.
        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staDurosFemale.Prefab);

        _staDurosMale = new CreatureManager.Creature("starwarsmobs", "STA_DUROSMALE", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staDurosMale.Localize()
            .English("Male Duros")
            .Spanish("Duros macho");
        _staDurosMale.Drops["STA_TrophyDuros"].Amount = new CreatureManager.Range(1, 1);
        _staDurosMale.Drops["STA_TrophyDuros"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staDurosMale.Prefab);

        _staTwilekFemale = new CreatureManager.Creature("starwarsmobs", "STA_TWILEKFEMALE", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staTwilekFemale.Localize()
            .English("Female Twi'lek")
            .Spanish("Twi'lek femenina");
        _staTwilekFemale.Drops["STA_TrophyTwilekFemale"].Amount = new CreatureManager.Range(1, 1);
        _staTwilekFemale.Drops["STA_TrophyTwilekFemale"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staTwilekFemale.Prefab);

        _staTwilekMale = new CreatureManager.Creature("starwarsmobs", "STA_TWILEKMALE", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staTwilekMale.Localize()
            .English("Male Twi'lek")
            .Spanish("Twi'lek masculino");
        _staTwilekMale.Drops["STA_TrophyTwilekMale"].Amount = new CreatureManager.Range(1, 1);
        _staTwilekMale.Drops["STA_TrophyTwilekMale"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staTwilekMale.Prefab);

        // The Rodian keeps the standard Black Forest block. Its trophy item name,
        // STA_TrophyRODIAN, is written in upper case after the prefix, like the droid, Jawa and
        // Gamorrean items.
        _staRodian = new CreatureManager.Creature("starwarsmobs", "STA_RODIAN", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staRodian.Localize()
            .English("Rodian")
            .Spanish("Rodiano");
        _staRodian.Drops["STA_TrophyRODIAN"].Amount = new CreatureManager.Range(1, 1);
        _staRodian.Drops["STA_TrophyRODIAN"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staRodian.Prefab);

        // The first Battle Droid allows the larger GroupSize of 1 to 3 with Maximum 3. The yellow
        // variant below goes back to 1 to 2, Maximum 2 and a lower chance of 8.
        _staDroidBatle = new CreatureManager.Creature("starwarsmobs", "STA_DROIDBATLE", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 3),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 3
        };
        _staDroidBatle.Localize()
            .English("Battle Droid")
            .Spanish("Droide de batalla");
        // Each Battle Droid has its own trophy item, STA_TrophyDROIDBATLE and
        // STA_TrophyDROIDBATLE1, unlike the single item the Wookiees share.
        _staDroidBatle.Drops["STA_TrophyDROIDBATLE"].Amount = new CreatureManager.Range(1, 1);
        _staDroidBatle.Drops["STA_TrophyDROIDBATLE"].DropChance = 10f;

        // The droid prefabs go to RegisterStarwarsCharacterMaterialFix. The same method is used
        // for the Duros Hunter, the three troopers, Cara Dune, three of the Jedi masters, the Jedi
        // knights and the padawans.
        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staDroidBatle.Prefab);

        _staDroidBatle1 = new CreatureManager.Creature("starwarsmobs", "STA_DROIDBATLE1", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 8,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staDroidBatle1.Localize()
            .English("Yellow Battle Droid")
            .Spanish("Droide de batalla amarillo");
        _staDroidBatle1.Drops["STA_TrophyDROIDBATLE1"].Amount = new CreatureManager.Range(1, 1);
        _staDroidBatle1.Drops["STA_TrophyDROIDBATLE1"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staDroidBatle1.Prefab);

        // The Super Battle Droid moves to the Plains with ForestSpawn No, interval 1500 and chance
        // 7, yet keeps the ForestMonsters faction. Faction and Biome are set independently in
        // these initializers.
        _staSuperBatleDroid = new CreatureManager.Creature("starwarsmobs", "STA_SUPERBATLEDROID", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Plains,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1500,
            SpawnChance = 7,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        // No Drops entry is configured for either Super Battle Droid. From here on, only the
        // Tusken, Jawa, Gamorrean, Neumoniano, Yoda, Ewok, Neimoidian Viceroy, Wampa and Admiral
        // Ackbar blocks set one.
        _staSuperBatleDroid.Localize()
            .English("Super Battle Droid")
            .Spanish("Super droide de batalla");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staSuperBatleDroid.Prefab);

        // The white Super Battle Droid is placed in the Mistlands as a single creature with chance
        // 5. Like the Plains version, it stays in the ForestMonsters faction.
        _staSuperBatleDroid1 = new CreatureManager.Creature("starwarsmobs", "STA_SUPERBATLEDROID1", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staSuperBatleDroid1.Localize()
            .English("White Super Battle Droid")
            .Spanish("Super droide de batalla blanco");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staSuperBatleDroid1.Prefab);

        // The Weequay Hunter is the first PlainsMonsters entry: Plains biome, no forest spawning,
        // group 1 to 2, interval 1200, chance 8 and Maximum 2.
        _staWeequayHunter = new CreatureManager.Creature("starwarsmobs", "STA_WEEQUAYHUNTER", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.PlainsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Plains,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 8,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staWeequayHunter.Localize()
            .English("Weequay Hunter")
            .Spanish("Cazador Weequay");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staWeequayHunter.Prefab);

        // Embo opens the rare Mistlands block used by several named characters: MistlandsMonsters,
        // GroupSize 1 to 1, interval 1800 and Maximum 1. Its SpawnChance of 4 is shared only with
        // Cad Bane.
        _staEmbo = new CreatureManager.Creature("starwarsmobs", "STA_EMBO", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 4,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staEmbo.Localize()
            .English("Embo")
            .Spanish("Embo");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staEmbo.Prefab);

        // The Duros Hunter stays in the Black Forest with the ForestMonsters faction. Unlike the
        // female and male Duros, it goes to RegisterStarwarsCharacterMaterialFix and has no trophy
        // drop.
        _staDurosHunter = new CreatureManager.Creature("starwarsmobs", "STA_DUROSHUNTER", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 8,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staDurosHunter.Localize()
            .English("Duros Hunter")
            .Spanish("Cazador Duros");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staDurosHunter.Prefab);

        // The Imperial Gunner uses a medium Mistlands block: group 1 to 2, interval 1500, chance 7
        // and Maximum 2. Rebel Trooper V2 repeats these values.
        _staImperialGunner = new CreatureManager.Creature("starwarsmobs", "STA_IMPERIALGUNNER", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1500,
            SpawnChance = 7,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staImperialGunner.Localize()
            .English("Imperial Gunner")
            .Spanish("Artillero imperial");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staImperialGunner.Prefab);

        // Cad Bane uses the rare single-spawn block with chance 4, the lowest chance in the file
        // together with Embo's.
        _staCadBane = new CreatureManager.Creature("starwarsmobs", "STA_CADBANE", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 4,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staCadBane.Localize()
            .English("Cad Bane")
            .Spanish("Cad Bane");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staCadBane.Prefab);

        // Hondo is a single Plains creature with interval 1500 and SpawnChance 6, a chance value
        // no other creature here uses.
        _staHondo = new CreatureManager.Creature("starwarsmobs", "STA_HONDO", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.PlainsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Plains,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1500,
            SpawnChance = 6,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staHondo.Localize()
            .English("Hondo")
            .Spanish("Hondo");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staHondo.Prefab);

        // The Snowtrooper and the Wampa are the only Mountain entries. Both use the
        // MountainMonsters faction and a RequiredAltitude of 100 to 2000, where every other
        // creature uses 0 to 1000.
        _staTrooperSnow = new CreatureManager.Creature("starwarsmobs", "STA_TROOPERSNOW", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MountainMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(100, 2000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mountain,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 8,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staTrooperSnow.Localize()
            .English("Snowtrooper")
            .Spanish("Soldado de nieve");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staTrooperSnow.Prefab);

        // The Rebel Trooper and Rebel Trooper V2 sit in different factions and biomes:
        // PlainsMonsters in the Plains here, and MistlandsMonsters in the Mistlands for V2.
        _staRebelTrooper = new CreatureManager.Creature("starwarsmobs", "STA_REBELTROOPER", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.PlainsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Plains,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 8,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staRebelTrooper.Localize()
            .English("Rebel Trooper")
            .Spanish("Soldado rebelde");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staRebelTrooper.Prefab);

        _staRebelTrooperV2 = new CreatureManager.Creature("starwarsmobs", "STA_REBELTROOPERV2", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1500,
            SpawnChance = 7,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staRebelTrooperV2.Localize()
            .English("Rebel Trooper V2")
            .Spanish("Soldado rebelde V2");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staRebelTrooperV2.Prefab);

        // Cara Dune follows the rare Mistlands single-spawn block with chance 5. Like the troopers
        // before it, it goes to RegisterStarwarsCharacterMaterialFix.
        _staCaraDune = new CreatureManager.Creature("starwarsmobs", "STA_CARADUNE", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staCaraDune.Localize()
            .English("Cara Dune")
            .Spanish("Cara Dune");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staCaraDune.Prefab);

        // The Tusken Raider and the Tusken melee warrior share every spawn value and the
        // STA_TrophyTusken item. Both go to RegisterFurCreatureForShaderSwap.
        _staTusken = new CreatureManager.Creature("starwarsmobs", "STA_TUSKEN", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.PlainsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Plains,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staTusken.Localize()
            .English("Tusken Raider")
            .Spanish("Incursor Tusken");
        _staTusken.Drops["STA_TrophyTusken"].Amount = new CreatureManager.Range(1, 1);
        _staTusken.Drops["STA_TrophyTusken"].DropChance = 10f;

        // RegisterFurCreatureForShaderSwap receives the two Tusken prefabs, the Neumoniano, the
        // four Ewoks, the Neimoidian Viceroy and the Wampa.
        PieceManager.MaterialReplacer.RegisterFurCreatureForShaderSwap(_staTusken.Prefab);

        _staTuskenMelee = new CreatureManager.Creature("starwarsmobs", "STA_TUSKENMELEE", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.PlainsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Plains,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staTuskenMelee.Localize()
            .English("Tusken Melee Warrior")
            .Spanish("Guerrero Tusken cuerpo a cuerpo");
        _staTuskenMelee.Drops["STA_TrophyTusken"].Amount = new CreatureManager.Range(1, 1);
        _staTuskenMelee.Drops["STA_TrophyTusken"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterFurCreatureForShaderSwap(_staTuskenMelee.Prefab);

        // The Jawa is one of three creatures with GroupSize 1 to 3 and Maximum 3, together with
        // the first Battle Droid and the base Ewok.
        _staJawa = new CreatureManager.Creature("starwarsmobs", "STA_JAWA", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.PlainsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Plains,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 3),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 3
        };
        _staJawa.Localize()
            .English("Jawa")
            .Spanish("Jawa");
        _staJawa.Drops["STA_TrophyJAWA"].Amount = new CreatureManager.Range(1, 1);
        _staJawa.Drops["STA_TrophyJAWA"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staJawa.Prefab);

        _staGamorrean = new CreatureManager.Creature("starwarsmobs", "STA_GAMORREAN", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.PlainsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Plains,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staGamorrean.Localize()
            .English("Gamorrean")
            .Spanish("Gamorreano");
        _staGamorrean.Drops["STA_TrophyGAMORREAN"].Amount = new CreatureManager.Range(1, 1);
        _staGamorrean.Drops["STA_TrophyGAMORREAN"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staGamorrean.Prefab);

        // The Gamorrean captain is the single-spawn counterpart of the Gamorrean, with its own
        // STA_TrophyGAMORREANCAPITAN item. Its English name reads 'Gamorrean Warrior'.
        _staGamorreanCaptain = new CreatureManager.Creature("starwarsmobs", "STA_GAMORREANCAPITAN", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.PlainsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Plains,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staGamorreanCaptain.Localize()
            .English("Gamorrean Warrior")
            .Spanish("Guerrero Gamorreano");
        _staGamorreanCaptain.Drops["STA_TrophyGAMORREANCAPITAN"].Amount = new CreatureManager.Range(1, 1);
        _staGamorreanCaptain.Drops["STA_TrophyGAMORREANCAPITAN"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staGamorreanCaptain.Prefab);

        // The Neumoniano is shown as 'Neimoidian Warrior' in English, so its prefab name and
        // display name differ. Its config section and trophy item still use the prefab spelling.
        _staNeumoniano = new CreatureManager.Creature("starwarsmobs", "STA_NEUMONIANO", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.PlainsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Plains,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staNeumoniano.Localize()
            .English("Neimoidian Warrior")
            .Spanish("Guerrero Neimoidiano");
        _staNeumoniano.Drops["STA_TrophyNEUMONIANO"].Amount = new CreatureManager.Range(1, 1);
        _staNeumoniano.Drops["STA_TrophyNEUMONIANO"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterFurCreatureForShaderSwap(_staNeumoniano.Prefab);

        // Yoda uses the rare Mistlands single-spawn block with chance 5. Together with Admiral
        // Ackbar, it is one of only two MistlandsMonsters creatures that have a trophy drop
        // configured.
        _staYodaJedi = new CreatureManager.Creature("starwarsmobs", "STA_YODAJEDI", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staYodaJedi.Localize()
            .English("Yoda Jedi Master")
            .Spanish("Maestro Jedi Yoda");
        _staYodaJedi.Drops["STA_TrophyYODA"].Amount = new CreatureManager.Range(1, 1);
        _staYodaJedi.Drops["STA_TrophyYODA"].DropChance = 10f;

        // Only this prefab is passed to RegisterDoubleSidedUseUnityShader.
        PieceManager.MaterialReplacer.RegisterDoubleSidedUseUnityShader(_staYodaJedi.Prefab);

        // The Ewok has the highest SpawnChance in the file, 15, with group 1 to 3 and Maximum 3.
        // The scout and warrior use 12, and the chief 5.
        _staEwook = new CreatureManager.Creature("starwarsmobs", "STA_EWOOK", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 3),
            CheckSpawnInterval = 1200,
            SpawnChance = 15,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 3
        };
        _staEwook.Localize()
            .English("Ewok")
            .Spanish("Ewok");
        _staEwook.Drops["STA_TrophyEWOOK"].Amount = new CreatureManager.Range(1, 1);
        _staEwook.Drops["STA_TrophyEWOOK"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterFurCreatureForShaderSwap(_staEwook.Prefab);

        // The Ewok chief is the Black Forest's single-spawn entry, with its own
        // STA_TrophyEWOOKCHIEF item.
        _staEwookChief = new CreatureManager.Creature("starwarsmobs", "STA_EWOOKCHIEF", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staEwookChief.Localize()
            .English("Ewok Chief")
            .Spanish("Jefe Ewok");
        _staEwookChief.Drops["STA_TrophyEWOOKCHIEF"].Amount = new CreatureManager.Range(1, 1);
        _staEwookChief.Drops["STA_TrophyEWOOKCHIEF"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterFurCreatureForShaderSwap(_staEwookChief.Prefab);

        _staEwookScout = new CreatureManager.Creature("starwarsmobs", "STA_EWOOKSCOUT", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 12,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staEwookScout.Localize()
            .English("Ewok Scout")
            .Spanish("Explorador Ewok");
        // The scout and warrior reuse the base Ewok's STA_TrophyEWOOK item. Only the chief has a
        // separate trophy.
        _staEwookScout.Drops["STA_TrophyEWOOK"].Amount = new CreatureManager.Range(1, 1);
        _staEwookScout.Drops["STA_TrophyEWOOK"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterFurCreatureForShaderSwap(_staEwookScout.Prefab);

        _staEwookWarrior = new CreatureManager.Creature("starwarsmobs", "STA_EWOOKWARRIOR", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 12,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staEwookWarrior.Localize()
            .English("Ewok Warrior")
            .Spanish("Guerrero Ewok");
        _staEwookWarrior.Drops["STA_TrophyEWOOK"].Amount = new CreatureManager.Range(1, 1);
        _staEwookWarrior.Drops["STA_TrophyEWOOK"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterFurCreatureForShaderSwap(_staEwookWarrior.Prefab);

        // The Neimoidian Viceroy is in the PlainsMonsters faction but spawns in the Mistlands
        // biome, as a single creature with chance 5.
        _staNeimoidianViceroy = new CreatureManager.Creature("starwarsmobs", "STA_NEIMOIDIANVICEROY", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.PlainsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staNeimoidianViceroy.Localize()
            .English("Neimoidian Viceroy")
            .Spanish("Virrey Neimoidiano");
        _staNeimoidianViceroy.Drops["STA_TrophyNEIMOIDIANVICEROY"].Amount = new CreatureManager.Range(1, 1);
        _staNeimoidianViceroy.Drops["STA_TrophyNEIMOIDIANVICEROY"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterFurCreatureForShaderSwap(_staNeimoidianViceroy.Prefab);

        // The Wampa uses the Mountain settings described for the Snowtrooper, but as a single
        // spawn with interval 1800 and chance 5. It drops STA_TrophyWampa.
        _staWampa = new CreatureManager.Creature("starwarsmobs", "STA_WAMPA", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MountainMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(100, 2000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mountain,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staWampa.Localize()
            .English("Wampa")
            .Spanish("Wampa");
        _staWampa.Drops["STA_TrophyWampa"].Amount = new CreatureManager.Range(1, 1);
        _staWampa.Drops["STA_TrophyWampa"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterFurCreatureForShaderSwap(_staWampa.Prefab);

        // Admiral Ackbar follows the rare Mistlands block and has its own STA_TrophyADMIRALACKBAR
        // item, then goes to RegisterArmoredHumanoidForShaderSwap.
        _staAdmiralAckbar = new CreatureManager.Creature("starwarsmobs", "STA_ADMIRALACKBAR", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staAdmiralAckbar.Localize()
            .English("Admiral Ackbar")
            .Spanish("Almirante Ackbar");
        _staAdmiralAckbar.Drops["STA_TrophyADMIRALACKBAR"].Amount = new CreatureManager.Range(1, 1);
        _staAdmiralAckbar.Drops["STA_TrophyADMIRALACKBAR"].DropChance = 10f;

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staAdmiralAckbar.Prefab);

        // Both concubine prefabs use the standard Black Forest block and
        // RegisterArmoredHumanoidForShaderSwap, with no trophy drop. Their health defaults are 650
        // and 700.
        _staConcubineFem = new CreatureManager.Creature("starwarsmobs", "STA_CONCUBINEFEM", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staConcubineFem.Localize()
            .English("Female Concubine")
            .Spanish("Concubina");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staConcubineFem.Prefab);

        _staConcubineFemB = new CreatureManager.Creature("starwarsmobs", "STA_CONCUBINEFEMB", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.ForestMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.BlackForest,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.Yes,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staConcubineFemB.Localize()
            .English("Female Concubine Variant")
            .Spanish("Concubina variante");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staConcubineFemB.Prefab);

        // All five Jedi masters use the rare Mistlands single-spawn block with chance 5. Mace
        // Windu and Qui-Gon Jinn go to RegisterArmoredHumanoidForShaderSwap. Ki-Adi-Mundi, Kit
        // Fisto and Plo Koon go to RegisterStarwarsCharacterMaterialFix.
        _staMaceWindu = new CreatureManager.Creature("starwarsmobs", "STA_MACEWINDU", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staMaceWindu.Localize()
            .English("Jedi Master Mace Windu")
            .Spanish("Maestro Jedi Mace Windu");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staMaceWindu.Prefab);

        _staMasterKiAdiMundi = new CreatureManager.Creature("starwarsmobs", "STA_MASTERKIADIMUNDI", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staMasterKiAdiMundi.Localize()
            .English("Jedi Master Ki-Adi-Mundi")
            .Spanish("Maestro Jedi Ki-Adi-Mundi");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staMasterKiAdiMundi.Prefab);

        _staMasterKitFisto = new CreatureManager.Creature("starwarsmobs", "STA_MASTERKITFISTO", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staMasterKitFisto.Localize()
            .English("Jedi Master Kit Fisto")
            .Spanish("Maestro Jedi Kit Fisto");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staMasterKitFisto.Prefab);

        _staMasterPloKon = new CreatureManager.Creature("starwarsmobs", "STA_MASTERPLOKON", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staMasterPloKon.Localize()
            .English("Jedi Master Plo Koon")
            .Spanish("Maestro Jedi Plo Koon");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staMasterPloKon.Prefab);

        _staMasterQuiGonJinn = new CreatureManager.Creature("starwarsmobs", "STA_MASTERQUIGONJINN", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staMasterQuiGonJinn.Localize()
            .English("Jedi Master Qui-Gon Jinn")
            .Spanish("Maestro Jedi Qui-Gon Jinn");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staMasterQuiGonJinn.Prefab);

        // Only five creatures use the Demon faction: Darth Tyranus, Asajj Ventress, Darth Sion and
        // the two Sith acolytes, all in the Mistlands.
        _staDarthTyranus = new CreatureManager.Creature("starwarsmobs", "STA_DARTHTYRANUS", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.Demon,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staDarthTyranus.Localize()
            .English("Darth Tyranus")
            .Spanish("Darth Tyranus");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staDarthTyranus.Prefab);
        // After the shader-swap registration, the same prefab is registered a second time for an
        // embedded blade with a Unity Color of red 1, green 0.04 and blue 0.015. All four blade
        // registrations in this method pass that same color.
        PieceManager.MaterialReplacer.RegisterEmbeddedLightsaberBlade(_staDarthTyranus.Prefab, new Color(1f, 0.04f, 0.015f));

        // Asajj Ventress repeats Tyranus's spawn block and both of its registrations, differing
        // only in prefab, names and stats.
        _staAsajjVentress = new CreatureManager.Creature("starwarsmobs", "STA_AsajjVentress", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.Demon,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staAsajjVentress.Localize()
            .English("Asajj Ventress")
            .Spanish("Asajj Ventress");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staAsajjVentress.Prefab);
        PieceManager.MaterialReplacer.RegisterEmbeddedLightsaberBlade(_staAsajjVentress.Prefab, new Color(1f, 0.04f, 0.015f));

        _staDarthSion = new CreatureManager.Creature("starwarsmobs", "STA_DARTHSION", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.Demon,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1800,
            SpawnChance = 5,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 1
        };
        _staDarthSion.Localize()
            .English("Darth Sion")
            .Spanish("Darth Sion");

        // Darth Sion gets the shader-swap registration but no RegisterEmbeddedLightsaberBlade
        // call, unlike the other four Demon-faction creatures around it.
        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staDarthSion.Prefab);

        // The Jedi knight blocks use group 1 to 2 with Maximum 3, interval 1500 and chance 8. The
        // padawans keep the same group and maximum but use interval 1200 and chance 10.
        _staJedi = new CreatureManager.Creature("starwarsmobs", "STA_JEDI", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1500,
            SpawnChance = 8,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 3
        };
        // STA_JEDI and STA_JEDI2 share the English name 'Jedi Knight'; only the Spanish strings
        // carry the numbers 1 and 2 that tell them apart.
        _staJedi.Localize()
            .English("Jedi Knight")
            .Spanish("Caballero Jedi 1");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staJedi.Prefab);

        _staJedi1 = new CreatureManager.Creature("starwarsmobs", "STA_JEDI1", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1500,
            SpawnChance = 8,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 3
        };
        _staJedi1.Localize()
            .English("Veteran Jedi Knight")
            .Spanish("Caballero Jedi veterano 1");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staJedi1.Prefab);

        _staJedi2 = new CreatureManager.Creature("starwarsmobs", "STA_JEDI2", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1500,
            SpawnChance = 8,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 3
        };
        _staJedi2.Localize()
            .English("Jedi Knight")
            .Spanish("Caballero Jedi 2");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staJedi2.Prefab);

        _staJedi3 = new CreatureManager.Creature("starwarsmobs", "STA_JEDI3", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1500,
            SpawnChance = 8,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 3
        };
        _staJedi3.Localize()
            .English("Veteran  Jedi Knight")
            .Spanish("Caballero Jedi veterano");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staJedi3.Prefab);

        // The padawan block is the most frequent Mistlands pattern here, and the plain Sith
        // acolyte copies it apart from its faction.
        _staJediPadawan = new CreatureManager.Creature("starwarsmobs", "STA_JEDIPADAWAN", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 3
        };
        _staJediPadawan.Localize()
            .English("Jedi Padawan")
            .Spanish("Padawan Jedi");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staJediPadawan.Prefab);

        _staJediPadawan1 = new CreatureManager.Creature("starwarsmobs", "STA_JEDIPADAWAN1", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.MistlandsMonsters,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 3
        };
        _staJediPadawan1.Localize()
            .English("Jedi Padawan Apprentice")
            .Spanish("Aprendiz Padawan Jedi");

        PieceManager.MaterialReplacer.RegisterStarwarsCharacterMaterialFix(_staJediPadawan1.Prefab);

        // The Sith acolyte repeats the padawan spawn numbers — group 1 to 2, interval 1200, chance
        // 10, Maximum 3 — but in the Demon faction, with a blade registration after the shader
        // swap.
        _staSithAcolityo = new CreatureManager.Creature("starwarsmobs", "STA_SITHACOLITYO", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.Demon,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 2),
            CheckSpawnInterval = 1200,
            SpawnChance = 10,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 3
        };
        _staSithAcolityo.Localize()
            .English("Sith Acolyte")
            .Spanish("Acólito Sith");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staSithAcolityo.Prefab);
        PieceManager.MaterialReplacer.RegisterEmbeddedLightsaberBlade(_staSithAcolityo.Prefab, new Color(1f, 0.04f, 0.015f));

        // The brute uses a single-creature group with interval 1500, chance 7 and Maximum 2, so up
        // to two can exist even though each spawn brings one.
        _staSithAcolityoBrute = new CreatureManager.Creature("starwarsmobs", "STA_SITHACOLITYOBRUTE", "assets")
        {
            ConfigurationEnabled = true,
            CanSpawn = false,
            CanBeTamed = false,
            FoodItems = "",
            CreatureFaction = Character.Faction.Demon,
            SpecificSpawnTime = CreatureManager.SpawnTime.Always,
            RequiredAltitude = new CreatureManager.Range(0, 1000),
            RequiredOceanDepth = new CreatureManager.Range(0, 0),
            RequiredGlobalKey = CreatureManager.GlobalKey.None,
            Biome = Heightmap.Biome.Mistlands,
            SpecificSpawnArea = CreatureManager.SpawnArea.Everywhere,
            GroupSize = new CreatureManager.Range(1, 1),
            CheckSpawnInterval = 1500,
            SpawnChance = 7,
            ForestSpawn = CreatureManager.Forest.No,
            RequiredWeather = CreatureManager.Weather.None,
            SpawnAltitude = 0,
            CanHaveStars = true,
            AttackImmediately = true,
            Maximum = 2
        };
        _staSithAcolityoBrute.Localize()
            .English("Sith Acolyte Brute")
            .Spanish("Acólito Sith bruto");

        PieceManager.MaterialReplacer.RegisterArmoredHumanoidForShaderSwap(_staSithAcolityoBrute.Prefab);
        PieceManager.MaterialReplacer.RegisterEmbeddedLightsaberBlade(_staSithAcolityoBrute.Prefab, new Color(1f, 0.04f, 0.015f));

        // First application of configured health to every prefab, after every Creature assignment
        // above. ApplyHealth skips a handle whose Creature or prefab is null, so if this call were
        // moved above an assignment, that prefab would keep its bundled value without any error.
        ApplyCreatureHealths();
        // Run and walk speeds are applied by separate passes with the same guard as health. Each
        // pass writes a different field, so their order relative to each other does not change the
        // result.
        ApplyCreatureRunSpeeds();
        ApplyCreatureWalkSpeeds();
        // Called once every creature prefab exists and already carries its configured health and
        // speeds.
        StarwarsMobAIProfiles.ApplyToLoadedStarwarsMobs();
        StarwarsNpcManager.Register();
        // StarwarsMobsItems and StarwarsMobPowers receive this plugin instance. BindConfig below
        // is the internal route by which a holder of the instance can bind entries through the
        // same config() path.
        StarwarsMobsItems.Register(this);
        StarwarsMobPowers.BindConfig(this);

        // PatchAll scans this assembly for Harmony patch classes and applies them through the
        // GUID-keyed instance. It runs after all registration, so patched code runs with every
        // creature field already assigned.
        _harmony.PatchAll(Assembly.GetExecutingAssembly());
        // The watcher is started last, so a reload cannot reach the Apply passes before the first
        // application above has run.
        SetupWatcher();
    }

    /// <summary>
    /// Unity calls this when the plugin object is destroyed. Saving here writes the current entry
    /// values, including defaults created this session, back to the cfg file.
    /// </summary>
    private void OnDestroy()
    {
        Config.Save();
    }

    /// <summary>
    /// Watches the BepInEx config directory for the plugin's cfg file name and routes change,
    /// create and rename events to ReadConfigValues.
    /// </summary>
    private void SetupWatcher()
    {
        // The second constructor argument is the filter, so only files named exactly
        // ConfigFileName raise events.
        FileSystemWatcher watcher = new(BepInEx.Paths.ConfigPath, ConfigFileName);
        watcher.Changed += ReadConfigValues;
        watcher.Created += ReadConfigValues;
        // Renamed is handled because editors often save by writing a temporary file and renaming
        // it over the target. That raises Renamed rather than Changed for the cfg name.
        watcher.Renamed += ReadConfigValues;
        // With subdirectories included, a file of the same name in a folder below ConfigPath also
        // raises events. ReadConfigValues still reloads only the file at the top-level path it
        // checks.
        watcher.IncludeSubdirectories = true;
        // BepInEx's ThreadingHelper marshals the handler onto Unity's main thread. The Apply
        // passes need that because they write to components of Unity objects.
        watcher.SynchronizingObject = ThreadingHelper.SynchronizingObject;
        // Enabling events last means nothing fires before both handlers and the synchronizing
        // object are in place.
        watcher.EnableRaisingEvents = true;
    }

    /// <summary>
    /// Handles every watcher event the same way, whatever kind of change occurred. One save can
    /// raise several events; each run repeats the reload and writes the same values again, so
    /// repeats cost work but give the same result.
    /// </summary>
    private void ReadConfigValues(object sender, FileSystemEventArgs e)
    {
        // If nothing is at the full path, for example after a rename away from the name or a
        // deletion, there is nothing to reload and the current values stay in place.
        if (!File.Exists(ConfigFileFullPath)) return;
        try
        {
            StarwarsMobsLogger.LogDebug("ReadConfigValues called");
            // Reload rereads the file into the bound entries, so the Value reads in the Apply
            // passes return the edited numbers. For example, changing Health under '2 -
            // STA_Wookiee' from 800 to 1000 makes the next ApplyCreatureHealths set that prefab's
            // m_health to 1000.
            Config.Reload();
            ApplyCreatureHealths();
            ApplyCreatureRunSpeeds();
            ApplyCreatureWalkSpeeds();
        }
        catch
        {
            // An exception from the reload or from any of the three Apply passes lands here.
            // Passes, or creatures within a pass, handled before the throw keep the values they
            // already wrote.
            StarwarsMobsLogger.LogError($"There was an issue loading your {ConfigFileName}");
            StarwarsMobsLogger.LogError("Please check your config entries for spelling and format!");
        }
    }

    /// <summary>
    /// Writes each creature's configured health into its prefab, one call per creature, in the
    /// order the handles are declared. A creature added to the class needs a handle, a health entry
    /// bound in AwakeSafe and a line here, or its prefab keeps its bundled health.
    /// </summary>
    private void ApplyCreatureHealths()
    {
        ApplyHealth(_staWookiee, _staWookieeHealth.Value);
        ApplyHealth(_staWookiee1, _staWookiee1Health.Value);
        ApplyHealth(_staWookiee2, _staWookiee2Health.Value);
        ApplyHealth(_staWookiee3, _staWookiee3Health.Value);
        ApplyHealth(_staDurosFemale, _staDurosFemaleHealth.Value);
        ApplyHealth(_staDurosMale, _staDurosMaleHealth.Value);
        ApplyHealth(_staTwilekFemale, _staTwilekFemaleHealth.Value);
        ApplyHealth(_staTwilekMale, _staTwilekMaleHealth.Value);
        ApplyHealth(_staRodian, _staRodianHealth.Value);
        ApplyHealth(_staDroidBatle, _staDroidBatleHealth.Value);
        ApplyHealth(_staDroidBatle1, _staDroidBatle1Health.Value);
        ApplyHealth(_staSuperBatleDroid, _staSuperBatleDroidHealth.Value);
        ApplyHealth(_staSuperBatleDroid1, _staSuperBatleDroid1Health.Value);
        ApplyHealth(_staWeequayHunter, _staWeequayHunterHealth.Value);
        ApplyHealth(_staEmbo, _staEmboHealth.Value);
        ApplyHealth(_staDurosHunter, _staDurosHunterHealth.Value);
        ApplyHealth(_staImperialGunner, _staImperialGunnerHealth.Value);
        ApplyHealth(_staCadBane, _staCadBaneHealth.Value);
        ApplyHealth(_staHondo, _staHondoHealth.Value);
        ApplyHealth(_staTrooperSnow, _staTrooperSnowHealth.Value);
        ApplyHealth(_staRebelTrooper, _staRebelTrooperHealth.Value);
        ApplyHealth(_staRebelTrooperV2, _staRebelTrooperV2Health.Value);
        ApplyHealth(_staCaraDune, _staCaraDuneHealth.Value);
        ApplyHealth(_staTusken, _staTuskenHealth.Value);
        ApplyHealth(_staTuskenMelee, _staTuskenMeleeHealth.Value);
        ApplyHealth(_staJawa, _staJawaHealth.Value);
        ApplyHealth(_staGamorrean, _staGamorreanHealth.Value);
        ApplyHealth(_staGamorreanCaptain, _staGamorreanCaptainHealth.Value);
        ApplyHealth(_staNeumoniano, _staNeumonianoHealth.Value);
        ApplyHealth(_staYodaJedi, _staYodaJediHealth.Value);
        ApplyHealth(_staEwook, _staEwookHealth.Value);
        ApplyHealth(_staEwookChief, _staEwookChiefHealth.Value);
        ApplyHealth(_staEwookScout, _staEwookScoutHealth.Value);
        ApplyHealth(_staEwookWarrior, _staEwookWarriorHealth.Value);
        ApplyHealth(_staNeimoidianViceroy, _staNeimoidianViceroyHealth.Value);
        ApplyHealth(_staWampa, _staWampaHealth.Value);
        ApplyHealth(_staAdmiralAckbar, _staAdmiralAckbarHealth.Value);
        ApplyHealth(_staConcubineFem, _staConcubineFemHealth.Value);
        ApplyHealth(_staConcubineFemB, _staConcubineFemBHealth.Value);
        ApplyHealth(_staMaceWindu, _staMaceWinduHealth.Value);
        ApplyHealth(_staMasterKiAdiMundi, _staMasterKiAdiMundiHealth.Value);
        ApplyHealth(_staMasterKitFisto, _staMasterKitFistoHealth.Value);
        ApplyHealth(_staMasterPloKon, _staMasterPloKonHealth.Value);
        ApplyHealth(_staMasterQuiGonJinn, _staMasterQuiGonJinnHealth.Value);
        ApplyHealth(_staDarthTyranus, _staDarthTyranusHealth.Value);
        ApplyHealth(_staAsajjVentress, _staAsajjVentressHealth.Value);
        ApplyHealth(_staDarthSion, _staDarthSionHealth.Value);
        ApplyHealth(_staJedi, _staJediHealth.Value);
        ApplyHealth(_staJedi1, _staJedi1Health.Value);
        ApplyHealth(_staJedi2, _staJedi2Health.Value);
        ApplyHealth(_staJedi3, _staJedi3Health.Value);
        ApplyHealth(_staJediPadawan, _staJediPadawanHealth.Value);
        ApplyHealth(_staJediPadawan1, _staJediPadawan1Health.Value);
        ApplyHealth(_staSithAcolityo, _staSithAcolityoHealth.Value);
        ApplyHealth(_staSithAcolityoBrute, _staSithAcolityoBruteHealth.Value);
    }

    /// <summary>
    /// Same structure as ApplyCreatureHealths, but for m_runSpeed. Each line pairs a creature
    /// handle with the RunSpeed entry of the same name; pairing a handle with another creature's
    /// entry would apply that creature's speed instead.
    /// </summary>
    private void ApplyCreatureRunSpeeds()
    {
        ApplyRunSpeed(_staWookiee, _staWookieeRunSpeed.Value);
        ApplyRunSpeed(_staWookiee1, _staWookiee1RunSpeed.Value);
        ApplyRunSpeed(_staWookiee2, _staWookiee2RunSpeed.Value);
        ApplyRunSpeed(_staWookiee3, _staWookiee3RunSpeed.Value);
        ApplyRunSpeed(_staDurosFemale, _staDurosFemaleRunSpeed.Value);
        ApplyRunSpeed(_staDurosMale, _staDurosMaleRunSpeed.Value);
        ApplyRunSpeed(_staTwilekFemale, _staTwilekFemaleRunSpeed.Value);
        ApplyRunSpeed(_staTwilekMale, _staTwilekMaleRunSpeed.Value);
        ApplyRunSpeed(_staRodian, _staRodianRunSpeed.Value);
        ApplyRunSpeed(_staDroidBatle, _staDroidBatleRunSpeed.Value);
        ApplyRunSpeed(_staDroidBatle1, _staDroidBatle1RunSpeed.Value);
        ApplyRunSpeed(_staSuperBatleDroid, _staSuperBatleDroidRunSpeed.Value);
        ApplyRunSpeed(_staSuperBatleDroid1, _staSuperBatleDroid1RunSpeed.Value);
        ApplyRunSpeed(_staWeequayHunter, _staWeequayHunterRunSpeed.Value);
        ApplyRunSpeed(_staEmbo, _staEmboRunSpeed.Value);
        ApplyRunSpeed(_staDurosHunter, _staDurosHunterRunSpeed.Value);
        ApplyRunSpeed(_staImperialGunner, _staImperialGunnerRunSpeed.Value);
        ApplyRunSpeed(_staCadBane, _staCadBaneRunSpeed.Value);
        ApplyRunSpeed(_staHondo, _staHondoRunSpeed.Value);
        ApplyRunSpeed(_staTrooperSnow, _staTrooperSnowRunSpeed.Value);
        ApplyRunSpeed(_staRebelTrooper, _staRebelTrooperRunSpeed.Value);
        ApplyRunSpeed(_staRebelTrooperV2, _staRebelTrooperV2RunSpeed.Value);
        ApplyRunSpeed(_staCaraDune, _staCaraDuneRunSpeed.Value);
        ApplyRunSpeed(_staTusken, _staTuskenRunSpeed.Value);
        ApplyRunSpeed(_staTuskenMelee, _staTuskenMeleeRunSpeed.Value);
        ApplyRunSpeed(_staJawa, _staJawaRunSpeed.Value);
        ApplyRunSpeed(_staGamorrean, _staGamorreanRunSpeed.Value);
        ApplyRunSpeed(_staGamorreanCaptain, _staGamorreanCaptainRunSpeed.Value);
        ApplyRunSpeed(_staNeumoniano, _staNeumonianoRunSpeed.Value);
        ApplyRunSpeed(_staYodaJedi, _staYodaJediRunSpeed.Value);
        ApplyRunSpeed(_staEwook, _staEwookRunSpeed.Value);
        ApplyRunSpeed(_staEwookChief, _staEwookChiefRunSpeed.Value);
        ApplyRunSpeed(_staEwookScout, _staEwookScoutRunSpeed.Value);
        ApplyRunSpeed(_staEwookWarrior, _staEwookWarriorRunSpeed.Value);
        ApplyRunSpeed(_staNeimoidianViceroy, _staNeimoidianViceroyRunSpeed.Value);
        ApplyRunSpeed(_staWampa, _staWampaRunSpeed.Value);
        ApplyRunSpeed(_staAdmiralAckbar, _staAdmiralAckbarRunSpeed.Value);
        ApplyRunSpeed(_staConcubineFem, _staConcubineFemRunSpeed.Value);
        ApplyRunSpeed(_staConcubineFemB, _staConcubineFemBRunSpeed.Value);
        ApplyRunSpeed(_staMaceWindu, _staMaceWinduRunSpeed.Value);
        ApplyRunSpeed(_staMasterKiAdiMundi, _staMasterKiAdiMundiRunSpeed.Value);
        ApplyRunSpeed(_staMasterKitFisto, _staMasterKitFistoRunSpeed.Value);
        ApplyRunSpeed(_staMasterPloKon, _staMasterPloKonRunSpeed.Value);
        ApplyRunSpeed(_staMasterQuiGonJinn, _staMasterQuiGonJinnRunSpeed.Value);
        ApplyRunSpeed(_staDarthTyranus, _staDarthTyranusRunSpeed.Value);
        ApplyRunSpeed(_staAsajjVentress, _staAsajjVentressRunSpeed.Value);
        ApplyRunSpeed(_staDarthSion, _staDarthSionRunSpeed.Value);
        ApplyRunSpeed(_staJedi, _staJediRunSpeed.Value);
        ApplyRunSpeed(_staJedi1, _staJedi1RunSpeed.Value);
        ApplyRunSpeed(_staJedi2, _staJedi2RunSpeed.Value);
        ApplyRunSpeed(_staJedi3, _staJedi3RunSpeed.Value);
        ApplyRunSpeed(_staJediPadawan, _staJediPadawanRunSpeed.Value);
        ApplyRunSpeed(_staJediPadawan1, _staJediPadawan1RunSpeed.Value);
        ApplyRunSpeed(_staSithAcolityo, _staSithAcolityoRunSpeed.Value);
        ApplyRunSpeed(_staSithAcolityoBrute, _staSithAcolityoBruteRunSpeed.Value);
    }

    /// <summary>
    /// Walk-speed counterpart of the two passes above. All three lists must be kept in step when a
    /// creature is added or removed.
    /// </summary>
    private void ApplyCreatureWalkSpeeds()
    {
        ApplyWalkSpeed(_staWookiee, _staWookieeWalkSpeed.Value);
        ApplyWalkSpeed(_staWookiee1, _staWookiee1WalkSpeed.Value);
        ApplyWalkSpeed(_staWookiee2, _staWookiee2WalkSpeed.Value);
        ApplyWalkSpeed(_staWookiee3, _staWookiee3WalkSpeed.Value);
        ApplyWalkSpeed(_staDurosFemale, _staDurosFemaleWalkSpeed.Value);
        ApplyWalkSpeed(_staDurosMale, _staDurosMaleWalkSpeed.Value);
        ApplyWalkSpeed(_staTwilekFemale, _staTwilekFemaleWalkSpeed.Value);
        ApplyWalkSpeed(_staTwilekMale, _staTwilekMaleWalkSpeed.Value);
        ApplyWalkSpeed(_staRodian, _staRodianWalkSpeed.Value);
        ApplyWalkSpeed(_staDroidBatle, _staDroidBatleWalkSpeed.Value);
        ApplyWalkSpeed(_staDroidBatle1, _staDroidBatle1WalkSpeed.Value);
        ApplyWalkSpeed(_staSuperBatleDroid, _staSuperBatleDroidWalkSpeed.Value);
        ApplyWalkSpeed(_staSuperBatleDroid1, _staSuperBatleDroid1WalkSpeed.Value);
        ApplyWalkSpeed(_staWeequayHunter, _staWeequayHunterWalkSpeed.Value);
        ApplyWalkSpeed(_staEmbo, _staEmboWalkSpeed.Value);
        ApplyWalkSpeed(_staDurosHunter, _staDurosHunterWalkSpeed.Value);
        ApplyWalkSpeed(_staImperialGunner, _staImperialGunnerWalkSpeed.Value);
        ApplyWalkSpeed(_staCadBane, _staCadBaneWalkSpeed.Value);
        ApplyWalkSpeed(_staHondo, _staHondoWalkSpeed.Value);
        ApplyWalkSpeed(_staTrooperSnow, _staTrooperSnowWalkSpeed.Value);
        ApplyWalkSpeed(_staRebelTrooper, _staRebelTrooperWalkSpeed.Value);
        ApplyWalkSpeed(_staRebelTrooperV2, _staRebelTrooperV2WalkSpeed.Value);
        ApplyWalkSpeed(_staCaraDune, _staCaraDuneWalkSpeed.Value);
        ApplyWalkSpeed(_staTusken, _staTuskenWalkSpeed.Value);
        ApplyWalkSpeed(_staTuskenMelee, _staTuskenMeleeWalkSpeed.Value);
        ApplyWalkSpeed(_staJawa, _staJawaWalkSpeed.Value);
        ApplyWalkSpeed(_staGamorrean, _staGamorreanWalkSpeed.Value);
        ApplyWalkSpeed(_staGamorreanCaptain, _staGamorreanCaptainWalkSpeed.Value);
        ApplyWalkSpeed(_staNeumoniano, _staNeumonianoWalkSpeed.Value);
        ApplyWalkSpeed(_staYodaJedi, _staYodaJediWalkSpeed.Value);
        ApplyWalkSpeed(_staEwook, _staEwookWalkSpeed.Value);
        ApplyWalkSpeed(_staEwookChief, _staEwookChiefWalkSpeed.Value);
        ApplyWalkSpeed(_staEwookScout, _staEwookScoutWalkSpeed.Value);
        ApplyWalkSpeed(_staEwookWarrior, _staEwookWarriorWalkSpeed.Value);
        ApplyWalkSpeed(_staNeimoidianViceroy, _staNeimoidianViceroyWalkSpeed.Value);
        ApplyWalkSpeed(_staWampa, _staWampaWalkSpeed.Value);
        ApplyWalkSpeed(_staAdmiralAckbar, _staAdmiralAckbarWalkSpeed.Value);
        ApplyWalkSpeed(_staConcubineFem, _staConcubineFemWalkSpeed.Value);
        ApplyWalkSpeed(_staConcubineFemB, _staConcubineFemBWalkSpeed.Value);
        ApplyWalkSpeed(_staMaceWindu, _staMaceWinduWalkSpeed.Value);
        ApplyWalkSpeed(_staMasterKiAdiMundi, _staMasterKiAdiMundiWalkSpeed.Value);
        ApplyWalkSpeed(_staMasterKitFisto, _staMasterKitFistoWalkSpeed.Value);
        ApplyWalkSpeed(_staMasterPloKon, _staMasterPloKonWalkSpeed.Value);
        ApplyWalkSpeed(_staMasterQuiGonJinn, _staMasterQuiGonJinnWalkSpeed.Value);
        ApplyWalkSpeed(_staDarthTyranus, _staDarthTyranusWalkSpeed.Value);
        ApplyWalkSpeed(_staAsajjVentress, _staAsajjVentressWalkSpeed.Value);
        ApplyWalkSpeed(_staDarthSion, _staDarthSionWalkSpeed.Value);
        ApplyWalkSpeed(_staJedi, _staJediWalkSpeed.Value);
        ApplyWalkSpeed(_staJedi1, _staJedi1WalkSpeed.Value);
        ApplyWalkSpeed(_staJedi2, _staJedi2WalkSpeed.Value);
        ApplyWalkSpeed(_staJedi3, _staJedi3WalkSpeed.Value);
        ApplyWalkSpeed(_staJediPadawan, _staJediPadawanWalkSpeed.Value);
        ApplyWalkSpeed(_staJediPadawan1, _staJediPadawan1WalkSpeed.Value);
        ApplyWalkSpeed(_staSithAcolityo, _staSithAcolityoWalkSpeed.Value);
        ApplyWalkSpeed(_staSithAcolityoBrute, _staSithAcolityoBruteWalkSpeed.Value);
    }

    /// <summary>
    /// Sets Character.m_health on the prefab only. Instances already spawned hold their own copies
    /// of the component's fields, so a reload reaches characters created from the prefab
    /// afterwards.
    /// </summary>
    private void ApplyHealth(CreatureManager.Creature creature, float health)
    {
        // Covers both an unassigned handle and a Creature whose prefab was never loaded. For Unity
        // objects, the == comparison also treats a destroyed prefab as null.
        if (creature?.Prefab == null) return;
        // If the prefab has no Character component, GetComponent yields null, the next check fails
        // and nothing is written.
        Character character = creature.Prefab.GetComponent<Character>();
        if (character != null)
        {
            character.m_health = health;
        }
    }

    /// <summary>
    /// Uses the same guard sequence as ApplyHealth and writes m_runSpeed. Whatever float the entry
    /// holds is written as it is.
    /// </summary>
    private void ApplyRunSpeed(CreatureManager.Creature creature, float runSpeed)
    {
        if (creature?.Prefab == null) return;
        Character character = creature.Prefab.GetComponent<Character>();
        if (character != null)
        {
            character.m_runSpeed = runSpeed;
        }
    }

    /// <summary>
    /// Writes m_walkSpeed under the same guards. The value is written independently of the run
    /// speed entry for the same creature.
    /// </summary>
    private void ApplyWalkSpeed(CreatureManager.Creature creature, float walkSpeed)
    {
        if (creature?.Prefab == null) return;
        Character character = creature.Prefab.GetComponent<Character>();
        if (character != null)
        {
            character.m_walkSpeed = walkSpeed;
        }
    }

    /// <summary>
    /// Central binder that every entry in this class goes through. It appends a sync marker to the
    /// description, binds the entry in the plugin's Config, registers it with ConfigSync and sets
    /// whether it is synchronized. For example, 'Base health for STA_Wookiee' with the default true
    /// becomes 'Base health for STA_Wookiee [Synced with Server]' in the file.
    /// </summary>
    private ConfigEntry<T> config<T>(string group, string name, T value, ConfigDescription description, bool synchronizedSetting = true)
    {
        // AcceptableValues and Tags are copied from the incoming description, so a range
        // constraint or a ConfigurationManagerAttributes tag passed in survives the rewrite of the
        // text.
        ConfigDescription extendedDescription =
            new(
                description.Description +
                (synchronizedSetting ? " [Synced with Server]" : " [Not Synced with Server]"),
                description.AcceptableValues, description.Tags);
        // Config is the plugin's own ConfigFile, the GUID-named file the watcher observes. The
        // group and name together form the entry's key in that file.
        ConfigEntry<T> configEntry = Config.Bind(group, name, value, extendedDescription);

        // Every bound entry is added to ConfigSync whether or not it is synchronized; the flag set
        // next decides how ServerSync treats it.
        SyncedConfigEntry<T> syncedConfigEntry = ConfigSync.AddConfigEntry(configEntry);
        // With false, the entry is kept out of the values ServerSync synchronizes, and the
        // description marker reads '[Not Synced with Server]'.
        syncedConfigEntry.SynchronizedConfig = synchronizedSetting;

        return configEntry;
    }

    /// <summary>
    /// Internal wrapper around the string-description overload. Other classes in the assembly that
    /// hold the plugin instance can use it to bind entries that get the same sync marker and
    /// ConfigSync registration.
    /// </summary>
    internal ConfigEntry<T> BindConfig<T>(string group, string name, T value, string description, bool synchronizedSetting = true) =>
        config(group, name, value, description, synchronizedSetting);

    /// <summary>
    /// Overload for plain-text descriptions. It wraps the text in a ConfigDescription with no
    /// acceptable-value limits and no tags, then forwards to the main binder.
    /// </summary>
    private ConfigEntry<T> config<T>(string group, string name, T value, string description, bool synchronizedSetting = true)
    {
        return config(group, name, value, new ConfigDescription(description), synchronizedSetting);
    }
}
