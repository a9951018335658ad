/*
 * Checks how GameInputReader turns what is held during one Poll into move and shoot angles, under
 * the default, arrow-shooting and pad schemes. Angles are read through clsOrientation's x and y
 * factors with loose bounds, beyond ±0.9 for a straight direction and ±0.5 on both axes for a
 * diagonal, so exact radians are never pinned. Each test starts ClassicFish through
 * PlayLevel.Start, which deletes saved controls, so the scheme begins at its defaults. Keys go
 * down only for the one Poll they are read in.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ShooterGame.Tests
{
    public class InputTests
    {
        /// <summary>
        /// Puts a radian angle in a Radial clsOrientation so that its facteurX and facteurY can be
        /// compared with the bounds.
        /// </summary>
        private static clsOrientation direction(float pRad)
        {
            clsOrientation o = new clsOrientation(Orientation.Radial);
            o.Radial = pRad;
            return o;
        }

        /// <summary>
        /// Every key goes down in the static Keyboard, a single Poll captures them, and then all
        /// are released. The reader keeps what that Poll saw, so its getters still answer after the
        /// release. With no keys it reads only the mouse and pad as the caller left them.
        /// </summary>
        private static GameInputReader read(GameData pGameData, params Keys[] pKeys)
        {
            GameInputReader reader = new GameInputReader(pGameData);
            foreach (Keys k in pKeys)
                Keyboard.SetKey((int)k, true);
            reader.Poll();
            foreach (Keys k in pKeys)
                Keyboard.SetKey((int)k, false);
            return reader;
        }

        [Fact]
        public void EachPairOfKeysMovesTowardThoseTwoKeys()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            // Default scheme: W A S D move; screen y grows downward.
            Assert.True(direction(read(gd, Keys.W).getMoveRad()).facteurY < -0.9f);
            Assert.True(direction(read(gd, Keys.S).getMoveRad()).facteurY > 0.9f);
            // Each diagonal holds two adjacent move keys at once and must point between them, with
            // both factors past 0.5 toward those keys.
            clsOrientation upLeft = direction(read(gd, Keys.W, Keys.A).getMoveRad());
            Assert.True(upLeft.facteurX < -0.5f && upLeft.facteurY < -0.5f);
            clsOrientation leftDown = direction(read(gd, Keys.A, Keys.S).getMoveRad());
            Assert.True(leftDown.facteurX < -0.5f && leftDown.facteurY > 0.5f);
            clsOrientation downRight = direction(read(gd, Keys.S, Keys.D).getMoveRad());
            Assert.True(downRight.facteurX > 0.5f && downRight.facteurY > 0.5f);
            clsOrientation rightUp = direction(read(gd, Keys.D, Keys.W).getMoveRad());
            Assert.True(rightUp.facteurX > 0.5f && rightUp.facteurY < -0.5f);

            // Keyboard shooting with the arrows.
            gd.getControlScheme.setKey(9, (int)Keys.Right);
            gd.getControlScheme.setKey(10, (int)Keys.Down);
            gd.getControlScheme.setKey(11, (int)Keys.Left);
            gd.getControlScheme.setKey(12, (int)Keys.Up);
            GameInputReader shoot = read(gd, Keys.Up, Keys.Left);
            Assert.True(shoot.getIsShooting());
            clsOrientation aim = direction(shoot.getShootRad());
            Assert.True(aim.facteurX < -0.5f && aim.facteurY < -0.5f);
        }

        [Fact]
        public void TheMouseShootsWhileItsLeftButtonIsHeldTowardThePointer()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            // The default scheme must use the mouse, or the clicks below would be read through
            // nothing.
            Assert.True(gd.getControlScheme.UsesMouse);
            // The pointer is at (0,0), the screen's top-left corner. The test expects it to lie up
            // and to the left of the hero, so both aim factors come out negative.
            Mouse.Buttons(0, 0, true, null, null);
            GameInputReader held = read(gd);
            Assert.True(held.getIsShooting());
            // Keypress with MOUSE_KEY reports the left button as if it were a key, so any binding
            // set to MOUSE_KEY follows the button.
            Assert.True(held.Keypress(ControlScheme.MOUSE_KEY));
            clsOrientation aim = direction(held.getShootRad());
            Assert.True(aim.facteurX < 0 && aim.facteurY < 0);
            // After release, a new Poll must report neither shooting nor the button, so nothing is
            // latched from the earlier read.
            Mouse.Buttons(0, 0, false, null, null);
            GameInputReader up = read(gd);
            Assert.False(up.getIsShooting());
            Assert.False(up.Keypress(ControlScheme.MOUSE_KEY));
        }

        [Fact]
        public void ThePadSchemeShootsUpAndDownWithTheShootKeysAndTheNeutralPadStaysStill()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            // The controller is turned on directly in the scheme. Slots 12 and 10 are given Up and
            // Down, the two shoot directions checked here.
            gd.getControlScheme.useXBox = true;
            gd.getControlScheme.setKey(12, (int)Keys.Up);
            gd.getControlScheme.setKey(10, (int)Keys.Down);
            GameInputReader up = read(gd, Keys.Up);
            Assert.True(up.getIsShooting());
            Assert.True(direction(up.getShootRad()).facteurY < -0.9f);
            GameInputReader down = read(gd, Keys.Down);
            Assert.True(down.getIsShooting());
            Assert.True(direction(down.getShootRad()).facteurY > 0.9f);
            // The move keys stand in for the left stick: full strength, toward the key.
            GameInputReader moveUp = read(gd, Keys.W);
            Assert.True(moveUp.getMovePercentage() > 0.9f);
            Assert.True(direction(moveUp.getMoveRad()).facteurY < -0.9f);
            Assert.True(direction(read(gd, Keys.D).getMoveRad()).facteurX > 0.9f);
            // With nothing held, the pad scheme must report neither shooting nor moving.
            GameInputReader idle = read(gd);
            Assert.False(idle.getIsShooting());
            Assert.False(idle.getIsMoving());
        }
    }
}
