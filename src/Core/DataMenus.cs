using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Flat-colour surfaces the menus and bars draw with.
/// </summary>
public class DataMenus
{
    private ZombieSurface m_whiteSurface;
    private ZombieSurface m_unSelectedMenuSurface;

    public DataMenus(GameData pGameData)
    {
        m_whiteSurface = new ZombieColoredSurface(Color.White);
        m_unSelectedMenuSurface = new ZombieColoredSurface(new Color(230, 220, 190));
    }

    public ZombieSurface getWhiteSurface { get { return m_whiteSurface; } }
    public ZombieSurface getUnSelectedMenuSurface { get { return m_unSelectedMenuSurface; } }
}

/// <summary>
/// The aiming cross drawn at the pointer when the controls use the mouse.
/// </summary>
public class MouseCursor
{
    private GameData m_gameData;
    private Vector2 m_rotCenter;

    public MouseCursor(GameData pGameData)
    {
        m_gameData = pGameData;
        TileSet ts = pGameData.TileSets["cursor"];
        m_rotCenter = new Vector2(ts.TilesWidth / 2, ts.TilesHeight / 2);
    }

    public void Draw()
    {
        RenderObject.RenderObj.DrawSpriteFixed(m_gameData.getMouse.getMouseX(), m_gameData.getMouse.getMouseY(),
            m_gameData.TileSets["cursor"].GetTile(0, 0).getPixelRectangle, 1f, 1f, 128, 128, 128, 255, 0, m_rotCenter);
    }
}

/// <summary>
/// Draws queued between Begin and End, run in order at End.
/// </summary>
public class DeferredDrawManager
{
    private List<Action> m_draws = new List<Action>();

    public void Begin()
    {
        m_draws.Clear();
    }

    public void End()
    {
        foreach (Action draw in m_draws)
            draw();
        m_draws.Clear();
    }
}
