/*
 * Checks lessons: the first teaching entry starts TutorialClassicFish at Easy behind a
 * ClassicStartMenu, and a tip menu freezes Tick until Enter. A lesson's end menu goes straight to
 * the main menu without writing Tutorial files, and ClassicFish, which has no interruptor, runs
 * 1000 updates with no menu.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ShooterGame.Tests
{
    public class TeachingTests
    {
        [Fact]
        public void ALessonStartsItsLevelAtEasyAndStopsPlayAtEachTipUntilEnter()
        {
            GameData gd = Play.Start();
            Play.Wait();
            Play.Press(gd, Keys.Down);
            Play.Press(gd, Keys.Enter);
            Assert.IsType<TeachingSelectMenu>(gd.CurrentMenu);
            Play.Wait();
            Play.Press(gd, Keys.Enter);
            Play.Frames(gd, 1);
            Assert.Equal("TutorialClassicFish", gd.CurrentLevel.Name);
            Assert.Equal(modConst.Difficulty.Easy, gd.CurrentLevel.Difficulty);
            Assert.IsType<ClassicStartMenu>(gd.CurrentMenu);

            gd.CurrentMenu = null;
            // The huge shield keeps the hero alive while frames run until the first tip appears.
            gd.getHero.addShield(100000);
            while (gd.CurrentMenu == null)
                Play.Frames(gd, 1);
            Assert.IsType<InfoBulleMenu>(gd.CurrentMenu);
            long tick = gd.Tick;
            // While the tip is current, frames leave Tick unchanged; Enter after the input wait
            // closes it and ticks resume.
            Play.Frames(gd, 5);
            Assert.Equal(tick, gd.Tick);
            Play.Wait();
            Play.Press(gd, Keys.Enter);
            Assert.Null(gd.CurrentMenu);
            Play.Frames(gd, 3);
            Assert.True(gd.Tick > tick);
        }

        [Fact]
        public void ALessonsEndMenuOnlyGoesOnAndSavesNoReplay()
        {
            GameData gd = PlayLevel.Start("TutorialClassicFish");
            gd.getHero.ReduceHPWithNoEffect(10000);
            Play.Frames(gd, 1);
            Assert.IsType<EndOfLevelMenu>(gd.CurrentMenu);
            System.Threading.Thread.Sleep(1050);
            Play.Press(gd, Keys.Enter);
            Play.Frames(gd, 1);
            Assert.IsType<MainMenu>(gd.CurrentMenu);
            // Only names starting with Tutorial are checked, in the startup folder where the
            // replay test finds its saved run.
            Assert.Empty(System.IO.Directory.GetFiles(System.Windows.Forms.Application.StartupPath, "Tutorial*"));
        }

        [Fact]
        public void ALevelWithoutLessonIsNeverStopped()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            Assert.Null(gd.CurrentLevel.getTutorialGameInterruptor);
            // Without the shield the hero could die and the end menu would break the no-menu
            // check.
            gd.getHero.addShield(100000);
            for (int i = 0; i < 1000; i++)
            {
                gd.Update();
                Assert.Null(gd.CurrentMenu);
            }
        }
    }
}
