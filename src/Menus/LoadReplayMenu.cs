using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// The saved replays (the best run of each level and difficulty), one item each: a click plays it
/// behind a hidden main menu. Back or Escape returns to the main menu.
/// </summary>
public class LoadReplayMenu : ItemsMenu
{
    private const int FIRST_ITEM_Y = 150;
    private const int LAST_ITEM_MAX_Y = 640;
    private const int MAX_ITEM_SPACING = 70;

    public LoadReplayMenu(GameData pGameData)
        : base(pGameData)
    {
        List<string> lFiles = pGameData.dataReps.getSavedReplayFileNames();
        int lCount = lFiles.Count + 1;
        int lSpacing = lCount > 1 ? Math.Min(MAX_ITEM_SPACING, (LAST_ITEM_MAX_Y - FIRST_ITEM_Y) / (lCount - 1)) : 0;
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;

        foreach (string lFile in lFiles)
        {
            ReplayDataSet lHeader = ReplayDataSet.ReadHeader(lFile);
            string lText = getDisplayName(lHeader.getLevelName) + " - " + lHeader.getDifficulty + ": "
                + getRankingText(lHeader.getRankingMaster, lHeader.getRankingDetail);
            m_MenuItems.Add(new MenuItem(pGameData, new Vector2(vXCenter, FIRST_ITEM_Y + lSpacing * m_MenuItems.Count), lText, new MenuItem_LoadOneReplay_ClickHandler(lFile)));
        }
        // With no replay the Back item sits lower, under the message.
        int lBackY = lFiles.Count == 0 ? 400 : FIRST_ITEM_Y + lSpacing * m_MenuItems.Count;
        m_MenuItems.Add(new MenuItem(pGameData, new Vector2(vXCenter, lBackY), "Back", new MenuItem_BackToMainMenu_ClickHandler()));
        m_SelectedItem = m_MenuItems[0];
    }

    public override void EscapeMenuDetected()
    {
        if (m_gameData.CurrentMenu == this)
        {
            new MenuItem_BackToMainMenu_ClickHandler().HandleClick(m_gameData);
        }
    }

    public override void Draw()
    {
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        drawCentredText("LOAD A REPLAY", vXCenter, 50, Color.White);
        if (m_MenuItems.Count == 1)
        {
            drawCentredText("No replay saved yet: save one at the end of a level.", vXCenter, 250, Color.White);
        }
        setAimedSizes(m_MenuItems, m_SelectedItem);
        base.Draw();
    }
}
