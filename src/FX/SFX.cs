using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

/// <summary>
/// One running visual effect made from an SFXDescription: it steps through the description's
/// frames (tickToNextFrame holds the ticks each frame stays), and expires after the last one, or,
/// when it has a lifetime, loops its frames until the lifetime runs out. Position in units.
/// </summary>
public class SFX
{
    public int layer;
    public SFXDescription sfxDesc;

    public float x;
    public float y;

    public int alpha;
    public int red;
    public int blueAndGreen;
    public float scaling;
    public float rotationRad;

    public int currentFrame;
    public bool isExpired;

    /// <summary>Ticks to live; 0 or less: live as long as the frames last.</summary>
    public int lifeTime;

    /// <summary>When set, the effect stays on this Bonome's centre.</summary>
    public Bonome m_followed;

    /// <summary>Ticks since the effect started.</summary>
    protected int m_age;
    private long m_ticksInFrame;

    public SFX(GameData pGameData, int pLayer, SFXDescription pSfxDesc, float pX, float pY,
               int pLifeTime, int pFrameStart, int pRed, int pBlueAndGreen, float pScaling)
    {
        layer = pLayer;
        sfxDesc = pSfxDesc;
        x = pX;
        y = pY;
        lifeTime = pLifeTime;
        currentFrame = pFrameStart;
        red = pRed;
        blueAndGreen = pBlueAndGreen;
        scaling = pScaling;
        alpha = pSfxDesc.alpha;
    }

    /// <summary>Ticks the whole frame sequence lasts.</summary>
    protected long getFramesLength()
    {
        long total = 0;
        foreach (long t in sfxDesc.tickToNextFrame)
            total += Math.Max(1, t);
        return total;
    }

    public virtual void Tick()
    {
        m_age++;

        if (m_followed != null)
        {
            x = m_followed.centreX;
            y = m_followed.centreY;
        }

        // The tint goes back toward the neutral 128 by BlueAndGreenRegen per tick.
        int regen = Math.Abs(sfxDesc.BlueAndGreenRegen);
        if (blueAndGreen < 128)
            blueAndGreen = Math.Min(128, blueAndGreen + regen);
        else if (blueAndGreen > 128)
            blueAndGreen = Math.Max(128, blueAndGreen - regen);

        AdvanceFrame();

        if (lifeTime > 0 && m_age >= lifeTime)
            isExpired = true;
    }

    /// <summary>
    /// Moves to the next frame once the current one has stayed its ticks. After the last frame
    /// the effect expires (no lifetime), loops (lifetime), or holds it (when pHoldLast).
    /// </summary>
    protected void AdvanceFrame(bool pHoldLast = false)
    {
        int count = sfxDesc.tickToNextFrame.Count;
        if (count == 0)
        {
            if (lifeTime <= 0 && !pHoldLast)
                isExpired = true;
            return;
        }

        m_ticksInFrame++;
        if (m_ticksInFrame < sfxDesc.tickToNextFrame[currentFrame])
            return;

        m_ticksInFrame = 0;
        if (currentFrame < count - 1)
            currentFrame++;
        else if (pHoldLast)
            return;
        else if (lifeTime > 0)
            currentFrame = 0;
        else
            isExpired = true;
    }

    /// <summary>
    /// Alpha drawn this tick: with a smooth transition it falls linearly to 0 over the effect's
    /// life (its lifetime, or its frames).
    /// </summary>
    public virtual int getDrawAlpha()
    {
        if (!sfxDesc.UsesSmoothAlphaTransition)
            return alpha;
        long length = lifeTime > 0 ? lifeTime : getFramesLength();
        if (length <= 0)
            return alpha;
        float left = 1.0f - (float)m_age / length;
        return (int)(alpha * Math.Max(0, Math.Min(1, left)));
    }

    /// <summary>Source tile of the current frame.</summary>
    protected virtual Rectangle getSourceRectangle()
    {
        TileSet ts = sfxDesc.tileSet;
        return ts.GetTile(currentFrame % Math.Max(1, ts.Columns), 0).getPixelRectangle;
    }

    /// <summary>Point of the tile placed on x, y: its centre.</summary>
    protected virtual Vector2 getRotationCenter()
    {
        return new Vector2(sfxDesc.tileSet.TilesWidth / 2.0f, sfxDesc.tileSet.TilesHeight / 2.0f);
    }

    private static byte toByte(int pValue)
    {
        return (byte)Math.Max(0, Math.Min(255, pValue));
    }

    public virtual void Draw(ZombieSurface pDestSrf, Rectangle pCameraRect, Rectangle pDestRect)
    {
        if (isExpired || sfxDesc.tileSet == null)
            return;

        int insertPointX = (int)(x * 48 - pCameraRect.X);
        int insertPointY = (int)(y * 48 - pCameraRect.Y);
        RenderObject.RenderObj.DrawSpriteFixed(insertPointX, insertPointY, getSourceRectangle(), scaling, scaling,
            toByte(red), toByte(blueAndGreen), toByte(blueAndGreen), toByte(getDrawAlpha()), rotationRad, getRotationCenter());
    }
}

/// <summary>
/// Blood-like particle: it flies with its velocity (slowed by velocityModifierPerTick each tick),
/// spins when its description rotates, shows one of subFrameCount variants (tile rows), holds its
/// last frame on the ground and fades out from startOfFadeTick over lengthOfFadeTick.
/// </summary>
public class BloodySFX : SFX
{
    public BloodySFXDescription bloodyDesc;

    public float velocityX;
    public float velocityY;

    public Vector2 rotationCenter;

    public float rotationSpeed;

    /// <summary>Variant drawn, a row of the tile set.</summary>
    public int subFrame;

    public BloodySFX(GameData pGameData, int pLayer, BloodySFXDescription pSfxDesc, float pX, float pY,
                     int pLifeTime, int pFrameStart, int pRed, int pBlueAndGreen, float pScaling,
                     float pVelocityX, float pVelocityY)
        : base(pGameData, pLayer, pSfxDesc, pX, pY, pLifeTime, pFrameStart, pRed, pBlueAndGreen, pScaling)
    {
        bloodyDesc = pSfxDesc;

        float velocityMultiplier = pSfxDesc.InitialVelocityMinMultiplier
            + modConst.Rnd() * (pSfxDesc.InitialVelocityMaxMultiplier - pSfxDesc.InitialVelocityMinMultiplier);
        velocityX = pVelocityX * velocityMultiplier;
        velocityY = pVelocityY * velocityMultiplier;

        if (pSfxDesc.rotates)
            rotationSpeed = pSfxDesc.rotSpeedMinValue + modConst.Rnd() * (pSfxDesc.rotSpeedMaxValue - pSfxDesc.rotSpeedMinValue);

        if (pSfxDesc.subFrameCount > 1)
            subFrame = Math.Min(pSfxDesc.subFrameCount - 1, (int)(modConst.Rnd() * pSfxDesc.subFrameCount));

        if (pSfxDesc.tileSet != null)
            rotationCenter = new Vector2(pSfxDesc.tileSet.TilesWidth / 2.0f, pSfxDesc.tileSet.TilesHeight / 2.0f);
    }

    /// <summary>True when the description fades this particle out.</summary>
    private bool fades
    {
        get { return bloodyDesc.lengthOfFadeTick > 0; }
    }

    public override void Tick()
    {
        m_age++;

        x += velocityX;
        y += velocityY;
        velocityX *= bloodyDesc.velocityModifierPerTick;
        velocityY *= bloodyDesc.velocityModifierPerTick;

        if (bloodyDesc.rotates)
        {
            rotationRad += rotationSpeed;
            if (bloodyDesc.rotationSpeedDivisorPerTick != 0)
                rotationSpeed /= bloodyDesc.rotationSpeedDivisorPerTick;
        }

        int regen = Math.Abs(sfxDesc.BlueAndGreenRegen);
        if (blueAndGreen < 128)
            blueAndGreen = Math.Min(128, blueAndGreen + regen);
        else if (blueAndGreen > 128)
            blueAndGreen = Math.Max(128, blueAndGreen - regen);

        // A fading particle holds its last frame until the fade is over.
        AdvanceFrame(fades);

        if (fades && m_age >= bloodyDesc.startOfFadeTick + bloodyDesc.lengthOfFadeTick)
            isExpired = true;
        if (lifeTime > 0 && m_age >= lifeTime)
            isExpired = true;
    }

    public override int getDrawAlpha()
    {
        if (!fades || m_age < bloodyDesc.startOfFadeTick)
            return alpha;
        float left = 1.0f - (float)(m_age - bloodyDesc.startOfFadeTick) / bloodyDesc.lengthOfFadeTick;
        return (int)(alpha * Math.Max(0, Math.Min(1, left)));
    }

    protected override Rectangle getSourceRectangle()
    {
        TileSet ts = sfxDesc.tileSet;
        return ts.GetTile(currentFrame % Math.Max(1, ts.Columns), subFrame % Math.Max(1, ts.Rows)).getPixelRectangle;
    }

    protected override Vector2 getRotationCenter()
    {
        return rotationCenter;
    }
}

/// <summary>
/// Ticks every effect and drops the expired ones; draws them layer by layer.
/// </summary>
public class SFXManager
{
    private GameData m_gameData;

    public SFXManager(GameData pGameData)
    {
        m_gameData = pGameData;
    }

    public void Tick()
    {
        foreach (SFX sfx in new List<SFX>(m_gameData.getSFXs))
        {
            if (!sfx.isExpired)
                sfx.Tick();
        }
        m_gameData.getSFXs.RemoveAll(s => s.isExpired);
    }

    public void DrawLayer(int pLayer, ZombieSurface pDestSrf, Rectangle pCameraRect, Rectangle pDestRect)
    {
        foreach (SFX sfx in m_gameData.getSFXs)
        {
            if (sfx.layer == pLayer)
                sfx.Draw(pDestSrf, pCameraRect, pDestRect);
        }
    }
}
