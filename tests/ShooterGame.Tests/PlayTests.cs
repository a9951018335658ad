/*
 * Runs levels without a window to check level start and script timing, the loading screen's
 * panels, bullets, contact damage, power-ups, pause, death, gun cool-down, HP limits and one
 * enemy's range. Update drives menus and frames, while TickGame advances the game by one tick
 * directly, so many tests step play with TickGame and bypass the menu layer. Enemies and power-ups
 * are put straight into GameData's lists, next to the hero, so their effects come within a few
 * ticks. Every loop waiting on an outcome is bounded (30, 60, 200 or 2000 steps), so a broken rule
 * ends in a failed assert, not a hang.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ShooterGame.Tests
{
    public class PlayTests
    {
        [Fact]
        public void LevelStartsOnItsLoadingScreenThenTheScriptReleasesItsEnemiesAtTheirTicks()
        {
            // Does what PlayLevel.Start does, but stops after the first Update so the loading
            // screen can be seen.
            GameData gd = Play.Start();
            gd.requestedLevel = LevelFactory.createLevel("ClassicFish", modConst.Difficulty.Easy, gd);
            gd.newRealGameRequested = true;
            gd.ExitGame = true;
            gd.CurrentMenu = null;
            gd.Update();
            Assert.IsType<ClassicStartMenu>(gd.CurrentMenu);
            Assert.False(gd.isReplay);
            // Five frames with the loading screen up must leave Tick at 0, so play does not
            // advance beneath it.
            Play.Frames(gd, 5);
            Assert.Equal(0, gd.Tick);

            // Clearing the menu and one Update start play: one enemy is out at once, the hero
            // holds a gun and stands at x 13.
            gd.CurrentMenu = null;
            gd.Update();
            Assert.Single(gd.getLivingEnnemies);
            Assert.NotNull(gd.getHero.Gun);
            Assert.Equal(13f, gd.getHero.centreX);
            // After 50 more frames there is still one enemy, and the second must appear on the
            // very next frame. This pins the script's second release to a single frame.
            Play.Frames(gd, 50);
            Assert.Single(gd.getLivingEnnemies);
            Play.Frames(gd, 1);
            Assert.Equal(2, gd.getLivingEnnemies.Count);
        }

        private static int panel(ClassicStartMenu pMenu)
        {
            // Reads the private m_currentPanel by reflection. GetField returns null if the field
            // is not found, and the call then throws.
            return (int)typeof(ClassicStartMenu).GetField("m_currentPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pMenu);
        }

        [Fact]
        public void TheLoadingScreenShownAgainHoldsItsSunBurstForItsWholeTime()
        {
            GameData gd = Play.Start();
            // The same ClassicStartMenu is shown twice, so a second showing must hold panel 4 as
            // long as the first did.
            ClassicStartMenu start = new ClassicStartMenu(gd, null);
            for (int pass = 0; pass < 2; pass++)
            {
                gd.CurrentMenu = start;
                // Presses Enter every few milliseconds, at most 2000 times, until the menu reaches
                // panel 4.
                for (int i = 0; i < 2000 && panel(start) < 4; i++)
                {
                    Play.Press(gd, Keys.Enter);
                    Thread.Sleep(5);
                }
                Assert.Equal(4, panel(start));
                // Panel 4 must last through 100 frames and give way to panel 5 within 20 more, so
                // its length lies between 100 and 120 frames on both passes.
                Play.Frames(gd, 100);
                Assert.Equal(4, panel(start));
                Play.Frames(gd, 20);
                Assert.Equal(5, panel(start));
                gd.CurrentMenu = null;
            }
        }

        [Fact]
        public void BulletsHurtThenKillAnEnemy()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            gd.Update();
            Hero hero = gd.getHero;
            // The fish is 4 units to the right of the hero, and its speed is set to 0 so it stays
            // in the line of fire.
            Ennemy fish = PlayLevel.Spawn(gd, gd.dataEnns.getEnnDescPoisson, hero.centreX + 4, hero.centreY);
            fish.m_Speed = 0;
            int rage = hero.currentRage;
            Gun gun = new Gun(gd, gd.dataGuns.getGunDescPlasma, hero);
            gun.Shoot(0.3f, 0, hero.centreX, hero.centreY);
            // Up to 30 ticks, ending once the fish's HP first drops. The fish must then be hurt
            // but alive, and some SFX must exist.
            for (int i = 0; i < 30 && fish.getHP == fish.getMaxHP; i++)
                gd.TickGame();
            Assert.InRange(fish.getHP, 1, fish.getMaxHP - 1);
            Assert.NotEmpty(gd.getSFXs);
            // Fires and ticks once per step, for at most 200 steps, until the fish leaves the
            // living list. The kill must also raise the hero's rage.
            for (int i = 0; i < 200 && gd.getLivingEnnemies.Contains(fish); i++)
            {
                gun.Shoot(0.3f, 0, hero.centreX, hero.centreY);
                gd.TickGame();
            }
            Assert.DoesNotContain(fish, gd.getLivingEnnemies);
            Assert.True(hero.currentRage > rage);
        }

        [Fact]
        public void AnEnemyTouchingTheHeroHurtsIt()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            gd.Update();
            Hero hero = gd.getHero;
            // The fish spawns on the hero's centre, so one tick of contact must lower the hero's
            // HP.
            PlayLevel.Spawn(gd, gd.dataEnns.getEnnDescPoisson, hero.centreX, hero.centreY);
            gd.TickGame();
            Assert.True(hero.getHP < hero.getMaxHP);
        }

        [Fact]
        public void PowerUpsHealShieldAndWave()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            gd.Update();
            Hero hero = gd.getHero;
            // HP is set to 100, so the heart's heal can show as a rise above it.
            hero.setHP(100);
            PowerUp heart = gd.dataPows.getPowDescHeart.createPowerUp(gd, hero.centreX, hero.centreY);
            gd.getPowerUps.Add(heart);
            // One tick picks up the heart, which heals the hero and removes the heart from the
            // list.
            gd.TickGame();
            Assert.True(hero.getHP > 100);
            Assert.DoesNotContain(heart, gd.getPowerUps);

            gd.getPowerUps.Add(gd.dataPows.getPowDescShield.createPowerUp(gd, hero.centreX, hero.centreY));
            gd.TickGame();
            Assert.True(hero.isShielded);
            int hp = hero.getHP;
            // The fifth DamageStrike argument acts as the amount: 50 here is blocked by the
            // shield, and -500 at 897 heals.
            hero.hurt(new DamageStrike(hero.getCercle(), 0, 0, 1, 50, false));
            Assert.Equal(hp, hero.getHP);

            Ennemy tri = PlayLevel.Spawn(gd, gd.dataEnns.getEnnDescTriceratops_Hard, hero.centreX + 5, hero.centreY);
            // With Invincible set, a plain 10-point strike must leave the triceratops at full HP.
            tri.Invincible = true;
            tri.hurt(new DamageStrike(hero.getCercle(), 0, 0, 1, 10, false));
            Assert.Equal(tri.getMaxHP, tri.getHP);
            gd.getPowerUps.Add(gd.dataPows.getPowDescWave.createPowerUp(gd, hero.centreX, hero.centreY));
            // Invincible is set again before every tick, yet the wave must still lower HP within
            // 60 ticks, so the wave hurts past it.
            for (int i = 0; i < 60 && tri.getHP == tri.getMaxHP; i++)
            {
                tri.Invincible = true;
                gd.TickGame();
            }
            Assert.True(tri.getHP < tri.getMaxHP);
        }

        [Fact]
        public void EscapePausesThePlayAndResumeGoesOn()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            Play.Frames(gd, 3);
            Play.Press(gd, Keys.Escape);
            Assert.IsType<PausedGameMenu>(gd.CurrentMenu);
            // While paused, ten frames must leave Tick where it was.
            long tick = gd.Tick;
            Play.Frames(gd, 10);
            Assert.Equal(tick, gd.Tick);
            // Waits out the pause menu's opening delay. Enter on its first row resumes play, and
            // two frames must advance Tick.
            Play.Wait();
            Play.Press(gd, Keys.Enter);
            Assert.Null(gd.CurrentMenu);
            Play.Frames(gd, 2);
            Assert.True(gd.Tick > tick);
        }

        [Fact]
        public void HeroDeathShowsTheDeathMenuAndStopsThePlay()
        {
            GameData gd = PlayLevel.Start("ClassicSpider");
            gd.Update();
            // A 10000-point loss with no effects kills the hero. The next Update must show the
            // level's own deathMenu object and freeze Tick.
            gd.getHero.ReduceHPWithNoEffect(10000);
            gd.Update();
            Assert.Same(gd.CurrentLevel.deathMenu, gd.CurrentMenu);
            long tick = gd.Tick;
            Play.Frames(gd, 5);
            Assert.Equal(tick, gd.Tick);
        }

        [Fact]
        public void GunWaitsItsCoolDownBetweenShots()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            gd.Update();
            Gun gun = new Gun(gd, gd.dataGuns.getGunDescPlasma, gd.getHero);
            int before = gd.Bullets.Count;
            // The first TryShoot fires and adds exactly one bullet, and an immediate second one is
            // refused. After coolDown ticks, the gun must fire again.
            Assert.True(gun.TryShoot());
            Assert.False(gun.TryShoot());
            Assert.Equal(before + 1, gd.Bullets.Count);
            for (long i = 0; i < gd.dataGuns.getGunDescPlasma.coolDown; i++)
                gd.TickGame();
            Assert.True(gun.TryShoot());
        }

        [Fact]
        public void HealingStopsAtTheMaximumAndDamageToZeroKills()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            gd.Update();
            Hero hero = gd.getHero;
            // A strike of -500 heals, but HP stops at the maximum.
            hero.hurt(new DamageStrike(hero.getCercle(), 0, 0, 1, -500, false));
            Assert.Equal(hero.getMaxHP, hero.getHP);
            // Losing exactly the maximum HP leaves 0, which must count as dead.
            hero.ReduceHPWithNoEffect(hero.getMaxHP);
            Assert.False(hero.isAlive);
        }

        [Fact]
        public void TheLittleSnakeIgnoresAHeroFarUpAndLeft()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            gd.Update();
            Hero hero = gd.getHero;
            // The hero lies 20 left of and 15 above the snake, 25 apart in a straight line. One
            // Think must not start it moving.
            Ennemy snake = PlayLevel.Spawn(gd, gd.dataEnns.getEnnDescBigSnake_Easy, hero.centreX + 20, hero.centreY + 15);
            snake.ai.Think();
            Assert.False(snake.m_Is_Moving);
            // An offset of (5,5), about 7.1 apart, must start it moving, so the snake's reach lies
            // between those two distances.
            Ennemy near = PlayLevel.Spawn(gd, gd.dataEnns.getEnnDescBigSnake_Easy, hero.centreX + 5, hero.centreY + 5);
            near.ai.Think();
            Assert.True(near.m_Is_Moving);
        }
    }
}
