/*
 * Base menu that keeps a list of MenuItem and tracks which one is selected. Each frame, it turns
 * keyboard, gamepad and mouse input into selection moves, left/right adjustments and clicks.
 * HandleInput polls the reader first, then handles mouse state, Enter, any pending mouse click and
 * finally the direction keys. It returns early after Enter or a click, so one frame triggers at
 * most one action. Subclasses such as PausedGameMenu fill m_MenuItems and set m_SelectedItem in
 * their constructors.
 */
using System;
using System.Collections.Generic; 
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public class Menu
{
    public
      static
      readonly
      Color SELECTED_MENU_ITEM_TEXTCOLOR = Color.Navy;
    public
      static
      readonly
      Color UN_SELECTED_MENU_ITEM_TEXTCOLOR = Color.DarkRed;
    public const int SELECTED_MENU_ITEM_ALPHA = 10;
    public const int UN_SELECTED_MENU_ITEM_ALPHA = 75;

    protected GameData m_gameData;
    protected List<MenuItem> m_MenuItems;
    protected MenuItem m_SelectedItem;
    /// <summary>
    /// Tick of the last up/down or left/right move, used to slow down repeats while a direction key
    /// is held.
    /// </summary>
    public long m_tickAtLastInput;
    /// <summary>
    /// Set once, in the constructor. Enter is ignored until 3000000 ticks after it.
    /// </summary>
    public long m_tickAtInit;
    /// Tick of the last keypress received on any way.
    public long lastKeyPressTick;

    /// Will track a click initiated on a button.
    protected MenuItem m_MenuItemOfMouseDown;
    /// If we initiated the click on a button.
    protected bool clickMouseDownedItem; 

    /// <summary>
    /// All tick fields start at construction time, so a held direction key does not repeat right
    /// after the menu is created.
    /// </summary>
    public Menu(GameData pGameData)
    {
        m_gameData = pGameData;
        m_MenuItems = new List<MenuItem>();
        m_tickAtInit = modGame.Now().Ticks;
        m_tickAtLastInput = modGame.Now().Ticks;
        lastKeyPressTick = modGame.Now().Ticks;
    }

    public virtual void Activate() { }
    /// <summary>
    /// Clearing the mouse tracking means a press started before deactivation cannot complete as a
    /// click once the menu is shown again.
    /// </summary>
    public virtual void DeActivate() 
    {
        m_MenuItemOfMouseDown = null;
        clickMouseDownedItem = false;
    }    
    public virtual Boolean FreezesGame() {return false;}
    /// Called calso if escape pressed when the current menu is in DeActivated mode.
    public virtual void EscapeMenuDetected() {}

    public virtual void HandleInput()
    {
        m_gameData.getAllGamePadsReader.Poll();

        // A press over an item selects it at once and remembers it. A press over no item leaves
        // nothing remembered, so the later release cannot click anything.
        if (m_gameData.getMouse.isLeftButtonMouseDownTime())
        {
            // record on which item we did mouse down.
            m_MenuItemOfMouseDown = null;
            foreach (MenuItem mi in m_MenuItems)
            {
                if (mi.isMouseOver())
                {
                    m_SelectedItem = mi;
                    m_MenuItemOfMouseDown = mi;
                    break;
                }
            }            
        }

        // A click needs both the press and the release over the same item. If Enter returns first
        // in this frame, the flag stays set and the click runs in a later frame.
        if (m_gameData.getMouse.isLeftButtonMouseUpTime() && m_MenuItemOfMouseDown!=null && m_MenuItemOfMouseDown.isMouseOver())
        {
            clickMouseDownedItem = true;
        }        

        if (m_gameData.getAllGamePadsReader.hasAKeyPressed())
        {
           lastKeyPressTick = modGame.Now().Ticks;
        }

        // Enter returns even when it is ignored, so direction keys are not processed in that
        // frame.
        if (m_gameData.getAllGamePadsReader.FreshKeypress((int)Keys.Enter))
        {
            // To avoid the case when we enter the menu and that we already are on 
            // one of the menu item.
            if (this.m_tickAtInit + 3000000L < modGame.Now().Ticks)
            {
                 m_SelectedItem.Click();                    
            }
            return;             
        }
        
        // A click registered on an item runs it, and nothing else happens in that frame.
        if (clickMouseDownedItem)
        {
            clickMouseDownedItem = false;
            m_MenuItemOfMouseDown.Click();
            return;
        }
        if (m_gameData.getAllGamePadsReader.Keypress((int) Keys.Down) ||
            m_gameData.getAllGamePadsReader.Keypress(m_gameData.getControlScheme.keyMoveDown) ||
            m_gameData.getAllGamePadsReader.Keypress(m_gameData.getControlScheme.keyshootDown))
        {
            // A held key moves one step per 3000000 ticks, while a fresh press moves at once. The
            // index stops at the last item instead of wrapping. With no selection, IndexOf gives
            // -1, so Down selects item 0.
            if (m_tickAtLastInput + 3000000L < modGame.Now().Ticks ||
                m_gameData.getAllGamePadsReader.FreshKeypress((int)Keys.Down) ||
                m_gameData.getAllGamePadsReader.FreshKeypress(m_gameData.getControlScheme.keyMoveDown) ||
                m_gameData.getAllGamePadsReader.FreshKeypress(m_gameData.getControlScheme.keyshootDown))
            {
                m_tickAtLastInput = modGame.Now().Ticks;
                int vNewSelectedMenuItemIndex = m_MenuItems.IndexOf(m_SelectedItem) + 1;
                if (vNewSelectedMenuItemIndex < m_MenuItems.Count)
                {
                    m_SelectedItem = m_MenuItems[vNewSelectedMenuItemIndex];
                }
            }
        }
        else if (m_gameData.getAllGamePadsReader.Keypress((int)Keys.Up) || 
            m_gameData.getAllGamePadsReader.Keypress(m_gameData.getControlScheme.keyMoveUp) ||
            m_gameData.getAllGamePadsReader.Keypress(m_gameData.getControlScheme.keyshootUp))
        {
            if (m_tickAtLastInput + 3000000L < modGame.Now().Ticks ||
                m_gameData.getAllGamePadsReader.FreshKeypress((int)Keys.Up) ||
                m_gameData.getAllGamePadsReader.FreshKeypress(m_gameData.getControlScheme.keyMoveUp) ||
                m_gameData.getAllGamePadsReader.FreshKeypress(m_gameData.getControlScheme.keyshootUp))
            {
                m_tickAtLastInput = modGame.Now().Ticks;
                // Moving up stops at index 0. With no selection, IndexOf gives -1 and the
                // resulting -2 is ignored.
                int vNewSelectedMenuItemIndex = m_MenuItems.IndexOf(m_SelectedItem) - 1;
                if (vNewSelectedMenuItemIndex >= 0)
                {
                    m_SelectedItem = m_MenuItems[vNewSelectedMenuItemIndex];
                }
            }
        }
        else if (m_gameData.getAllGamePadsReader.Keypress((int)Keys.Left) || m_gameData.getAllGamePadsReader.Keypress((int)(Keys.L)) ||
                 m_gameData.getAllGamePadsReader.Keypress(m_gameData.getControlScheme.keyshootLeft) ||
                 m_gameData.getAllGamePadsReader.Keypress(m_gameData.getControlScheme.keyMoveLeft) ||
                 m_gameData.getAllGamePadsReader.Keypress((int)(Keys.M)))
        {
            // Left and right use only a 400000 tick throttle, with no fresh-press shortcut, so a
            // held key repeats faster than up/down. L and M also count as left, and R and S as
            // right.
            if (m_tickAtLastInput + 400000L < modGame.Now().Ticks)
            {                
                m_tickAtLastInput = modGame.Now().Ticks;
                // true signals left here, and false signals right in the branch below.
                m_SelectedItem.receiveRightLeftInput(true);
            }
        }
        else if (m_gameData.getAllGamePadsReader.Keypress((int)Keys.Right) || m_gameData.getAllGamePadsReader.Keypress((int)(Keys.R)) ||
                 m_gameData.getAllGamePadsReader.Keypress(m_gameData.getControlScheme.keyshootRight) ||
                 m_gameData.getAllGamePadsReader.Keypress(m_gameData.getControlScheme.keyMoveRight) ||
                 m_gameData.getAllGamePadsReader.Keypress((int)(Keys.S)))
        {
            if (m_tickAtLastInput + 400000L < modGame.Now().Ticks)
            {
                m_tickAtLastInput = modGame.Now().Ticks;
                m_SelectedItem.receiveRightLeftInput(false);
            }
        }
    }

    public virtual void Draw()
    {
        foreach (MenuItem mi in m_MenuItems)
        {
            // Selection is compared by reference, so at most one item draws as selected.
            mi.Draw(object.ReferenceEquals(mi,m_SelectedItem));
        }
    }
}
