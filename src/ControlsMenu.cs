/*
 * Lets the player pick one of five preset control schemes or rebind eight movement and shooting
 * actions, writing each change straight into the shared ControlScheme. The cursor position
 * m_CurrentPos also serves as the ControlScheme slot index, so rows 5 to 12 map one-to-one onto
 * stored bindings, while rows 0 to 4 are presets applied on Enter. HandleInput runs a two-state
 * machine: in browsing mode the arrows move the cursor and Enter either applies a preset or
 * switches to awaiting a key; in awaiting mode the next key or left mouse click is bound to the
 * row, trading places with any row that already held it. Draw reads the same state each frame and
 * hides the binding rows while the controller scheme is on. Leaving with Escape or B saves the
 * scheme and restores the parent menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RenderObject;

public class ControlsMenu : Menu
{
    /// <summary>
    /// Preset rows: Enter on one of these rewrites the whole scheme at once instead of waiting for
    /// a key.
    /// </summary>
    public const int MENU_POS_XBOX360_CONTROLLER = 0;
    public const int MENU_POS_DEFAULT_KEYBOARD_LEFT_HANDED = 1;
    public const int MENU_POS_DEFAULT_KEYBOARD_RIGHT_HANDED = 2;
    public const int MENU_POS_DEFAULT_MOUSE_LEFT_HANDED = 3;
    public const int MENU_POS_DEFAULT_MOUSE_RIGHT_HANDED = 4;

    /// <summary>
    /// Binding rows are also the slot indexes passed to ControlScheme.setKey and getKey, so
    /// renumbering them changes which stored binding each row edits; the cursor limits in
    /// HandleInput assume MENU_POS_SHOOT_UP stays the highest value.
    /// </summary>
    public const int MENU_POS_MOVE_RIGHT = 5;
    public const int MENU_POS_MOVE_DOWN = 6;
    public const int MENU_POS_MOVE_LEFT = 7;
    public const int MENU_POS_MOVE_UP = 8;
    public const int MENU_POS_SHOOT_RIGHT = 9;
    public const int MENU_POS_SHOOT_DOWN = 10;
    public const int MENU_POS_SHOOT_LEFT = 11;
    public const int MENU_POS_SHOOT_UP = 12;

    /// <summary>
    /// Selected row, 0 to 12; it starts at 0, the controller preset.
    /// </summary>
    private int m_CurrentPos;
    /// <summary>
    /// True from Enter on a binding row until the next key, click, Escape or B; it switches
    /// HandleInput to its binding branch.
    /// </summary>
    private bool m_IsAwaitingKey;
    private bool m_keyAlreadyUsedError;
    private long m_errorExpiry;

    /// <summary>
    /// To enforce a pause before enter key state is monitored
    /// </summary>
    private long m_tickToFirstEnter;

    private Menu m_parentMenu;

    public ControlsMenu(GameData pGameData, Menu pParentMenu)
        : base(pGameData)
    {
        // Seeds the cursor throttle, so Up and Down also do nothing for the first 0.2 s after
        // opening.
        m_tickAtLastInput = DateTime.Now.Ticks;
        // DateTime ticks are 100 ns, so 3,000,000 ticks makes Enter ignored for 0.3 s; since row 0
        // is selected first, an Enter still held at that moment would otherwise apply the
        // controller preset straight away.
        m_tickToFirstEnter = DateTime.Now.Ticks + 3000000L;
        m_parentMenu = pParentMenu;
    }

    /// <summary>
    /// Freezing follows the parent, so the game stays paused or running just as it was under the
    /// menu that opened this one.
    /// </summary>
    public override bool FreezesGame()
    {
        return m_parentMenu.FreezesGame();
    }

    /// <summary>
    /// Only useXBox changes; the eight key bindings are left as they were.
    /// </summary>
    private void setDefaultXBox()
    {
        m_gameData.getControlScheme.useXBox = true;
        m_gameData.getControlScheme.showOrHideMouse();
    }
    /// <summary>
    /// Reports the controller preset as current whenever useXBox is set, whatever the key bindings
    /// hold.
    /// </summary>
    private bool defaultXBoxSelected()
    {
        return m_gameData.getControlScheme.useXBox;
    }

    /// <summary>
    /// Left-handed keyboard: arrows move and W, A, S, D shoot. Each preset setter writes all eight
    /// slots, then clears useXBox, then calls showOrHideMouse.
    /// </summary>
    private void setDefaultKBLeft()
    {
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_DOWN, (int)Keys.Down);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_LEFT, (int)Keys.Left);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_RIGHT, (int)Keys.Right);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_UP, (int)Keys.Up);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_DOWN, (int)Keys.S);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_LEFT, (int)Keys.A);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_RIGHT, (int)Keys.D);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_UP, (int)Keys.W);
        m_gameData.getControlScheme.useXBox = false;
        m_gameData.getControlScheme.showOrHideMouse();
    }

    /// <summary>
    /// True only when useXBox is off and all eight slots match setDefaultKBLeft exactly; rebinding
    /// any single row makes this preset show as not selected.
    /// </summary>
    private bool defaultKBLeftSelected()
    {
        return ((m_gameData.getControlScheme.useXBox == false)
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_DOWN) == (int)Keys.Down)
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_LEFT) == (int)Keys.Left)
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_RIGHT) == (int)Keys.Right)
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_UP) == (int)Keys.Up)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_DOWN) == (int)Keys.S)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_LEFT) == (int)Keys.A)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_RIGHT) == (int)Keys.D)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_UP) == (int)Keys.W));
    }

    /// <summary>
    /// Mirror of the left preset: W, A, S, D move and the arrows shoot.
    /// </summary>
    private void setDefaultKBRight()
    {
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_DOWN, (int)Keys.S);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_LEFT, (int)Keys.A);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_RIGHT, (int)Keys.D);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_UP, (int)Keys.W);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_DOWN, (int)Keys.Down);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_LEFT, (int)Keys.Left);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_RIGHT, (int)Keys.Right);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_UP, (int)Keys.Up);
        m_gameData.getControlScheme.useXBox = false;
        m_gameData.getControlScheme.showOrHideMouse();
    }

    /// <summary>
    /// Same exact eight-slot match as defaultKBLeftSelected, checked against the right-handed
    /// layout.
    /// </summary>
    private bool defaultKBRightSelected()
    {
        return ((m_gameData.getControlScheme.useXBox == false) &&
            (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_DOWN) == (int)Keys.S)
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_LEFT) == (int)Keys.A) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_RIGHT) == (int)Keys.D)
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_UP) == (int)Keys.W)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_DOWN) == (int)Keys.Down) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_LEFT) == (int)Keys.Left)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_RIGHT) == (int)Keys.Right) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_UP) == (int)Keys.Up));
    }

    /// <summary>
    /// Uses the same move keys as the left keyboard preset, so the two differ only in their shoot
    /// slots.
    /// </summary>
    private void setDefaultMSLeft()
    {
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_DOWN, (int)Keys.Down);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_LEFT, (int)Keys.Left);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_RIGHT, (int)Keys.Right);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_UP, (int)Keys.Up);
        // All four shoot directions go to the mouse.
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_DOWN, ControlScheme.MOUSE_KEY);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_LEFT, ControlScheme.MOUSE_KEY);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_RIGHT, ControlScheme.MOUSE_KEY);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_UP, ControlScheme.MOUSE_KEY);
        m_gameData.getControlScheme.useXBox = false;
        m_gameData.getControlScheme.showOrHideMouse();
    }

    /// <summary>
    /// Requires the arrow move keys and MOUSE_KEY in all four shoot slots.
    /// </summary>
    private bool defaultMSLeftSelected()
    {
        return ((m_gameData.getControlScheme.useXBox == false)
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_DOWN) == (int)Keys.Down) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_LEFT) == (int)Keys.Left) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_RIGHT) == (int)Keys.Right) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_UP) == (int)Keys.Up)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_DOWN) == ControlScheme.MOUSE_KEY)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_LEFT) == ControlScheme.MOUSE_KEY) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_RIGHT) == ControlScheme.MOUSE_KEY)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_UP) == ControlScheme.MOUSE_KEY));
    }

    /// <summary>
    /// W, A, S, D move, and all four shoot slots take MOUSE_KEY.
    /// </summary>
    private void setDefaultMSRight()
    {
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_DOWN, (int)Keys.S);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_LEFT, (int)Keys.A);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_RIGHT, (int)Keys.D);
        m_gameData.getControlScheme.setKey(MENU_POS_MOVE_UP, (int)Keys.W);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_DOWN, ControlScheme.MOUSE_KEY);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_LEFT, ControlScheme.MOUSE_KEY);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_RIGHT, ControlScheme.MOUSE_KEY);
        m_gameData.getControlScheme.setKey(MENU_POS_SHOOT_UP, ControlScheme.MOUSE_KEY);
        m_gameData.getControlScheme.useXBox = false;
        m_gameData.getControlScheme.showOrHideMouse();
    }

    private bool defaultMSRightSelected()
    {
        return ((m_gameData.getControlScheme.useXBox == false)
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_DOWN) == (int)Keys.S)
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_LEFT) == (int)Keys.A) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_RIGHT) == (int)Keys.D) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_MOVE_UP) == (int)Keys.W) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_DOWN) == ControlScheme.MOUSE_KEY)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_LEFT) == ControlScheme.MOUSE_KEY)
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_RIGHT) == ControlScheme.MOUSE_KEY) 
            && (m_gameData.getControlScheme.getKey(MENU_POS_SHOOT_UP) == ControlScheme.MOUSE_KEY));
    }

    /// <summary>
    /// Polls the readers, then handles at most one action per call, because each if/else chain acts
    /// only on the first matching key.
    /// </summary>
    public override void HandleInput()
    {
        m_gameData.getRealKBReader.Poll();
        // The other menus' reader is polled too, so the Escape that leaves this menu is not fresh
        // to the parent menu on its first frame.
        m_gameData.getAllGamePadsReader.Poll();

        // Browsing mode: Escape or B leaves, Enter acts on the current row, and Up and Down move
        // the cursor.
        if (!m_IsAwaitingKey)
        {
            //if escape is pressed then save control configuration then go back to the parent menu
            if (m_gameData.getRealKBReader.Keypress((int)Microsoft.Xna.Framework.Input.Keys.Escape)
                    || m_gameData.getRealKBReader.Keypress((int)Microsoft.Xna.Framework.Input.Keys.B))
            {
                // The parent is restored first and the scheme is saved afterwards; in this class
                // SaveControls runs only on this way out.
                m_gameData.CurrentMenu = m_parentMenu;
                m_gameData.getControlScheme.SaveControls();
            }
            else if (m_gameData.getRealKBReader.Keypress((int)Microsoft.Xna.Framework.Input.Keys.Enter))
            {
                DateTime lNow = DateTime.Now;
                // Enter presses within the first 0.3 s are dropped, not queued.
                if (lNow.Ticks > m_tickToFirstEnter)
                {
                    //if we're not currently poised for pressing a key, then we should treat whatever key was pressed as
                    //an instruction to do something else like initiate a new "set" or alternative control scheme
                    if (m_CurrentPos == MENU_POS_XBOX360_CONTROLLER)
                    {
                        setDefaultXBox();
                    }
                    else if (m_CurrentPos == MENU_POS_DEFAULT_KEYBOARD_LEFT_HANDED)
                    {
                        setDefaultKBLeft();
                    }
                    else if (m_CurrentPos == MENU_POS_DEFAULT_KEYBOARD_RIGHT_HANDED)
                    {
                        setDefaultKBRight();
                    }
                    else if (m_CurrentPos == MENU_POS_DEFAULT_MOUSE_LEFT_HANDED)
                    {
                        setDefaultMSLeft();
                    }
                    else if (m_CurrentPos == MENU_POS_DEFAULT_MOUSE_RIGHT_HANDED)
                    {
                        setDefaultMSRight();
                    }
                    else
                    {
                        // Binding rows do not change anything yet; they switch to awaiting mode,
                        // and a later call takes the key.
                        m_IsAwaitingKey = true;
                    }
                }
            }
            else if (m_gameData.getRealKBReader.Keypress((int)Microsoft.Xna.Framework.Input.Keys.Up))
            {
                // Cursor moves are throttled to one per 0.2 s (2,000,000 ticks), and Up stops at
                // row 0.
                if (m_tickAtLastInput + 2000000L < DateTime.Now.Ticks
                    && m_CurrentPos > 0)
                {
                    m_tickAtLastInput = DateTime.Now.Ticks;
                    m_CurrentPos--;
                }
            }
            else if (m_gameData.getRealKBReader.Keypress((int)Microsoft.Xna.Framework.Input.Keys.Down))
            {
                // In controller mode the binding rows are not drawn, so the cursor stops at the
                // last preset.
                if (m_tickAtLastInput + 2000000L < DateTime.Now.Ticks && m_CurrentPos < (m_gameData.getControlScheme.useXBox ? MENU_POS_DEFAULT_MOUSE_RIGHT_HANDED : MENU_POS_SHOOT_UP))
                {
                    m_tickAtLastInput = DateTime.Now.Ticks;
                    m_CurrentPos++;
                }
            }
        }
        else
        {
            // Awaiting mode: Escape or B cancel, so neither key can ever be bound; a keyboard key
            // is checked before a mouse click in the same call.
            if (m_gameData.getRealKBReader.Keypress((int)Microsoft.Xna.Framework.Input.Keys.Escape)
                    || m_gameData.getRealKBReader.Keypress((int)Microsoft.Xna.Framework.Input.Keys.B))
            {
                m_IsAwaitingKey = false;
            }
            else if (m_gameData.getRealKBReader.getPressedKeys().Length > 0)
            {
                // When several keys are held, only the first one reported is used.
                int key = (int)m_gameData.getRealKBReader.getPressedKeys()[0];

                //don't assign the enter key to any thing...it's reserved as the key to press to
                //initiate the assignment
                if(key == (int)Microsoft.Xna.Framework.Input.Keys.Enter)
                    return;

                // Rebinding a row to its own key just leaves awaiting mode, without moving the
                // cursor.
                if (m_gameData.getControlScheme.getKey(m_CurrentPos) == key)
                {
                    //the user hit the key that is already assigned so we need not go any further
                    m_IsAwaitingKey = false;
                    return;
                }

                //if the key that has been pressed is already assigned to another menu
                //positions.  Then replace it with whatever the current menu position key is set to
                if(m_gameData.getControlScheme.getKeyPos(key) != -1)
                    m_gameData.getControlScheme.setKey(m_gameData.getControlScheme.getKeyPos(key), m_gameData.getControlScheme.getKey(m_CurrentPos));

                // Example: Move Up holds W and Shoot Up holds Up; pressing Up while on Move Up
                // first gives Shoot Up the W, then gives Move Up the Up, so the two rows trade
                // keys.
                m_gameData.getControlScheme.setKey(m_CurrentPos, key);

                //now move down to the next menu position
                if(m_CurrentPos < MENU_POS_SHOOT_UP)
                    m_CurrentPos++;

                // The cursor has already moved down one row (stopping at Shoot Up), so pressing
                // Enter and then a key repeatedly walks down the list.
                m_IsAwaitingKey = false;
            }
            else if (Microsoft.Xna.Framework.Input.Mouse.GetState().LeftButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
            {
                //if the mouse has already been assigned to a keyscheme posit
                //ion then swap it with whatever key/button is already assigned here
                if(m_gameData.getControlScheme.getKeyPos(ControlScheme.MOUSE_KEY) != -1)
                    m_gameData.getControlScheme.setKey(m_gameData.getControlScheme.getKeyPos(ControlScheme.MOUSE_KEY), m_gameData.getControlScheme.getKey(m_CurrentPos));

                // A left click binds MOUSE_KEY to this row, after the same trade rule used for
                // keys.
                m_gameData.getControlScheme.setKey(m_CurrentPos, ControlScheme.MOUSE_KEY);

                //now move down to the next menu position
                if (m_CurrentPos < MENU_POS_SHOOT_UP)
                    m_CurrentPos++;

                m_IsAwaitingKey = false;
            }
        }
    }

    /// <summary>
    /// Rows are laid out 30 px apart, with a 60 px gap between the preset block, which ends at y
    /// 230, and the binding block, which starts at y 290.
    /// </summary>
    public override void Draw()
    {
        RenderObject.RenderObj.DrawColoredRectangle(new Rectangle(150, 50, 720, 540),
            m_gameData.dataMenus.getUnSelectedMenuSurface.tex,
            100);

        RenderObject.RenderObj.DrawText(new Vector2(200, 60), "                                        CONTROLS", Microsoft.Xna.Framework.Graphics.Color.Navy);

        // The hint follows the cursor: preset rows say select, binding rows say edit.
        if (m_CurrentPos <= MENU_POS_DEFAULT_MOUSE_RIGHT_HANDED)
            RenderObject.RenderObj.DrawText(new Vector2(165, 550), "Press Enter to select or Escape to return", Microsoft.Xna.Framework.Graphics.Color.Black);
        else
            RenderObject.RenderObj.DrawText(new Vector2(165, 550), "Press Enter to edit or Escape to return", Microsoft.Xna.Framework.Graphics.Color.Black);

        DrawItem(MENU_POS_XBOX360_CONTROLLER, 110);
        DrawItem(MENU_POS_DEFAULT_KEYBOARD_LEFT_HANDED, 140);
        DrawItem(MENU_POS_DEFAULT_KEYBOARD_RIGHT_HANDED, 170);
        DrawItem(MENU_POS_DEFAULT_MOUSE_LEFT_HANDED, 200);
        DrawItem(MENU_POS_DEFAULT_MOUSE_RIGHT_HANDED, 230);

        // Binding rows are hidden in controller mode, which matches the Down limit in HandleInput
        // that keeps the cursor on the presets.
        if (m_gameData.getControlScheme.useXBox == false)
        {
            DrawItem(MENU_POS_MOVE_RIGHT, 290);
            DrawItem(MENU_POS_MOVE_DOWN, 320);
            DrawItem(MENU_POS_MOVE_LEFT, 350);
            DrawItem(MENU_POS_MOVE_UP, 380);
            DrawItem(MENU_POS_SHOOT_RIGHT, 410);
            DrawItem(MENU_POS_SHOOT_DOWN, 440);
            DrawItem(MENU_POS_SHOOT_LEFT, 470);
            DrawItem(MENU_POS_SHOOT_UP, 500);
        }

        // The prompt appears only in awaiting mode, below the hint line.
        if (m_IsAwaitingKey)
            RenderObject.RenderObj.DrawText(new Vector2(215, 580), "Enter the new key", Microsoft.Xna.Framework.Graphics.Color.Blue);

        if (m_keyAlreadyUsedError)
        {
            if (DateTime.Now.Ticks > m_errorExpiry)
                m_keyAlreadyUsedError = false;
            else
                RenderObject.RenderObj.DrawText(new Vector2(215, 610), "Key already used !", Microsoft.Xna.Framework.Graphics.Color.DarkRed);
        }
    }

    /// <summary>
    /// Preset rows are drawn 40 px further left (x 175 instead of 215); the selected row turns
    /// light blue and, while a key is awaited, shifts 35 px right to mark the row being edited.
    /// </summary>
    private void DrawItem(int pPos, int yPos)
    {
        int lBuffer = 0;
        if(pPos <= MENU_POS_DEFAULT_MOUSE_RIGHT_HANDED)
            lBuffer = -40;

        if (m_CurrentPos == pPos)
        {
            if (m_IsAwaitingKey)
                RenderObject.RenderObj.DrawText(new Vector2(250 + lBuffer, yPos), getText(pPos), Microsoft.Xna.Framework.Graphics.Color.LightBlue);
            else
                RenderObject.RenderObj.DrawText(new Vector2(215 + lBuffer, yPos), getText(pPos), Microsoft.Xna.Framework.Graphics.Color.LightBlue);
        }
        else
        {
            RenderObject.RenderObj.DrawText(new Vector2(215 + lBuffer, yPos), getText(pPos), Microsoft.Xna.Framework.Graphics.Color.Navy);
        }
    }

    /// <summary>
    /// Builds the row label: a preset row says "(Currently selected)" when the stored scheme
    /// matches it exactly, and a binding row shows its action name followed by the bound key.
    /// </summary>
    private String getText(int pPos)
    {
        String lText = "";

        switch (pPos)
        {
            case MENU_POS_XBOX360_CONTROLLER:
                if (defaultXBoxSelected())
                    lText = "XBOX 360 CONTROLLER (Currently selected)";
                else
                    lText = "Select XBOX 360 CONTROLLER";

                break;
            case MENU_POS_DEFAULT_KEYBOARD_LEFT_HANDED:
                if (defaultKBLeftSelected())
                    lText = "Default Left Handed KeyBoard (Currently selected)";
                else
                    lText = "Select Default Left Handed KeyBoard";

                break;
            case MENU_POS_DEFAULT_KEYBOARD_RIGHT_HANDED:
                if (defaultKBRightSelected())
                    lText = "Default Right Handed KeyBoard (Currently selected)";
                else
                    lText = "Select Default Right Handed KeyBoard";

                break;
            case MENU_POS_DEFAULT_MOUSE_LEFT_HANDED:
                if (defaultMSLeftSelected())
                    lText = "Default Left Handed Mouse (Currently selected)";
                else
                    lText = "Select Default Left Handed Mouse";

                break;
            case MENU_POS_DEFAULT_MOUSE_RIGHT_HANDED:
                if (defaultMSRightSelected())
                    lText = "Default Right Handed Mouse (Currently selected)";
                else
                    lText = "Select Default Right Handed Mouse";

                break;

            case MENU_POS_MOVE_RIGHT:
                lText = "Move Right : "; break;
            case MENU_POS_MOVE_DOWN:
                lText = "Move Down : "; break;
            case MENU_POS_MOVE_LEFT:
                lText = "Move Left : "; break;
            case MENU_POS_MOVE_UP:
                lText = "Move Up : "; break;
            case MENU_POS_SHOOT_RIGHT:
                lText = "Shoot Right : "; break;
            case MENU_POS_SHOOT_DOWN:
                lText = "Shoot Down : "; break;
            case MENU_POS_SHOOT_LEFT:
                lText = "Shoot Left : "; break;
            case MENU_POS_SHOOT_UP:
                lText = "Shoot Up : "; break;
        }

        // Example: slot 8 holding (int)Keys.W gives "Move Up : W", and a slot holding MOUSE_KEY
        // gives "Move Up : Mouse".
        int lKey = m_gameData.getControlScheme.getKey(pPos);

        // MOUSE_KEY is checked first so that it prints as Mouse rather than through the Keys enum
        // name.
        if (lKey == ControlScheme.MOUSE_KEY)
            lText += "Mouse";
        else if (pPos >= MENU_POS_MOVE_RIGHT)
            lText += ((Microsoft.Xna.Framework.Input.Keys)lKey).ToString();

        return lText;
    }
}
