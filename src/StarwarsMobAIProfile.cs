namespace StarwarsMobs
{
    /// <summary>
    /// The combat profile of a Star Wars mob. StarwarsMobAIProfiles maps prefab names to these, and
    /// the profile picks the mob's resistances, behaviour settings, tactics style and power kind.
    /// </summary>
    internal enum StarwarsMobAIProfile
    {
        WookieeGuardian,
        RefugeeSkirmisher,
        ForestSkirmisher,
        RodianHunter,
        BattleDroid,
        YellowBattleDroid,
        SuperBattleDroid,
        WhiteSuperBattleDroid,
        WeequayHunter,
        BountyHunter,
        DurosHunter,
        ImperialGunner,
        CadBane,
        Hondo,
        SnowTrooper,
        RebelTrooper,
        RebelTrooperV2,
        CaraDune,
        TuskenMarksman,
        TuskenRaider,
        JawaScavenger,
        GamorreanBruiser,
        GamorreanCaptain,
        NeimoidianOfficer,
        YodaDuelist,
        EwokTrickster,
        EwokChief,
        EwokScout,
        EwokWarrior,
        WampaPredator,
        RebelCommander,
        BlackForestAmbusher,
        JediMaster,
        SithLord,
        SithAssassin,
        SithJuggernaut,
        JediKnight,
        JediVeteran,
        JediPadawan,
        SithAcolyte,
        SithBrute
    }
}
