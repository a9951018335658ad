/*
 * Checks that a run can be saved and replayed. A run is played with held keys and a held mouse
 * button, then ended by draining the hero's HP and saved from the end menu. It is then loaded into
 * a fresh GameData and stepped to the same tick, where hero position, HP and living enemy count
 * are compared. Other tests check which results may overwrite a stored header, how level select
 * difficulty follows a success or a death, and that leaving a game returns to the main menu over a
 * running background replay.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ShooterGame.Tests
{
    public class ReplayTests
    {
        /// <summary>
        /// Used by the save and difficulty tests; the caller must already have advanced a frame
        /// after the killing blow, or the end-menu type check fails.
        /// </summary>
        private static void saveFromEndMenu(GameData pGameData)
        {
            Assert.IsType<EndOfLevelMenu>(pGameData.CurrentMenu);
            // The end menu holds its input for a second.
            System.Threading.Thread.Sleep(1050);
            // Enter on the menu's default entry is what writes the replay file that the first test
            // looks for right after.
            Play.Press(pGameData, Keys.Enter);
        }

        [Fact]
        public void ASavedRunPlaysBackTheSamePathAndTheSameKills()
        {
            GameData gd = PlayLevel.Start("ClassicSpider");
            Keyboard.SetKey((int)Keys.D, true);
            // The button at (1200, 100) stays pressed through both 60-frame legs, D then S, so the
            // recorded input holds a button as well as keys.
            Microsoft.Xna.Framework.Input.Mouse.Buttons(1200, 100, true, null, null);
            Play.Frames(gd, 60);
            Keyboard.SetKey((int)Keys.D, false);
            Keyboard.SetKey((int)Keys.S, true);
            Play.Frames(gd, 60);
            Keyboard.SetKey((int)Keys.S, false);
            Microsoft.Xna.Framework.Input.Mouse.Buttons(1200, 100, false, null, null);
            // The state is captured before the hero dies, so playback only has to reach this tick,
            // not the end of the run.
            long tick = gd.Tick;
            float x = gd.getHero.centreX;
            float y = gd.getHero.centreY;
            int living = gd.getLivingEnnemies.Count;
            int hp = gd.getHero.getHP;

            // A 10000 HP drop ends the run at once; one frame later the end menu is current.
            gd.getHero.ReduceHPWithNoEffect(10000);
            Play.Frames(gd, 1);
            saveFromEndMenu(gd);
            string file = Path.Combine(System.Windows.Forms.Application.StartupPath, "ClassicSpider_1");
            Assert.True(File.Exists(file));
            // The header kept in memory must match the file just written, down to the seed read
            // back from disk.
            ReplayDataSet header = gd.dataReps.getReplayHeader("ClassicSpider", modConst.Difficulty.Easy);
            Assert.True(header.getExists);
            Assert.Equal(0, header.getRankingMaster);
            Assert.Equal(ReplayDataSet.ReadHeader(file).getSeed, header.getSeed);
            // One more frame after saving moves on to level select.
            Play.Frames(gd, 1);
            Assert.IsType<LevelSelectMenu>(gd.CurrentMenu);

            GameData again = new GameData();
            again.Start();
            // A new GameData finds the header as soon as it starts, so the save outlived the first
            // instance.
            Assert.True(again.dataReps.getReplayHeader("ClassicSpider", modConst.Difficulty.Easy).getExists);
            new MenuItem_LoadOneReplay_ClickHandler(file).HandleClick(again);
            Play.Frames(again, 1);
            Assert.True(again.isReplay);
            Assert.Equal("ClassicSpider", again.CurrentLevel.Name);
            // Frames are stepped one at a time until Tick reaches the captured value; the float
            // and count checks below are exact, so playback must repeat the run exactly.
            while (again.Tick < tick)
                Play.Frames(again, 1);
            Assert.Equal(x, again.getHero.centreX);
            Assert.Equal(y, again.getHero.centreY);
            Assert.Equal(living, again.getLivingEnnemies.Count);
            Assert.Equal(hp, again.getHero.getHP);
        }

        [Fact]
        public void AWorseRunKeepsTheStoredReplayAndATieReplacesIt()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            gd.dataReps.setReplayHeader("ClassicFish", modConst.Difficulty.Easy,
                new ReplayDataSet("ClassicFish", modConst.Difficulty.Easy, 1, 1, 500, 0));
            // Against a stored header built with 1 and 500, a first value of 0 is refused even
            // with -9999, 501 is refused, and a tie at 500 or a lower 499 sets m_saveReplay.
            Assert.False(new MenuItem_SaveReplay_ClickHandler(gd, 0, -9999).m_saveReplay);
            Assert.False(new MenuItem_SaveReplay_ClickHandler(gd, 1, 501).m_saveReplay);
            Assert.True(new MenuItem_SaveReplay_ClickHandler(gd, 1, 500).m_saveReplay);
            Assert.True(new MenuItem_SaveReplay_ClickHandler(gd, 1, 499).m_saveReplay);
        }

        [Fact]
        public void ASuccessRaisesTheDifficultyOfAnUnlockedLevelAndADeathKeepsIt()
        {
            GameData gd = Play.Start();
            gd.dataReps.setReplayHeader("ClassicSpider", modConst.Difficulty.Easy,
                new ReplayDataSet("ClassicSpider", modConst.Difficulty.Easy, 1, 0, 0, 0));
            // An empty spawn list makes the end condition hold at once, so two frames reach the
            // success menu.
            SpawnManager done = new SpawnManager(gd, new List<SpawnRequest>());
            gd.requestedLevel = new Level("ClassicFish", modConst.Difficulty.Easy, done, "Classic", gd, null,
                new EndOfLevelMenu(gd, false), new EndOfLevelMenu(gd, true), new EndOfLevelCondition(gd, done), null);
            // Requesting a new real game, flagging the current one to exit and clearing the menu
            // together make the next frame switch levels.
            gd.newRealGameRequested = true;
            gd.ExitGame = true;
            gd.CurrentMenu = null;
            Play.Frames(gd, 2);
            Assert.Same(gd.CurrentLevel.successMenu, gd.CurrentMenu);
            // Wait past the end menu's one-second hold; Down then Enter picks its second entry,
            // after which level select opens at Medium.
            System.Threading.Thread.Sleep(1050);
            Play.Press(gd, Keys.Down);
            Play.Press(gd, Keys.Enter);
            Play.Frames(gd, 1);
            Assert.Equal(modConst.Difficulty.Medium, Assert.IsType<LevelSelectMenu>(gd.CurrentMenu).getDifficulty);

            // Second half: a Hard run ended by death goes through the save path, and level select
            // stays on Hard.
            gd.requestedLevel = LevelFactory.createLevel("ClassicFish", modConst.Difficulty.Hard, gd);
            gd.newRealGameRequested = true;
            gd.ExitGame = true;
            gd.CurrentMenu = null;
            Play.Frames(gd, 1);
            // The menu is cleared again after the switch frame, so the kill below is handled by
            // play rather than by a menu.
            gd.CurrentMenu = null;
            gd.getHero.ReduceHPWithNoEffect(10000);
            Play.Frames(gd, 1);
            saveFromEndMenu(gd);
            Play.Frames(gd, 1);
            Assert.Equal(modConst.Difficulty.Hard, Assert.IsType<LevelSelectMenu>(gd.CurrentMenu).getDifficulty);
        }

        [Fact]
        public void ExitCurrentGameShowsTheMainMenuOverABackgroundReplay()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            Play.Frames(gd, 2);
            // Escape, then two Downs and Enter pick the third entry of the menu that Escape opens.
            Play.Press(gd, Keys.Escape);
            Play.Wait();
            Play.Press(gd, Keys.Down);
            Play.Press(gd, Keys.Down);
            Play.Press(gd, Keys.Enter);
            Play.Frames(gd, 1);
            Assert.IsType<MainMenu>(gd.CurrentMenu);
            Assert.True(gd.isReplay);
            // Tick rising over three frames shows the background replay keeps running beneath the
            // main menu.
            long tick = gd.Tick;
            Play.Frames(gd, 3);
            Assert.True(gd.Tick > tick);
        }
    }
}
