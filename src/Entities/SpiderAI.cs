using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

/// <summary>
/// Makes the SpiderAI of a big spider; pSpawnPeriod is the ticks between two little spiders it
/// lays.
/// </summary>
public class SpiderAIDescription : AIDescription
{
    public int m_spawnPeriod;

    public SpiderAIDescription(int pSpawnPeriod)
    {
        m_spawnPeriod = pSpawnPeriod;
    }

    public override BonomeAI getAI(GameData pGameData, Ennemy pEnn)
    {
        return new SpiderAI(pGameData, pEnn, m_spawnPeriod);
    }
}

/// <summary>
/// The big spider (a SpiderEnnemy): it stalks the hero on its legs, lays a little spider behind it
/// every spawn period, and can only be hit on its head: m_bouleTete, a hit circle at the front of
/// its tile that follows its facing (SpiderEnnemy.getCercle returns it). The head lives in
/// gd.getBoules and goes with the spider.
/// </summary>
public class SpiderAI : BonomeAI
{
    /// <summary>Head circle on the spider's tile (facing right): centre pixel and radius.</summary>
    private const float HEAD_X_FACTOR = 0.8f;
    private const int HEAD_RAYON_DIVISOR = 5;
    /// <summary>Ticks per step of the leg animation.</summary>
    private const int LEG_TICKS = 10;

    public Boule m_bouleTete;

    private Ennemy m_enn;
    private int m_spawnPeriod;
    private int m_age;

    public SpiderAI(GameData pGameData, Ennemy pEnn, int pSpawnPeriod) : base(pGameData, pEnn)
    {
        m_enn = pEnn;
        m_spawnPeriod = Math.Max(1, pSpawnPeriod);

        TileSet ts = pEnn.EnnDesc.tileSet;
        int headX = (int)(ts.TilesWidth * HEAD_X_FACTOR);
        int headY = ts.TilesHeight / 2;
        int headRayon = Math.Max(1, ts.TilesWidth / HEAD_RAYON_DIVISOR);
        List<Boule> boules = m_gameData.dataBoules.getBouleAutoPosInvincibleSolDesc.createBoules(pEnn, null, headX, headY, headRayon);
        m_bouleTete = boules[0];
        m_gameData.getBoules.AddRange(boules);
    }

    public override void Think()
    {
        base.Think();
        m_age++;

        // Walking: the legs alternate; standing: legs at rest.
        m_enn.Frame = m_enn.m_Is_Moving ? m_age / LEG_TICKS % 2 : 0;

        if (m_age % m_spawnPeriod == 0)
            layLittleSpider();
    }

    /// <summary>
    /// A little spider comes out behind the spider, facing the way it walks.
    /// </summary>
    private void layLittleSpider()
    {
        float rad = m_enn.m_Orientation.Radial;
        float back = m_enn.m_demiWidthInUnit * 0.8f;
        float x = m_enn.centreX - (float)Math.Cos(rad) * back;
        float y = m_enn.centreY - (float)Math.Sin(rad) * back;
        new PrecisePositionEnnemySpawnRequest(0, m_gameData.dataEnns.getEnnDescLittleSpider_PourSpiderBoss,
            x, y, Orientation.Radial, rad).Spawn(m_gameData);
    }
}
