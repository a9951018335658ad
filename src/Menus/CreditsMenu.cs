/*
 * Shows a fixed list of credit lines in a panel, with one Back item that returns to the main menu;
 * Escape does the same while this menu is current.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Who made the game, over the background replay, and back to the main menu.
/// </summary>
public class CreditsMenu : ItemsMenu
{
    private const int FIRST_LINE_Y = 170;
    private const int LINE_SPACING = 40;

    private static readonly string[] CREDITS_LINES = new string[]
    {
        "Programming, art, sound and music: the team",
        "Engine: Microsoft XNA Framework 3.1",
        "",
        "Thank you for playing!"
    };

    public CreditsMenu(GameData pGameData)
        : base(pGameData)
    {
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        m_MenuItems.Add(new MenuItem(pGameData, new Vector2(vXCenter, 560), "Back", new MenuItem_BackToMainMenu_ClickHandler()));
        m_SelectedItem = m_MenuItems[0];
    }

    public override void EscapeMenuDetected()
    {
        // Acts only while this menu is the current one, so an Escape seen once another menu has
        // taken over does nothing.
        if (m_gameData.CurrentMenu == this)
        {
            new MenuItem_BackToMainMenu_ClickHandler().HandleClick(m_gameData);
        }
    }

    public override void Draw()
    {
        int vXCenter = RenderObject.GameXNA.getPreferredBackBufferWidth() / 2;
        drawPanel(new Rectangle(vXCenter - 360, 80, 720, 400));
        drawCentredText("CREDITS", vXCenter, 110, Color.Navy);
        for (int i = 0; i < CREDITS_LINES.Length; i++)
        {
            // Each line sits LINE_SPACING below the one before, starting at FIRST_LINE_Y: line i =
            // 3 is at 170 + 40 * 3 = 290, and the empty string leaves a blank gap.
            drawCentredText(CREDITS_LINES[i], vXCenter, FIRST_LINE_Y + LINE_SPACING * i, Color.White);
        }
        // Back is the only item added here, so it is drawn at full size.
        m_SelectedItem.setAimedSize(1);
        base.Draw();
    }
}
