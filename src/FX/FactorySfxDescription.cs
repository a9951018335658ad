/*
 * Builds the effect descriptions for power-ups, blood, sparks, explosions, dead snake pieces,
 * enemy wrecks, hero trails and rails. Each factory method looks up a tile set by name in
 * GameData.TileSets, gives it a per-frame tick list from frames and a layer constant, and sets any
 * extra fields. Blood-like effects share the creerSang and creerPieceSerpent helpers.
 * PowerUpSFXDescription adds a lifetime and builds an SFX that is set to follow a Bonome.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

/// <summary>
/// Effect shown on the hero when it takes a power-up: it stays on the hero for m_lifeTime ticks,
/// looping its frames.
/// </summary>
public class PowerUpSFXDescription : SFXDescription
{
    /// <summary>
    /// How many ticks the effect made by createSFXOnBonome lasts; it is passed straight to
    /// createSFX.
    /// </summary>
    public int m_lifeTime;

    public PowerUpSFXDescription(TileSet pTileSet, int pLayer, List<long> pTickToNextFrame,
                                 int pBlueAndGreenRegen, int pLifeTime, bool pUsesSmoothAlphaTransition)
        : base(pTileSet, pLayer, pTickToNextFrame, pBlueAndGreenRegen, true, pUsesSmoothAlphaTransition)
    {
        m_lifeTime = pLifeTime;
    }

    public SFX createSFXOnBonome(GameData pGameData, Bonome pBonome)
    {
        // The SFX starts at the Bonome's current centre, and m_followed is set only after it is
        // created.
        SFX sfx = createSFX(pGameData, pBonome.centreX, pBonome.centreY, 128, 1, m_lifeTime);
        sfx.m_followed = pBonome;
        return sfx;
    }
}

/// <summary>
/// Builds every effect description of DataSfxs and DataPows: its tile set (frames in columns, blood
/// variants in rows), the ticks each frame stays, its layer, and for blood-like effects the fade,
/// spin and speed of the particles and one particle per entry of scalings.
/// </summary>
public static class FactorySfxDescription
{
    // Layers (drawn 0 to 10; hero and enemies are on 5).
    public const int LAYER_GROUND = 1;
    /// <summary>
    /// Effects on the same layer as each other have no drawing order between them from the layer
    /// alone. LAYER_DEATH and LAYER_TRAIL are both 4.
    /// </summary>
    public const int LAYER_BLOOD = 2;
    public const int LAYER_DEATH = 4;
    public const int LAYER_TRAIL = 4;
    /// <summary>
    /// Same value as BouleFactory.SHIELD_LAYER, and LAYER_BLAST matches WAVE_LAYER.
    /// </summary>
    public const int LAYER_ON_HERO = 6;
    public const int LAYER_BLAST = 7;
    public const int LAYER_LIGHT = 8;

    /// <summary>pCount frames of pTicks ticks each.</summary>
    private static List<long> frames(int pCount, long pTicks)
    {
        // For example, frames(5, 3) gives {3, 3, 3, 3, 3}, five frames lasting 15 ticks in all. A
        // count of zero gives an empty list.
        List<long> l = new List<long>();
        for (int i = 0; i < pCount; i++)
            l.Add(pTicks);
        return l;
    }

    /// <summary>
    /// Any call with two int arguments resolves to the count-and-ticks overload, because it fits
    /// without params expansion. frames(6, 6, 90) reaches this one and means three frames, but
    /// frames(6, 6) would mean six frames of 6 ticks.
    /// </summary>
    private static List<long> frames(params long[] pTicks)
    {
        return new List<long>(pTicks);
    }

    private static TileSet ts(GameData pGameData, string pName)
    {
        return pGameData.TileSets[pName];
    }

    // ---------- Power-ups ----------

    public static SFXDescription CreerPowPopUpSfxDesc(GameData pGameData)
    {
        return new SFXDescription(ts(pGameData, "powPopUp48_48"), LAYER_BLAST, frames(5, 3), 0, false, true);
    }

    public static PowerUpSFXDescription creerHeartPowerUpSFXDesc(GameData pGameData)
    {
        // One cycle is 4 frames of 4 ticks, 16 ticks, so the 60-tick lifetime shows three full
        // cycles and most of a fourth.
        return new PowerUpSFXDescription(ts(pGameData, "heartPowerUpSFX64_64"), LAYER_ON_HERO, frames(4, 4), 0, 60, true);
    }

    public static PowerUpSFXDescription creerShieldPowerUpSFXDesc(GameData pGameData)
    {
        // One cycle is 4 frames of 3 ticks, 12 ticks, so the 36-tick lifetime shows exactly three
        // cycles.
        return new PowerUpSFXDescription(ts(pGameData, "shieldPowerUpSFX96_96"), LAYER_ON_HERO, frames(4, 3), 0, 36, true);
    }

    // ---------- Blood ----------

    /// <summary>
    /// Blood drops: thrown along the hit, slowed, then left on the ground and faded.
    /// </summary>
    private static BloodySFXDescription creerSang(GameData pGameData, string pTileSet, long pTicks,
                                                  long pStartOfFade, long pLengthOfFade, float pVelocityModifier,
                                                  bool pGrey, float[] pScalings)
    {
        TileSet t = ts(pGameData, pTileSet);
        // There is one frame per tile column, each lasting pTicks ticks, and the row count goes in
        // as the number of variants. A two-column sheet with pTicks 3 plays for 6 ticks.
        BloodySFXDescription d = new BloodySFXDescription(t, LAYER_BLOOD, frames(t.Columns, pTicks), 0,
                                                          t.Rows, pStartOfFade, pLengthOfFade, pGrey, true, false);
        d.velocityModifierPerTick = pVelocityModifier;
        // Each drop's starting velocity is taken between half and one and a half times the value
        // it is given.
        d.InitialVelocityMinMultiplier = 0.5f;
        d.InitialVelocityMaxMultiplier = 1.5f;
        // Each entry in this array produces one particle, so the length of the array sets the
        // number of drops.
        d.scalings = pScalings;
        return d;
    }

    public static BloodySFXDescription CreerSangSfxDesc(GameData pGameData)
    {
        return creerSang(pGameData, "sang32_32", 3, 120, 60, 0.85f, false, new float[] { 1.0f, 0.8f, 0.6f });
    }

    public static BloodySFXDescription CreerSangRapideSfxDesc(GameData pGameData)
    {
        // The quick variant differs from CreerSangSfxDesc in several ways. Its frames last 1 tick
        // instead of 3, its fade starts at 40 and lasts 30 instead of 120 and 60, it uses 0.9
        // instead of 0.85, and it makes two smaller drops instead of three.
        return creerSang(pGameData, "sang32_32", 1, 40, 30, 0.9f, false, new float[] { 0.8f, 0.6f });
    }

    public static BloodySFXDescription CreerSangMetalSfxDesc(GameData pGameData)
    {
        // This takes the same values as CreerSangSfxDesc, but with the metal tile set and pGrey
        // set.
        return creerSang(pGameData, "sangMetal32_32", 3, 120, 60, 0.85f, true, new float[] { 1.0f, 0.8f, 0.6f });
    }

    public static BloodySFXDescription CreerSangMetalRapideSfxDesc(GameData pGameData)
    {
        return creerSang(pGameData, "sangMetal32_32", 1, 40, 30, 0.9f, true, new float[] { 0.8f, 0.6f });
    }

    public static BloodySFXDescription CreerSangOeilSfxDesc(GameData pGameData)
    {
        // The eye variant starts fading at 90 instead of 120 and makes two drops, scaled 1.0 and
        // 0.7.
        return creerSang(pGameData, "sangOeil32_32", 3, 90, 60, 0.85f, false, new float[] { 1.0f, 0.7f });
    }

    /// <summary>
    /// Sparks: fast, spinning, grey-white, gone after their frames.
    /// </summary>
    public static BloodySFXDescription CreerSSparkSfxDesc(GameData pGameData)
    {
        TileSet t = ts(pGameData, "spark16_16");
        // Fade start and fade length are both 0 here, unlike the blood effects.
        BloodySFXDescription d = new BloodySFXDescription(t, LAYER_BLAST, frames(t.Columns, 2), 0,
                                                          t.Rows, 0, 0, true, true, false);
        d.rotates = true;
        // Each spark gets a spin speed between -0.3 and 0.3, so it can turn either way.
        d.rotSpeedMinValue = -0.3f;
        d.rotSpeedMaxValue = 0.3f;
        d.velocityModifierPerTick = 0.8f;
        d.InitialVelocityMinMultiplier = 1.0f;
        // Sparks start faster than blood: the multiplier runs from 1.0 to 2.5 instead of 0.5 to
        // 1.5.
        d.InitialVelocityMaxMultiplier = 2.5f;
        d.scalings = new float[] { 1.0f, 0.7f, 0.5f };
        return d;
    }

    // ---------- Explosion ----------

    public static BloodySFXDescription CreerExplosionSfxDesc(GameData pGameData)
    {
        // The sheet has a single row and the scalings array has a single entry, so each call makes
        // one explosion sprite. Its six frames of 3 ticks last 18 ticks.
        BloodySFXDescription d = new BloodySFXDescription(ts(pGameData, "explosion64_64"), LAYER_BLAST, frames(6, 3), 0,
                                                          1, 0, 0, false, true, false);
        d.usesRedValRandomization = false;
        d.scalings = new float[] { 1.0f };
        return d;
    }

    public static BloodySFXDescription CreerExplosionLumiereSfxDesc(GameData pGameData)
    {
        // The light effect is drawn on LAYER_LIGHT, above the blast. Its four frames of 2 ticks
        // last 8 ticks.
        BloodySFXDescription d = new BloodySFXDescription(ts(pGameData, "explosionLumiere128_128"), LAYER_LIGHT, frames(4, 2), 0,
                                                          1, 0, 0, false, true, true);
        d.usesRedValRandomization = false;
        // The alpha is set to 180.
        d.alpha = 180;
        d.scalings = new float[] { 1.0f };
        return d;
    }

    // ---------- Snake ----------

    /// <summary>
    /// A piece of the dead snake: thrown, spinning slower and slower, then faded.
    /// </summary>
    private static BloodySFXDescription creerPieceSerpent(GameData pGameData, string pTileSet)
    {
        // The piece has one frame lasting 1 tick, begins fading at 60 and fades over 60.
        BloodySFXDescription d = new BloodySFXDescription(ts(pGameData, pTileSet), LAYER_DEATH, frames(1, 1), 0,
                                                          1, 60, 60, false, true, false);
        d.usesRedValRandomization = false;
        d.rotates = true;
        // The starting spin is taken between -0.2 and 0.2.
        d.rotSpeedMinValue = -0.2f;
        d.rotSpeedMaxValue = 0.2f;
        // The value 1.05 is the per-tick divisor that, as the summary above says, makes the pieces
        // spin slower and slower.
        d.rotationSpeedDivisorPerTick = 1.05f;
        d.velocityModifierPerTick = 0.9f;
        d.scalings = new float[] { 1.0f };
        return d;
    }

    /// <summary>
    /// The three snake pieces use the same settings and differ only in their tile set.
    /// </summary>
    public static BloodySFXDescription CreerTeteSerpentDeathSfxDesc(GameData pGameData)
    {
        return creerPieceSerpent(pGameData, "teteSerpentDeath20_20");
    }

    public static BloodySFXDescription CreerCorpSerpentDeathSfxDesc(GameData pGameData)
    {
        return creerPieceSerpent(pGameData, "corpSerpentDeath20_24");
    }

    public static BloodySFXDescription CreerQueueSerpentDeathSfxDesc(GameData pGameData)
    {
        return creerPieceSerpent(pGameData, "queueSerpentDeath20_20");
    }

    // ---------- Death pieces ----------

    /// <summary>
    /// Remains of a dead enemy: two quick frames of breaking, then the wreck stays a second and a
    /// half while it fades.
    /// </summary>
    private static SFXDescription creerDebris(GameData pGameData, string pTileSet)
    {
        // Every enemy wreck below is built with these exact timings and layer, changing only the
        // tile sheet.
        return new SFXDescription(ts(pGameData, pTileSet), LAYER_DEATH, frames(6, 6, 90), 0, true, true);
    }

    public static SFXDescription CreerTriceratopsCulDeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "triceratopsCulDeath96_96");
    }

    public static SFXDescription CreerTriceratopsEpauleDeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "triceratopsEpauleDeath96_96");
    }

    public static SFXDescription CreerTriceratopsTeteDeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "triceratopsTeteDeath96_96");
    }

    public static SFXDescription CreerSpiderHeadDeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "spiderHeadDeath64_64");
    }

    public static SFXDescription CreerSpiderCouDeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "spiderCouDeath32_32");
    }

    public static SFXDescription CreerSpiderAntenneDeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "spiderAntenneDeath32_32");
    }

    public static SFXDescription CreerSpiderLeftLegDeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "spiderLeftLegDeath64_32");
    }

    public static SFXDescription CreerSpiderRightLegDeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "spiderRightLegDeath64_32");
    }

    public static SFXDescription CreerTrainWagonOuvertDeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "trainWagonOuvertDeath96_48");
    }

    public static SFXDescription CreerTrainWagonFerme1DeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "trainWagonFerme1Death96_48");
    }

    public static SFXDescription CreerTrainWagonFerme2DeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "trainWagonFerme2Death96_48");
    }

    public static SFXDescription CreerTrainWagonHeadDeathSfxDesc(GameData pGameData)
    {
        return creerDebris(pGameData, "trainHeadDeath96_48");
    }

    public static SFXDescription CreerPetPoissonSfxDesc(GameData pGameData)
    {
        // The fish death has four frames of 4 ticks, 16 ticks in all, on LAYER_DEATH.
        return new SFXDescription(ts(pGameData, "petPoissonDeath48_48"), LAYER_DEATH, frames(4, 4), 0, true, false);
    }

    public static SFXDescription CreerChargedRedDeathSFXDesc(GameData pGameData)
    {
        // This uses the same frames(5, 3) timing as the power-up pop, but it is drawn on
        // LAYER_BLAST with different flags.
        return new SFXDescription(ts(pGameData, "chargedRedDeath64_64"), LAYER_BLAST, frames(5, 3), 0, true, false);
    }

    // ---------- Hero, train rails ----------

    public static SFXDescription CreerChargedSfxDesc(GameData pGameData)
    {
        // Four frames of 3 ticks make a 12-tick cycle drawn on the hero's layer.
        return new SFXDescription(ts(pGameData, "charged48_48"), LAYER_ON_HERO, frames(4, 3), 0, true, false);
    }

    public static SFXDescription CreerHeroShortRunTrailSFXDesc(GameData pGameData)
    {
        // The short trail shows its three frames for 2 ticks each, 6 ticks in all.
        return new SFXDescription(ts(pGameData, "heroRunTrail24_24"), LAYER_TRAIL, frames(3, 2), 0, true, true);
    }

    public static SFXDescription CreerHeroLongRunTrailSFXDesc(GameData pGameData)
    {
        // The long trail uses the same tile set as the short one, but each frame stays for 5
        // ticks, 15 ticks in all.
        return new SFXDescription(ts(pGameData, "heroRunTrail24_24"), LAYER_TRAIL, frames(3, 5), 0, true, true);
    }

    /// <summary>
    /// A piece of rail under the train, on the ground; it lasts as long as its lifetime.
    /// </summary>
    public static SFXDescription creerRailRoadSfxDesc(GameData pGameData)
    {
        // There is a single 10-tick frame, drawn on LAYER_GROUND below the blood layer.
        return new SFXDescription(ts(pGameData, "railRoad48_48"), LAYER_GROUND, frames(1, 10), 0, false, false);
    }
}
