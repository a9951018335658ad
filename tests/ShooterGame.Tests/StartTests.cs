/*
 * Starting shows the main menu over a running background replay; after the input wait, Down then
 * Enter opens the teaching select menu, and Tick has advanced.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ShooterGame.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsMainMenuOverBackgroundGameAndDownMovesSelection()
        {
            GameData gd = Play.Start();
            Assert.IsType<MainMenu>(gd.CurrentMenu);
            Assert.NotNull(gd.getHero);
            Assert.True(gd.isReplay);
            long tick = gd.Tick;
            Play.Wait();
            Play.Press(gd, Keys.Down);
            Play.Press(gd, Keys.Enter);
            Assert.IsType<TeachingSelectMenu>(gd.CurrentMenu);
            Assert.True(gd.Tick > tick);
        }
    }
}
