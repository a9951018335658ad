/*
 * Builds the EnnemyDescription of each enemy kind from a GameData, with no state of its own. Every
 * public builder goes, straight or through a per-family helper, into creer, which looks the tile
 * set up by name in gd.TileSets, multiplies speed, HP and touch damage by the difficulty factor
 * and attaches the AI, gun, sounds and effects. The builder then sets what creer does not: the
 * kind, the muzzle place, drop factors and copyRotationDataOnDeath. Families with several
 * difficulties share one private helper, whose only inputs besides gd are a name and a difficulty,
 * plus a spawn period for the big spiders.
 */
using System;

/// <summary>
/// Builds the description of every enemy kind that DataEnns and the spawn scripts ask for. The
/// _Easy.._Extreme variants scale speed, HP and touch damage by the difficulty; sounds come from
/// gd.dataSnd, blood and death effects from gd.dataSfxs, guns from gd.dataGuns.
/// </summary>
public static class EnnemiDescriptionFactory
{
    /// <summary>
    /// Multiplier of speed, HP and damage for a difficulty: 0.75, 1, 1.35, 1.75 (None counts as
    /// Medium).
    /// </summary>
    private static float getDifficultyFactor(modConst.Difficulty pDifficulty)
    {
        // Only Easy, Hard and Extreme are matched, so Medium and None both reach the default
        // factor of 1 and keep the stats as written.
        switch (pDifficulty)
        {
            case modConst.Difficulty.Easy: return 0.75f;
            case modConst.Difficulty.Hard: return 1.35f;
            case modConst.Difficulty.Extreme: return 1.75f;
            default: return 1f;
        }
    }

    /// <summary>
    /// The common part: tile set by name, base stats scaled by pDifficulty, sounds and effects.
    /// </summary>
    private static EnnemyDescription creer(GameData gd, string pName, string pTileSet, modConst.Difficulty pDifficulty,
                                           float pSpeed, int pHp, int pCollisionDamage,
                                           AIDescription pAI, clsGunDescription pGun,
                                           SNDDesc pPopSnd, SNDDesc pDeathSnd, SNDDesc pHurtHeroSnd,
                                           BloodySFXDescription pSang, SFXDescription pDeathSfx)
    {
        // HP is held to at least 1 but damage is not, so a touch damage of 0 stays 0. Math.Round
        // sends midpoints to the even number: 2 * 0.75 = 1.5 gives 2. Example: the Easy
        // triceratops gets speed 0.2 * 0.75 = 0.15, HP 500 * 0.75 = 375 and damage round(2.25) =
        // 2.
        float f = getDifficultyFactor(pDifficulty);
        // The arguments go in this order: name, tile set, scaled speed, HP, damage, AI, then gun.
        EnnemyDescription d = new EnnemyDescription(pName, gd.TileSets[pTileSet], pSpeed * f,
            Math.Max(1, (int)Math.Round(pHp * f)), (int)Math.Round(pCollisionDamage * f),
            pAI, pGun);
        // Sounds may be null; several kinds pass null for the hurt-hero sound, and
        // BonomeAI.DeliversAttack then plays nothing on a touch.
        d.m_popSnd = pPopSnd;
        d.m_deathSnd = pDeathSnd;
        d.m_hurtHeroSnd = pHurtHeroSnd;
        d.sangSFXDesc = pSang;
        d.deathSFXDesc = pDeathSfx;
        return d;
    }

    /// <summary>
    /// Integer division halves the tile width, so a 48-wide tile puts the muzzle at (24, 0); this
    /// needs d.tileSet, so it can only be called after creer.
    /// </summary>
    private static GunPositionDescriptor devant(EnnemyDescription pDesc)
    {
        // The muzzle at the front edge of the tile.
        return new GunPositionDescriptor(pDesc.tileSet.TilesWidth / 2, 0);
    }

    #region Classic

    /// <summary>
    /// The sun: it rises on the map and stays there, huge and slow to die; touching it burns.
    /// </summary>
    public static EnnemyDescription CreerEnnDescSoleil(GameData gd)
    {
        // Speed 0 makes BonomeAI.Think leave m_Is_Moving false, and with no gun the shooting
        // branch is skipped. At Medium the sun keeps HP 2000 and touch damage 3.
        EnnemyDescription d = creer(gd, "Soleil", "soleil128_128", modConst.Difficulty.Medium,
            0f, 2000, 3, new BonomeAIDescription(), null,
            gd.dataSnd.SND_Sun_Toast, gd.dataSnd.SND_Sun_Pray, gd.dataSnd.SND_Sun_Burn,
            gd.dataSfxs.getSparkSfxDescription, gd.dataSfxs.getExplosionLumiereSFXDesc);
        d.blueGreenDropFactor = 4;
        // Of the descriptions built here, only the sun sets blueGreenRegenFactor.
        d.blueGreenRegenFactor = 1;
        return d;
    }

    public static EnnemyDescription CreerEnnDescPoisson(GameData gd)
    {
        EnnemyDescription d = creer(gd, "Poisson", "poisson48_48", modConst.Difficulty.Medium,
            0.06f, 30, 1, new BonomeAIDescription(), null,
            gd.dataSnd.SND_Enn_Fish_Pop, gd.dataSnd.SND_Enn_Fish_Die, null,
            gd.dataSfxs.getSangSFXDescription, gd.dataSfxs.getPetPoissonSFXDesc);
        d.copyRotationDataOnDeath = true;
        return d;
    }

    /// <summary>
    /// The eye pops up hidden and unhurtable (OeilPoppingAI, while its pop-up effect plays), then
    /// stares and shoots (OeilAI).
    /// </summary>
    public static EnnemyDescription CreerEnnDescOeil(GameData gd)
    {
        // Speed 0 keeps the eye in place, and its gun is the eye gun from gd.dataGuns.
        EnnemyDescription d = creer(gd, "Oeil", "oeil48_48", modConst.Difficulty.Medium,
            0f, 60, 1, new OeilPoppingAIDescription(), gd.dataGuns.getGunDescOeil,
            gd.dataSnd.SND_Enn_Eye_Pop, gd.dataSnd.SND_Enn_Eye_Die, null,
            gd.dataSfxs.getSangOeilSFXDescription, gd.dataSfxs.getExplosionSFXDesc);
        // Unlike the other effects, which are read from gd.dataSfxs, this pop-up effect is made by
        // a new call on each build.
        d.popUpSFXDesc = FactorySfxDescription.CreerPowPopUpSfxDesc(gd);
        d.gunPositionDescriptor = devant(d);
        return d;
    }

    /// <summary>
    /// The cannon: fixed, it turns to the hero and shoots.
    /// </summary>
    public static EnnemyDescription CreerEnnDescTourelle(GameData gd)
    {
        EnnemyDescription d = creer(gd, "Tourelle", "tourelle48_48", modConst.Difficulty.Medium,
            0f, 80, 1, new BonomeAIDescription(), gd.dataGuns.getGunDescTourelle,
            gd.dataSnd.SND_Enn_Turret_Pop, gd.dataSnd.SND_Enn_Turret_Die, null,
            gd.dataSfxs.getSangMetalSFXDescription, gd.dataSfxs.getExplosionSFXDesc);
        d.gunPositionDescriptor = devant(d);
        return d;
    }

    /// <summary>
    /// One flag picks the name, the difficulty (Easy or Hard) and the BullAI mode together, so the
    /// three always match. Easy gives speed 0.15, HP 375 and damage 2; Hard gives speed 0.27, HP
    /// 675 and damage round(4.05) = 4.
    /// </summary>
    private static EnnemyDescription creerTriceratops(GameData gd, bool pEasy)
    {
        EnnemyDescription d = creer(gd, pEasy ? "Triceratops_Easy" : "Triceratops_Hard", "triceratops96_96",
            pEasy ? modConst.Difficulty.Easy : modConst.Difficulty.Hard,
            0.2f, 500, 3, new BullAIDescription(pEasy), null,
            gd.dataSnd.SND_Enn_Triceratops_Pop, gd.dataSnd.SND_Enn_Triceratops_Die, gd.dataSnd.SND_Enn_Triceratops_Hurt_Hero,
            gd.dataSfxs.getSangSFXDescription, gd.dataSfxs.getTriceratopsTeteDeathSFXDesc);
        d.m_kind = EnnemyDescription.EnnemyKind.Triceratops;
        d.copyRotationDataOnDeath = true;
        d.blueGreenDropFactor = 10;
        return d;
    }

    public static EnnemyDescription CreerEnnTriceratops_Easy(GameData gd)
    {
        return creerTriceratops(gd, true);
    }

    public static EnnemyDescription CreerEnnTriceratops_Hard(GameData gd)
    {
        return creerTriceratops(gd, false);
    }

    #endregion

    #region Spiders and atoms

    public static EnnemyDescription CreerEnnDescLittleSpider(GameData gd)
    {
        EnnemyDescription d = creer(gd, "LittleSpider", "littleSpider32_32", modConst.Difficulty.Medium,
            0.07f, 10, 1, new BonomeAIDescription(), null,
            gd.dataSnd.SND_Enn_LittleSpider_Pop, gd.dataSnd.SND_Enn_LittleSpider_Die, null,
            gd.dataSfxs.getSangRapideSFXDescription, gd.dataSfxs.getSpiderHeadDeathSFXDesc);
        d.copyRotationDataOnDeath = true;
        return d;
    }

    /// <summary>
    /// The little spiders a big spider lays: quicker and frailer.
    /// </summary>
    public static EnnemyDescription CreerEnnDescLittleSpider_PourSpiderBoss(GameData gd)
    {
        // Same tile set, sounds and effects as the plain little spider, under its own name, with
        // speed 0.09 against 0.07 and HP 6 against 10.
        EnnemyDescription d = creer(gd, "LittleSpider_PourSpiderBoss", "littleSpider32_32", modConst.Difficulty.Medium,
            0.09f, 6, 1, new BonomeAIDescription(), null,
            gd.dataSnd.SND_Enn_LittleSpider_Pop, gd.dataSnd.SND_Enn_LittleSpider_Die, null,
            gd.dataSfxs.getSangRapideSFXDescription, gd.dataSfxs.getSpiderHeadDeathSFXDesc);
        d.copyRotationDataOnDeath = true;
        return d;
    }

    /// <summary>
    /// The atom, a ChargedEnnemy: the longer it lives the harder it hits.
    /// </summary>
    public static EnnemyDescription CreerEnnDescAtomic(GameData gd)
    {
        // With the base touch damage at 2, ChargedEnnemy.getCollisionDamage gives 2 * (300 +
        // charge) / 300: 2 when empty, 3 at a charge of 150 and 4 when full.
        EnnemyDescription d = creer(gd, "Atomic", "atomic40_40", modConst.Difficulty.Medium,
            0.05f, 40, 2, new BonomeAIDescription(), null,
            gd.dataSnd.SND_Enn_Atom_Pop, gd.dataSnd.SND_Enn_Atom_Die, gd.dataSnd.SND_Enn_Atom_Hurt_Hero,
            gd.dataSfxs.getSparkSfxDescription, gd.dataSfxs.getExplosionLumiereSFXDesc);
        // Apart from the name and stats, m_kind is the only field here that marks the atom as
        // charged; its AI is the plain BonomeAIDescription.
        d.m_kind = EnnemyDescription.EnnemyKind.Charged;
        return d;
    }

    /// <summary>
    /// pSpawnPeriod goes only to SpiderAIDescription; the variants pair a higher difficulty with a
    /// shorter period (240, 180, 130, 90). HP comes out as 675, 900, 1215 and 1575, and touch
    /// damage as 2, 3, 4 and 5.
    /// </summary>
    private static EnnemyDescription creerBigSpider(GameData gd, string pName, modConst.Difficulty pDifficulty, int pSpawnPeriod)
    {
        EnnemyDescription d = creer(gd, pName, "bigSpider160_160", pDifficulty,
            0.04f, 900, 3, new SpiderAIDescription(pSpawnPeriod), null,
            gd.dataSnd.SND_Enn_BigSpider_Pop, gd.dataSnd.SND_Enn_BigSpider_Die, gd.dataSnd.SND_Enn_BigSpider_Hurt_Hero,
            gd.dataSfxs.getSangSFXDescription, gd.dataSfxs.getSpiderHeadDeathSFXDesc);
        d.m_kind = EnnemyDescription.EnnemyKind.Spider;
        d.copyRotationDataOnDeath = true;
        d.blueGreenDropFactor = 8;
        return d;
    }

    public static EnnemyDescription CreerEnnDescBigSpider_Easy(GameData gd)
    {
        return creerBigSpider(gd, "BigSpider_Easy", modConst.Difficulty.Easy, 240);
    }

    public static EnnemyDescription CreerEnnDescBigSpider_Medium(GameData gd)
    {
        return creerBigSpider(gd, "BigSpider_Medium", modConst.Difficulty.Medium, 180);
    }

    public static EnnemyDescription CreerEnnDescBigSpider_Hard(GameData gd)
    {
        return creerBigSpider(gd, "BigSpider_Hard", modConst.Difficulty.Hard, 130);
    }

    public static EnnemyDescription CreerEnnDescBigSpider_Extreme(GameData gd)
    {
        return creerBigSpider(gd, "BigSpider_Extreme", modConst.Difficulty.Extreme, 90);
    }

    #endregion

    #region Garden

    /// <summary>
    /// The bee weaves toward the hero (AbeilleAI draws its wings from abeilleAiles55_36).
    /// </summary>
    public static EnnemyDescription CreerEnnDescAbeille(GameData gd)
    {
        // No fields are set after creer, so this returns its result directly. The buzz is used as
        // the pop sound and the dragonfly sounds for death and hurt-hero, and the same quick-blood
        // effect serves both as blood and as death effect.
        return creer(gd, "Abeille", "abeille55_36", modConst.Difficulty.Medium,
            0.04f, 20, 1, new AbeilleAIDescription(), null,
            gd.dataSnd.SND_Enn_Bee_Buzz, gd.dataSnd.SND_Enn_DragonFly_Die, gd.dataSnd.SND_Enn_DragonFly_Hurt_Hero,
            gd.dataSfxs.getSangRapideSFXDescription, gd.dataSfxs.getSangRapideSFXDescription);
    }

    /// <summary>
    /// The planter stays put and sows plants toward the hero (PlanteurAI).
    /// </summary>
    public static EnnemyDescription CreerEnnDescPlanteur(GameData gd)
    {
        // Speed 0, so BonomeAI.Think never sets it moving; any movement comes only from
        // PlanteurAI. HP 150 at Medium.
        EnnemyDescription d = creer(gd, "Planteur", "planteur64_64", modConst.Difficulty.Medium,
            0f, 150, 1, new PlanteurAIDescription(), null,
            gd.dataSnd.SND_Enn_Plant_Pop, gd.dataSnd.SND_Enn_Plant_Die, null,
            gd.dataSfxs.getSangSFXDescription, gd.dataSfxs.getExplosionSFXDesc);
        d.blueGreenDropFactor = 15;
        return d;
    }

    public static EnnemyDescription CreerEnnDescPlante(GameData gd)
    {
        return creer(gd, "Plante", "plante32_32", modConst.Difficulty.Medium,
            0.05f, 10, 1, new BonomeAIDescription(), null,
            gd.dataSnd.SND_Enn_Plant_Pop, gd.dataSnd.SND_Enn_Plant_Die, null,
            gd.dataSfxs.getSangRapideSFXDescription, gd.dataSfxs.getSangRapideSFXDescription);
    }

    /// <summary>
    /// Only Easy, Medium and Hard are built from this helper. HP 30, 40 and 54; touch damage 2 *
    /// 0.75 = 1.5 rounds to even 2, so Easy and Medium both hit for 2, and Hard for round(2.7) = 3.
    /// </summary>
    private static EnnemyDescription creerLibelule(GameData gd, string pName, modConst.Difficulty pDifficulty)
    {
        return creer(gd, pName, "libelule64_64", pDifficulty,
            0.1f, 40, 2, new BonomeAIDescription(), null,
            gd.dataSnd.SND_Enn_DragonFly_Pop, gd.dataSnd.SND_Enn_DragonFly_Die, gd.dataSnd.SND_Enn_DragonFly_Hurt_Hero,
            gd.dataSfxs.getSangRapideSFXDescription, gd.dataSfxs.getSangRapideSFXDescription);
    }

    public static EnnemyDescription CreerEnnDescLibelule_Easy(GameData gd)
    {
        return creerLibelule(gd, "Libelule_Easy", modConst.Difficulty.Easy);
    }

    public static EnnemyDescription CreerEnnDescLibelule_Medium(GameData gd)
    {
        return creerLibelule(gd, "Libelule_Medium", modConst.Difficulty.Medium);
    }

    public static EnnemyDescription CreerEnnDescLibelule_Hard(GameData gd)
    {
        return creerLibelule(gd, "Libelule_Hard", modConst.Difficulty.Hard);
    }

    /// <summary>
    /// The big snake turns toward the hero at a limited rate and bites once (LittleSnakeAI).
    /// </summary>
    private static EnnemyDescription creerBigSnake(GameData gd, string pName, modConst.Difficulty pDifficulty)
    {
        // The turn limit uses the same factor as the stats, so harder snakes turn faster: 0.03,
        // 0.04, 0.054 and 0.07 from Easy to Extreme.
        float maxTurn = 0.04f * getDifficultyFactor(pDifficulty);
        // Touch damage 15 becomes 11, 15, 20 and 26 from Easy to Extreme (11.25, 20.25 and 26.25
        // rounded), and HP 45, 60, 81 and 105.
        EnnemyDescription d = creer(gd, pName, "bigSnake20_64", pDifficulty,
            0.07f, 60, 15, new LittleSnakeAIDescription(maxTurn), null,
            gd.dataSnd.SND_Enn_Plant_Pop, gd.dataSnd.SND_Enn_Plant_Die, gd.dataSnd.SND_Enn_Truck_Hurt_Hero,
            gd.dataSfxs.getSangSFXDescription, gd.dataSfxs.getTeteSerpentDeathSfxDescription);
        d.copyRotationDataOnDeath = true;
        return d;
    }

    public static EnnemyDescription CreerEnnDescBigSnake_Easy(GameData gd)
    {
        return creerBigSnake(gd, "BigSnake_Easy", modConst.Difficulty.Easy);
    }

    public static EnnemyDescription CreerEnnDescBigSnake_Medium(GameData gd)
    {
        return creerBigSnake(gd, "BigSnake_Medium", modConst.Difficulty.Medium);
    }

    public static EnnemyDescription CreerEnnDescBigSnake_Hard(GameData gd)
    {
        return creerBigSnake(gd, "BigSnake_Hard", modConst.Difficulty.Hard);
    }

    public static EnnemyDescription CreerEnnDescBigSnake_Extreme(GameData gd)
    {
        return creerBigSnake(gd, "BigSnake_Extreme", modConst.Difficulty.Extreme);
    }

    #endregion

    #region Ninjas

    /// <summary>
    /// Ninjas 1 and 2 fight hand to hand, 3 and 4 throw; each number is quicker and tougher.
    /// </summary>
    private static EnnemyDescription creerNinja(GameData gd, int pNumber)
    {
        // Only numbers 3 and 4 get the ninja gun; for 1 and 2, BonomeAI.Think skips shooting since
        // Gun is null.
        clsGunDescription gun = pNumber >= 3 ? gd.dataGuns.getGunDescNinja : null;
        // All ninjas use Medium, so only the number sets the stats. Speed 0.05 + 0.01n gives 0.06
        // to 0.09, HP 20 + 20n gives 40 to 100, and integer n / 2 gives touch damage 1, 2, 2, 3.
        // The tile set name is built from n, as in "ninja3_48_48", so gd.TileSets must hold each
        // of them.
        EnnemyDescription d = creer(gd, "Ninja" + pNumber, "ninja" + pNumber + "_48_48", modConst.Difficulty.Medium,
            0.05f + 0.01f * pNumber, 20 + 20 * pNumber, 1 + pNumber / 2, new BonomeAIDescription(), gun,
            gd.dataSnd.SND_Enn_Truck_Pop, gd.dataSnd.SND_Enn_Truck_Die, gd.dataSnd.SND_Enn_Truck_Hurt_Hero,
            gd.dataSfxs.getSangSFXDescription, gd.dataSfxs.getSangRapideSFXDescription);
        // The muzzle place is set on all four, the gunless ones included.
        d.gunPositionDescriptor = devant(d);
        return d;
    }

    public static EnnemyDescription CreerEnnDescNinja1(GameData gd)
    {
        return creerNinja(gd, 1);
    }

    public static EnnemyDescription CreerEnnDescNinja2(GameData gd)
    {
        return creerNinja(gd, 2);
    }

    public static EnnemyDescription CreerEnnDescNinja3(GameData gd)
    {
        return creerNinja(gd, 3);
    }

    public static EnnemyDescription CreerEnnDescNinja4(GameData gd)
    {
        return creerNinja(gd, 4);
    }

    #endregion

    #region Train

    /// <summary>
    /// A train-side turret: fixed, it turns to the hero and shoots.
    /// </summary>
    private static EnnemyDescription creerTourellePourTrain(GameData gd, string pName, modConst.Difficulty pDifficulty)
    {
        // HP 80 gives 60, 80, 108 and 140 from Easy to Extreme. Touch damage 1 rounds to 1 up to
        // Hard (0.75 and 1.35) and to 2 at Extreme (1.75).
        EnnemyDescription d = creer(gd, pName, "tourellePourTrain48_48", pDifficulty,
            0f, 80, 1, new BonomeAIDescription(), gd.dataGuns.getGunDescTourellePourTrain,
            gd.dataSnd.SND_Enn_Turret_Pop, gd.dataSnd.SND_Enn_Turret_Die, null,
            gd.dataSfxs.getSangMetalRapideSFXDescription, gd.dataSfxs.getExplosionSFXDesc);
        d.gunPositionDescriptor = devant(d);
        return d;
    }

    public static EnnemyDescription CreerEnnDescTourellePourTrain_Easy(GameData gd)
    {
        return creerTourellePourTrain(gd, "TourellePourTrain_Easy", modConst.Difficulty.Easy);
    }

    public static EnnemyDescription CreerEnnDescTourellePourTrain_Medium(GameData gd)
    {
        return creerTourellePourTrain(gd, "TourellePourTrain_Medium", modConst.Difficulty.Medium);
    }

    public static EnnemyDescription CreerEnnDescTourellePourTrain_Hard(GameData gd)
    {
        return creerTourellePourTrain(gd, "TourellePourTrain_Hard", modConst.Difficulty.Hard);
    }

    public static EnnemyDescription CreerEnnDescTourellePourTrain_Extreme(GameData gd)
    {
        return creerTourellePourTrain(gd, "TourellePourTrain_Extreme", modConst.Difficulty.Extreme);
    }

    /// <summary>
    /// A train mortar: fixed, slow heavy shells that explode.
    /// </summary>
    private static EnnemyDescription creerMortarPourTrain(GameData gd, string pName, modConst.Difficulty pDifficulty)
    {
        // Same pattern as the train turret, but with the mortar gun and HP 120, which gives 90,
        // 120, 162 and 210. The pop sound is the truck's and the death sound the turret's.
        EnnemyDescription d = creer(gd, pName, "mortarPourTrain48_48", pDifficulty,
            0f, 120, 1, new BonomeAIDescription(), gd.dataGuns.getGunDescMortar,
            gd.dataSnd.SND_Enn_Truck_Pop, gd.dataSnd.SND_Enn_Turret_Die, null,
            gd.dataSfxs.getSangMetalRapideSFXDescription, gd.dataSfxs.getExplosionSFXDesc);
        d.gunPositionDescriptor = devant(d);
        return d;
    }

    public static EnnemyDescription CreerEnnDescMortarPourTrain_Easy(GameData gd)
    {
        return creerMortarPourTrain(gd, "MortarPourTrain_Easy", modConst.Difficulty.Easy);
    }

    public static EnnemyDescription CreerEnnDescMortarPourTrain_Medium(GameData gd)
    {
        return creerMortarPourTrain(gd, "MortarPourTrain_Medium", modConst.Difficulty.Medium);
    }

    public static EnnemyDescription CreerEnnDescMortarPourTrain_Hard(GameData gd)
    {
        return creerMortarPourTrain(gd, "MortarPourTrain_Hard", modConst.Difficulty.Hard);
    }

    public static EnnemyDescription CreerEnnDescMortarPourTrain_Extreme(GameData gd)
    {
        return creerMortarPourTrain(gd, "MortarPourTrain_Extreme", modConst.Difficulty.Extreme);
    }

    /// <summary>
    /// The target on the train: it does not move or shoot, it only takes hits.
    /// </summary>
    public static EnnemyDescription CreerEnnDescCiblePourTrain(GameData gd)
    {
        // Speed 0 leaves m_Is_Moving false in BonomeAI.Think, the null gun skips its shooting
        // branch, and touch damage 0 scales to 0 at any difficulty.
        return creer(gd, "CiblePourTrain", "ciblePourTrain48_48", modConst.Difficulty.Medium,
            0f, 100, 0, new BonomeAIDescription(), null,
            gd.dataSnd.SND_Enn_Truck_Pop, gd.dataSnd.SND_Enn_Truck_Die, null,
            gd.dataSfxs.getSangMetalSFXDescription, gd.dataSfxs.getTrainWagonHeadDeathSFXDesc);
    }

    #endregion
}
