/*
 * Drives the controls screen with timed key and mouse presses and checks the result in GameData's
 * ControlScheme: rebinding, presets and the controller choice. The first test also checks that the
 * bindings saved on leaving are read back by a fresh GameData. Play.Start deletes any saved
 * Controls.xml, so each test starts from the default bindings.
 */
using System.Threading;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ShooterGame.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Sleeps 220 ms before each Press (one update with the key down, one with it up), so
        /// presses in a row are spaced in time instead of coming on back-to-back updates.
        /// </summary>
        private static void step(GameData pGameData, Keys pKey)
        {
            Thread.Sleep(220);
            Play.Press(pGameData, pKey);
        }

        /// <summary>
        /// The ControlsMenu's parent is an OptionsMenu built over the current menu, which is why
        /// leaving Controls lands on Options. The cast throws if Wait or construction left another
        /// menu current.
        /// </summary>
        private static ControlsMenu openControls(GameData pGameData)
        {
            pGameData.CurrentMenu = new ControlsMenu(pGameData, new OptionsMenu(pGameData, pGameData.CurrentMenu));
            Play.Wait();
            return (ControlsMenu)pGameData.CurrentMenu;
        }

        [Fact]
        public void RebindingAUsedKeySwapsTheTwoAndTheSavedFileIsReadBack()
        {
            GameData gd = Play.Start();
            openControls(gd);
            // From row 0, MENU_POS_MOVE_RIGHT Downs put the cursor on the Move Right row. Enter
            // starts listening and W is the key taken.
            for (int i = 0; i < ControlsMenu.MENU_POS_MOVE_RIGHT; i++)
                step(gd, Keys.Down);
            step(gd, Keys.Enter);
            step(gd, Keys.W);
            // W already moved up, so the two swap: Move Right gets W, and Move Up gets D, Move
            // Right's old key.
            Assert.Equal((int)Keys.W, gd.getControlScheme.keyMoveRight);
            Assert.Equal((int)Keys.D, gd.getControlScheme.keyMoveUp);

            // The next row, Move Down, takes the mouse; the mouse's old slot takes S.
            step(gd, Keys.Enter);
            // The button is down for one whole update-and-draw frame and is released with no
            // update after it, so the waiting row only sees the press.
            Microsoft.Xna.Framework.Input.Mouse.Buttons(10, 10, true, null, null);
            Play.Frames(gd, 1);
            Microsoft.Xna.Framework.Input.Mouse.Buttons(10, 10, false, null, null);
            Assert.Equal(ControlScheme.MOUSE_KEY, gd.getControlScheme.keyMoveDown);
            Assert.Equal((int)Keys.S, gd.getControlScheme.keyshootRight);

            // Escape held for a few frames, as a person presses it, lands on Options only.
            Thread.Sleep(220);
            Keyboard.SetKey((int)Keys.Escape, true);
            Play.Frames(gd, 3);
            Keyboard.SetKey((int)Keys.Escape, false);
            Assert.IsType<OptionsMenu>(gd.CurrentMenu);
            // A new GameData reads the file saved when Controls was left. Play.Start deleted that
            // file before the test, so these values can only come from this run's save.
            ControlScheme read = new GameData().getControlScheme;
            Assert.Equal((int)Keys.W, read.keyMoveRight);
            Assert.Equal((int)Keys.D, read.keyMoveUp);
            Assert.Equal(ControlScheme.MOUSE_KEY, read.keyMoveDown);
        }

        [Fact]
        public void APresetSetsEveryBindingAndPlayUsesThem()
        {
            GameData gd = Play.Start();
            openControls(gd);
            // One Down from row 0 and Enter pick the first preset, which binds the arrows to
            // moving and D to shooting right, with no mouse.
            step(gd, Keys.Down);
            step(gd, Keys.Enter);
            Assert.Equal((int)Keys.Right, gd.getControlScheme.keyMoveRight);
            Assert.Equal((int)Keys.D, gd.getControlScheme.keyshootRight);
            Assert.False(gd.getControlScheme.UsesMouse);

            // The reader uses the scheme the preset just set. Left held for one Poll must give a
            // move angle whose x factor is below -0.9, nearly straight left.
            GameInputReader reader = new GameInputReader(gd);
            Keyboard.SetKey((int)Keys.Left, true);
            reader.Poll();
            Keyboard.SetKey((int)Keys.Left, false);
            Assert.True(reader.getIsMoving());
            clsOrientation o = new clsOrientation(Orientation.Radial);
            o.Radial = reader.getMoveRad();
            Assert.True(o.facteurX < -0.9f);

            // With the controller chosen the binding rows are hidden: Down stops at the last
            // preset, and Enter there takes it.
            step(gd, Keys.Up);
            // Up returns to row 0, and Enter there turns on the controller.
            step(gd, Keys.Enter);
            Assert.True(gd.getControlScheme.useXBox);
            for (int i = 0; i < ControlsMenu.MENU_POS_MOVE_DOWN; i++)
                step(gd, Keys.Down);
            // Taking a preset also turns the controller off, and the last preset binds the mouse.
            step(gd, Keys.Enter);
            Assert.False(gd.getControlScheme.useXBox);
            Assert.True(gd.getControlScheme.UsesMouse);
        }
    }
}
