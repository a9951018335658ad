/*
 * Walks the main menu by key and by click. It checks which screen each item opens, that Escape
 * comes back, the delay before quitting and the hand-off to a browser. It also checks that volumes
 * changed in Options survive into a new GameData. The sound volumes are statics shared by every
 * GameData, which is why the last test resets them before reading the saved file.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ShooterGame.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Main-menu layout: item i is centred at x 640 and y = 195 + 65·i. For example, item 4
        /// (Credits) is at 195 + 260 = 455.
        /// </summary>
        private const int MAIN_MENU_X = 640;
        private const int MAIN_MENU_FIRST_Y = 195;
        private const int MAIN_MENU_SPACING = 65;

        /// <summary>
        /// Waits out the opening delay, then presses Up eight times, as many as the item indices 0
        /// to 7 used here, so the cursor is back on the first row whatever was selected. It then
        /// presses Down pIndex times and Enter, and returns whatever menu is current after that.
        /// </summary>
        private static Menu choose(GameData pGameData, int pIndex)
        {
            Play.Wait();
            for (int i = 0; i < 8; i++)
                Play.Press(pGameData, Keys.Up);
            for (int i = 0; i < pIndex; i++)
                Play.Press(pGameData, Keys.Down);
            Play.Press(pGameData, Keys.Enter);
            return pGameData.CurrentMenu;
        }

        [Fact]
        public void EachMainMenuItemOpensItsScreenAndTheScreensGoBack()
        {
            GameData gd = Play.Start();
            Assert.IsType<LevelSelectMenu>(choose(gd, 0));
            // Escape from each screen must lead back to MainMenu, since the next choose starts
            // from it.
            Play.Press(gd, Keys.Escape);
            Assert.IsType<MainMenu>(gd.CurrentMenu);
            Assert.IsType<TeachingSelectMenu>(choose(gd, 1));
            Play.Press(gd, Keys.Escape);
            Assert.IsType<LoadReplayMenu>(choose(gd, 2));
            Play.Press(gd, Keys.Escape);
            Assert.IsType<OptionsMenu>(choose(gd, 3));
            Play.Press(gd, Keys.Escape);
            Assert.IsType<CreditsMenu>(choose(gd, 4));
            Play.Press(gd, Keys.Escape);
            Assert.IsType<MainMenu>(gd.CurrentMenu);
            // Item 6 opens the upsell screen, which must freeze the game while shown.
            UpSellMenu upsell = Assert.IsType<UpSellMenu>(choose(gd, 6));
            Assert.True(upsell.FreezesGame());
        }

        [Fact]
        public void TheWebSiteItemHandsTheAddressToTheBrowser()
        {
            // The stub browser folder is five levels above the test binary. It goes first in PATH,
            // with ':' as the separator, so the browser command is found there first. The test
            // then expects the stub to list the opened addresses in opened-urls.txt.
            string browser = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/Browser"));
            Environment.SetEnvironmentVariable("PATH", browser + ":" + Environment.GetEnvironmentVariable("PATH"));
            string opened = Path.Combine(Environment.CurrentDirectory, "opened-urls.txt");
            // The record is deleted first, so only a write from this run can satisfy the check.
            File.Delete(opened);
            GameData gd = Play.Start();
            // Item 5 leaves the main menu current, since it hands the address off instead of
            // opening a screen.
            Assert.IsType<MainMenu>(choose(gd, 5));
            // The record may appear later, so the test checks for it every 100 ms for up to 50
            // tries, about 5 seconds.
            for (int i = 0; i < 50 && !File.Exists(opened); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Contains("http://www.shootergame.example", File.ReadAllText(opened));
            File.Delete(opened);
        }

        [Fact]
        public void QuitShowsTheUpsellScreenForFiveSecondsThenEndsTheProgram()
        {
            GameData gd = Play.Start();
            Assert.IsType<UpSellMenu>(choose(gd, 7));
            // Two frames straight after Quit must not request the quit. After 5.1 s, just past the
            // five seconds, two more frames must.
            Play.Frames(gd, 2);
            Assert.False(gd.QuitRequested);
            System.Threading.Thread.Sleep(5100);
            Play.Frames(gd, 2);
            Assert.True(gd.QuitRequested);
        }

        [Fact]
        public void AClickInsideAnItemRunsItAndAClickOutsideDoesNot()
        {
            GameData gd = Play.Start();
            Play.Frames(gd, 30);
            // Thirty update-and-draw frames run before each click. A click at (20,20) lies outside
            // every item and must leave MainMenu current.
            Play.Click(gd, 20, 20);
            Assert.IsType<MainMenu>(gd.CurrentMenu);
            Play.Frames(gd, 30);
            // The click is on item 4 at (640, 455), which must open Credits.
            Play.Click(gd, MAIN_MENU_X, MAIN_MENU_FIRST_Y + 4 * MAIN_MENU_SPACING);
            Assert.IsType<CreditsMenu>(gd.CurrentMenu);
        }

        [Fact]
        public void SavedVolumesAreReadBackAtTheNextStart()
        {
            GameData gd = Play.Start();
            Assert.IsType<OptionsMenu>(choose(gd, 3));
            // Keeps the music level from before, so the drop on the music row can be checked.
            float music = SNDDesc.getPowerMusicVolume();
            // Left stays down across five updates 60 ms apart, about 300 ms, so the first row
            // (sound) sees a held key, not one press.
            Keyboard.SetKey((int)Keys.Left, true);
            for (int i = 0; i < 5; i++)
            {
                System.Threading.Thread.Sleep(60);
                gd.Update();
            }
            Keyboard.SetKey((int)Keys.Left, false);
            float sound = SNDDesc.getPowerSoundVolume();
            Assert.True(sound < 1f);
            // Down moves to the music row, which three held updates lower.
            Play.Press(gd, Keys.Down);
            Keyboard.SetKey((int)Keys.Left, true);
            for (int i = 0; i < 3; i++)
            {
                System.Threading.Thread.Sleep(60);
                gd.Update();
            }
            Keyboard.SetKey((int)Keys.Left, false);
            Assert.True(SNDDesc.getPowerMusicVolume() < music);
            // MediaPlayer.Volume, which the stub clamps to 0..1, must equal the music level times
            // MSCDesc's factor to two decimal places.
            Assert.Equal(SNDDesc.getPowerMusicVolume() * MSCDesc.getVolumeFactor(), Microsoft.Xna.Framework.Media.MediaPlayer.Volume, 2);
            // Truncated percent of the music level, kept to compare with what is read back from
            // the file.
            int musicPercent = (int)(SNDDesc.getPowerMusicVolume() * 100);
            // Two Downs and Enter reach the row that returns to MainMenu. The test relies on
            // leaving here having saved both volumes.
            Play.Press(gd, Keys.Down);
            Play.Press(gd, Keys.Down);
            Play.Press(gd, Keys.Enter);
            Assert.IsType<MainMenu>(gd.CurrentMenu);

            // The statics are set to 1 so that any other value seen after `new GameData()` must
            // come from the saved file.
            SNDDesc.setPowerSoundVolume(gd, 1f);
            SNDDesc.setPowerMusicVolume(1f);
            new GameData();
            // The stored value is truncated to a percent, and the read one is rounded, which
            // absorbs float error from the round trip through the file.
            Assert.Equal((int)(sound * 100), (int)Math.Round(SNDDesc.getPowerSoundVolume() * 100));
            Assert.Equal(musicPercent, (int)Math.Round(SNDDesc.getPowerMusicVolume() * 100));
        }
    }
}
