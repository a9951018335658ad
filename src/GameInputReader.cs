/*
 * Turns keyboard, mouse and first-gamepad input into the game's movement and shooting queries:
 * whether the player moves or shoots, the direction as an angle in radians, and how strongly. Each
 * query picks its source from the control scheme in the game data. The gamepad is checked first,
 * then the mouse where it applies, then the keyboard. On the gamepad path the movement and shoot
 * keys can still override each stick axis with a full-scale value, so key presses go through the
 * same dead-zone and clamping steps as the stick. Poll refreshes the keyboard, mouse and gamepad
 * readings that every query reads from, so it belongs ahead of the queries.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

public class GameInputReader : KeyBoardReader
{
    /// <summary>
    /// Half-width of the square dead zone on each stick axis, in the short range of the raw values.
    /// A stick counts as resting only while both axes lie strictly between -6000 and 6000.
    /// </summary>
    private const int DEADZONE = 6000;
    /// <summary>
    /// Sentinel Key value that Keypress answers from the left mouse button instead of the keyboard
    /// reader.
    /// </summary>
    private const int MOUSE_KEY = -222;

    private GameData m_gameData;
    private DIKeyBoard m_kb;
    private DIMouse m_mouse;

    /// <summary>
    /// Creates the keyboard and mouse readers and turns off the gamepad's automatic polling, which
    /// leaves Poll as the place where gamepad state is refreshed.
    /// </summary>
    public GameInputReader( GameData pGameData)
    {
        m_gameData = pGameData;
        m_kb = new DIKeyBoard();
        Controller.AutomaticallyPollState = false;
        m_mouse = new DIMouse();
    }


    public Microsoft.Xna.Framework.PlayerIndex getPlayerIndexResponsibleForLastKeyPressEqualTrue()
    {
        return m_kb.getPlayerIndexResponsibleForLastKeyPressEqualTrue();
    }

    public Microsoft.Xna.Framework.Input.Keys[] getPressedKeys()
    {
        return m_kb.getPressedKeys();
    }


    /// <summary>
    /// Returns its argument unchanged, so every angle passed through it comes out as given.
    /// </summary>
    private float roundRad(float pRealRad)
    {
        return pRealRad;
    }

    /// <summary>
    /// Any key other than MOUSE_KEY is answered by the keyboard reader.
    /// </summary>
    public bool Keypress(int Key)
    {
        // For the mouse key, the result depends only on the left button being pressed; the
        // positions computed below do not affect the return value.
        if (Key == MOUSE_KEY)
        {

            if (this.m_mouse.getLeftMouseButtonPressed() == true)
            {
                //rectangle camera
                Rectangle rCamera = new Camera(m_gameData).getRectangleCamera(m_gameData.ScreenWidth, m_gameData.ScreenHeight);
                
                //hero position
                int x = (int)(m_gameData.getHero.centreX * m_gameData.getCurrentMap.TilesWidth - rCamera.X);
                int y = (int)(m_gameData.getHero.centreY * m_gameData.getCurrentMap.TilesHeight - rCamera.Y);
                if (x < 0)
                    x = 0;
                if (y < 0)
                    y = 0;

                //mouse position
                int mouseX = m_mouse.getMouseX() - x;
                int mouseY = m_mouse.getMouseY() - y;
                if (mouseX == 0)
                    mouseX = 1;
                if (mouseY == 0)
                    mouseY = 1;

                return true;
            }

            return false;
        }
            return m_kb.Keypress(Key);
    }

    /// <summary>
    /// Refreshes the keyboard, then the mouse, then the first gamepad, and always returns true.
    /// </summary>
    public bool Poll()
    {
        m_kb.Poll();
        this.m_mouse.Poll();

        Controller.GP1.PollState();
        return true;
    }

    

    

    /// <summary>
    /// The left key is checked before the right key, so holding both gives short.MinValue.
    /// Otherwise the stick's X, a float from -1 to 1, is scaled to the short range; for example,
    /// 0.5 gives 16383.
    /// </summary>
    private short getRawXBoxLeftThumbX()
    {
        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveLeft))
            return short.MinValue;
        if ( m_kb.Keypress( m_gameData.getControlScheme.keyMoveRight))
            return short.MaxValue;
        return (short)(Controller.GP1.State.ThumbSticks.Left.X * short.MaxValue); 
    }

    /// <summary>
    /// Up maps to short.MaxValue here, like the stick's up-positive axis.
    /// </summary>
    private short getRawXBoxLeftThumbY()
    {
        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveUp))
            return short.MaxValue;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveDown) )
            return short.MinValue;
        return (short)(Controller.GP1.State.ThumbSticks.Left.Y * short.MaxValue);
    }

    /// <summary>
    /// With a mouse scheme the right stick reads 0 on this axis, which keeps it inside the dead
    /// zone. Otherwise shoot-left wins over shoot-right when both are held.
    /// </summary>
    private short getRawXBoxRightThumbX()
    {
        if (m_gameData.getControlScheme.UsesMouse == true)
            return 0;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootLeft))
            return short.MinValue;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootRight))
            return short.MaxValue;
        return (short)(Controller.GP1.State.ThumbSticks.Right.X * short.MaxValue);
    }

    /// <summary>
    /// Reads the up and down shoot keys for the Y axis, up as short.MaxValue like the left stick.
    /// </summary>
    private short getRawXBoxRightThumbY()
    {
        if (m_gameData.getControlScheme.UsesMouse == true)
            return 0;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootUp))
            return short.MaxValue;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootDown))
            return short.MinValue;
        return (short)(Controller.GP1.State.ThumbSticks.Right.Y * short.MaxValue);
    }


    private short getXBoxLeftThumbX()
    {
        // The raw value includes the keyboard overrides, for the dead-zone test and the value alike.
        if (getXBoxLeftThumbIsInDeadZone())
            return 0;
        
        short temp = getRawXBoxLeftThumbX();
        // The clamp to ±25000 comes after the dead-zone test. A key override of short.MinValue
        // (-32768) therefore comes out as -25000, and a stick at full tilt loses its top range.
        if (temp > 25000)
            temp = 25000;
        if (temp < -25000)
            temp = -25000;
        return temp;
    }

    /// <summary>
    /// The dead zone is judged on both axes together, so a small Y reading is kept while X is
    /// outside it. For example, X 20000 and Y 3000 give a Y of 3000.
    /// </summary>
    private short getXBoxLeftThumbY()
    {
        if (getXBoxLeftThumbIsInDeadZone())
            return 0;
        short temp = getRawXBoxLeftThumbY();
        if (temp > 25000)
            temp = 25000;
        if (temp < -25000)
            temp = -25000;
        return temp;
    }

    /// <summary>
    /// Shares the right-stick dead-zone test with the Y getter, so either both axes are forced to 0
    /// or neither is.
    /// </summary>
    private short getXBoxRightThumbX()
    {
        if (getXBoxRightThumbIsInDeadZone())
            return 0;
        short temp = getRawXBoxRightThumbX();
        if (temp > 25000)
          temp = 25000;
        if (temp < -25000)
            temp = -25000;
        return temp;
    }

    private short getXBoxRightThumbY()
    {
        if (getXBoxRightThumbIsInDeadZone())
            return 0;
        short temp = getRawXBoxRightThumbY();
        if (temp > 25000)
            temp = 25000;
        if (temp < -25000)
            temp = -25000;
        return temp;
    }


    /// <summary>
    /// True only while both raw axes are strictly inside (-6000, 6000). A key override on either
    /// axis, at 32767 or -32768, always pushes the stick out of the dead zone.
    /// </summary>
    private bool getXBoxLeftThumbIsInDeadZone()
    {
        return getRawXBoxLeftThumbX() < DEADZONE && 
            getRawXBoxLeftThumbX() > -DEADZONE &&
            getRawXBoxLeftThumbY() < DEADZONE && 
            getRawXBoxLeftThumbY() > -DEADZONE;
    }

    private bool getXBoxRightThumbIsInDeadZone()
    {
        return getRawXBoxRightThumbX() < DEADZONE &&
            getRawXBoxRightThumbX() > -DEADZONE &&
            getRawXBoxRightThumbY() < DEADZONE &&
            getRawXBoxRightThumbY() > -DEADZONE;
    }

    /// <summary>
    /// True when any of the four movement keys is down; no dead zone is involved.
    /// </summary>
    private bool getKeyboardIsMoving()
    {
        return m_kb.Keypress(m_gameData.getControlScheme.keyMoveUp) || m_kb.Keypress(m_gameData.getControlScheme.keyMoveLeft)
                || m_kb.Keypress(m_gameData.getControlScheme.keyMoveDown) || m_kb.Keypress(m_gameData.getControlScheme.keyMoveRight);

    }

    private bool getXBoxIsMoving()
    {
        return getXBoxLeftThumbIsInDeadZone() == false;
    }

    /// <summary>
    /// With the gamepad scheme, moving means the left stick, or a movement key through its
    /// override, is outside the dead zone.
    /// </summary>
    public bool getIsMoving()
    {
        if (m_gameData.getControlScheme.useXBox == true)
            return getXBoxIsMoving();
            return getKeyboardIsMoving();
    }

    private bool getXBoxIsShooting()
    {
        return getXBoxRightThumbIsInDeadZone() == false;
    }
    private bool getKeyBoardIsShooting()
    {
        return m_kb.Keypress(m_gameData.getControlScheme.keyshootUp) || m_kb.Keypress(m_gameData.getControlScheme.keyshootLeft)
                || m_kb.Keypress(m_gameData.getControlScheme.keyshootDown) || m_kb.Keypress(m_gameData.getControlScheme.keyshootRight); 
    }

    private bool getMouseIsShooting()
    {
        // Shooting is reported while the left button is held.
        return m_mouse.getLeftMouseButtonPressed() == true;
    }

    /// <summary>
    /// The source order is gamepad, then mouse, then the shoot keys, so a scheme flagged for both
    /// gamepad and mouse uses the gamepad.
    /// </summary>
    public bool getIsShooting()
    {
        if (m_gameData.getControlScheme.useXBox == true)
            return getXBoxIsShooting();
        if (m_gameData.getControlScheme.UsesMouse == true)
            return getMouseIsShooting();
        return getKeyBoardIsShooting();
    }



    

    /// <summary>
    /// Takes the clamped left-stick values and subtracts the angle from modGame.DistanceToRadiant
    /// from 2π (6.2831855). In the dead zone both inputs are 0.
    /// </summary>
    private float getXBoxMoveRad()
    {
        float x = getXBoxLeftThumbX();
        float y = getXBoxLeftThumbY();

        float rad = modGame.DistanceToRadiant(x, y);
        return 6.2831855f - rad;
    }

    

    /// <summary>
    /// Starts from Orientation.Down, and each later match overwrites the earlier one, so a two-key
    /// pair beats a single key and the last matching pair wins. The movement-up key maps to
    /// Orientation.Down and movement-down to Orientation.Up. For example, up and left held give
    /// DownLeft, and with no key down the result stays Down.
    /// </summary>
    private float getKeyBoardMoveRad()
    {
        
        clsOrientation cg = new clsOrientation(Orientation.Down);

        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveUp))
            cg.Cardinal = Orientation.Down;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveLeft))
            cg.Cardinal = Orientation.Left;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveDown))
            cg.Cardinal = Orientation.Up;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveRight))
            cg.Cardinal = Orientation.Right;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveUp) && m_kb.Keypress(m_gameData.getControlScheme.keyMoveLeft))
            cg.Cardinal = Orientation.DownLeft;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveLeft) && m_kb.Keypress(m_gameData.getControlScheme.keyMoveDown))
            cg.Cardinal = Orientation.LeftUp;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveDown) && m_kb.Keypress(m_gameData.getControlScheme.keyMoveRight))
            cg.Cardinal = Orientation.UpRight;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyMoveRight) && m_kb.Keypress(m_gameData.getControlScheme.keyMoveUp))
            cg.Cardinal = Orientation.RightDown;

        return roundRad(cg.Radial);
    }

    public float getMoveRad()
    {
        if (m_gameData.getControlScheme.useXBox == true)
            return getXBoxMoveRad();
        return getKeyBoardMoveRad();
    }

   

    private float getXBoxShootRad()
    {
        float x = getXBoxRightThumbX();
        float y = getXBoxRightThumbY();
        float rad = modGame.DistanceToRadiant(x,y);
        return 6.2831855f - rad;
    }

    /// <summary>
    /// Builds a fresh camera and calls Think before reading its rectangle. It then takes the hero
    /// centre in pixels (centre times 48 minus the camera offset, floored at 0) and the mouse
    /// offset from it. A zero offset on either axis becomes 1 before DistanceToRadiant; for
    /// example, hero at (400, 300) and mouse at (400, 350) give (1, 50).
    /// </summary>
    private float getMouseShootRad()
    {
        float rad = 0f;

        Camera cam = new Camera(m_gameData);

        cam.Think();

        Rectangle rCam = cam.getRectangleCamera(m_gameData.ScreenWidth, m_gameData.ScreenHeight);

        int x = (int)(m_gameData.getHero.centreX * 48f - rCam.X);
        int y = (int)(m_gameData.getHero.centreY * 48f - rCam.Y);
        if (x < 0)
            x = 0;
        if (y < 0)
            y = 0;

        int mouseX = m_mouse.getMouseX() - x;
        int mouseY = m_mouse.getMouseY() - y;
        if (mouseX == 0)
            mouseX = 1;
        if (mouseY == 0)
            mouseY = 1;
        rad = modGame.DistanceToRadiant(mouseX, mouseY);

        return rad;
    }

    /// <summary>
    /// Applies the same precedence to the shoot keys as the movement keys: Down by default, with
    /// pairs overriding single keys. The angle comes from the orientation's Radial value.
    /// </summary>
    private float getKeyboardShootRad()
    { 
        float rad = 0f;
        clsOrientation cg = new clsOrientation(Orientation.Down);

        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootUp))
            cg.Cardinal = Orientation.Down;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootLeft))
            cg.Cardinal = Orientation.Left;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootDown))
            cg.Cardinal = Orientation.Up;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootRight))
            cg.Cardinal = Orientation.Right;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootUp) && m_kb.Keypress(m_gameData.getControlScheme.keyshootLeft))
            cg.Cardinal = Orientation.DownLeft;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootLeft) && m_kb.Keypress(m_gameData.getControlScheme.keyshootDown))
            cg.Cardinal = Orientation.LeftUp;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootDown) && m_kb.Keypress(m_gameData.getControlScheme.keyshootRight))
            cg.Cardinal = Orientation.UpRight;
        if (m_kb.Keypress(m_gameData.getControlScheme.keyshootRight) && m_kb.Keypress(m_gameData.getControlScheme.keyshootUp))
            cg.Cardinal = Orientation.RightDown;

        rad = cg.Radial;

        return roundRad(rad);
    }

    /// <summary>
    /// The gamepad path goes through roundRad, which leaves the angle as is. The mouse angle is
    /// returned without the 2π subtraction used for the sticks.
    /// </summary>
    public float getShootRad()
    {
        if (m_gameData.getControlScheme.useXBox == true)
            return roundRad(getXBoxShootRad());
        if (m_gameData.getControlScheme.UsesMouse == true)
            return getMouseShootRad();
        return getKeyboardShootRad();
    }

    /// <summary>
    /// Returns a strength from 0 to 1. Each clamped axis is moved toward 0 by DEADZONE but not past
    /// it, and the length of the result is divided by 20000. For example, X 25000 and Y 0 give
    /// 19000 and 0, so 0.95; X and Y both at 25000 give about 26870, capped at 1.
    /// </summary>
    private float getXBoxMovePercentage()
    {
        if (getXBoxLeftThumbIsInDeadZone())
            return 0f;
        long xRad = getXBoxLeftThumbX();
        long yRad = getXBoxLeftThumbY();

        if (xRad > 0)
        {
            xRad -= DEADZONE;
            if (xRad < 0)
                xRad = 0;
        }
        else
        {
            // An axis of exactly 0 takes this branch and still ends at 0.
            xRad += DEADZONE;
            if (xRad > 0)
                xRad = 0;
        }

        if (yRad > 0)
        {
            yRad -= DEADZONE;
            if (yRad < 0)
                yRad = 0;
        }
        else
        {
            yRad += DEADZONE;
            if (yRad > 0)
                yRad = 0;
        }

        float percentage = (float)Math.Sqrt(xRad * xRad + yRad * yRad) / 20000f;

        if (percentage > 1)
            percentage = 1;

        return percentage;

    }
    /// <summary>
    /// The keyboard always gives full strength, 1.0.
    /// </summary>
    private float getKeyBoardMovePercentage()
    {
        return 1.0f;
    }

    public float getMovePercentage()
    {
        if (m_gameData.getControlScheme.useXBox == true)
            return getXBoxMovePercentage();
        return getKeyBoardMovePercentage();
    }

    public bool UsesMouse()
    {
        return m_gameData.getControlScheme.UsesMouse;
    }

    /// <summary>
    /// Always reports false, regardless of keyboard, mouse or gamepad state.
    /// </summary>
    public bool hasAKeyPressed()
    {
        return false;
    }

    /// <summary>
    /// With a mouse scheme the boomerang follows the right button; otherwise the keyboard reader
    /// decides.
    /// </summary>
    public bool getIsShootingBoomerang()
    {
        if (UsesMouse())
            return m_mouse.getRightMouseButtonPressed();

        return m_kb.getIsShootingBoomerang();
    }
    
    private static readonly float RAPPORT = (float)Math.Sin(20.0 / 180.0 * Math.PI);
}
