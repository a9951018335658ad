/*
 * Spawns enemy kinds next to a shielded hero in ClassicFish and steps the game tick by tick. The
 * planter must leave a plant, the bee must move, and the big spider must share its head circle and
 * add little spiders. The snake's five hit zones must disappear with it, and the train must be
 * hurt only through an open wagon.
 */
using System.Linq;
using Xunit;

namespace ShooterGame.Tests
{
    /// <summary>
    /// The enemy kinds that ClassicFish and ClassicSpider don't release, run tick by tick.
    /// </summary>
    public class UnreachedAITests
    {
        /// <summary>
        /// All three tests start here; the huge shield stops the hero dying while enemies are
        /// spawned a few units from it.
        /// </summary>
        private static GameData start()
        {
            GameData gd = PlayLevel.Start("ClassicFish");
            gd.getHero.addShield(100000);
            return gd;
        }

        [Fact]
        public void ThePlanterPlantsTheBeeLoopsAndTheBigSpiderLaysSpiders()
        {
            GameData gd = start();
            Hero hero = gd.getHero;
            Ennemy planter = PlayLevel.Spawn(gd, gd.dataEnns.getEnnDescPlanteur, hero.centreX + 6, hero.centreY);
            Ennemy bee = PlayLevel.Spawn(gd, gd.dataEnns.getEnnDescAbeille, hero.centreX - 8, hero.centreY);
            Ennemy spider = PlayLevel.Spawn(gd, gd.dataEnns.getEnnDescBigSpider_Easy, hero.centreX, hero.centreY + 8);
            Assert.IsType<SpiderEnnemy>(spider);
            // Checked by reference: the spider AI's head ball and the enemy use the same circle
            // object.
            Assert.Same(((SpiderAI)spider.ai).m_bouleTete.getCercle(), spider.getCercle());
            float beeX = bee.centreX;
            // Little spiders are counted before running, so the later check needs a real increase,
            // not just a nonzero count.
            int spiders = gd.getLivingEnnemies.Count(e => e.EnnDesc == gd.dataEnns.getEnnDescLittleSpider_PourSpiderBoss);
            PlayLevel.Ticks(gd, 400);
            Assert.Contains(gd.getLivingEnnemies, e => e.EnnDesc == gd.dataEnns.getEnnDescPlante);
            Assert.NotEqual(beeX, bee.centreX);
            Assert.True(gd.getLivingEnnemies.Count(e => e.EnnDesc == gd.dataEnns.getEnnDescLittleSpider_PourSpiderBoss) > spiders);
        }

        [Fact]
        public void TheLittleSnakeKeepsItsHitZonesUntilItStrikes()
        {
            GameData gd = start();
            Hero hero = gd.getHero;
            int boules = gd.getBoules.Count;
            Ennemy snake = PlayLevel.Spawn(gd, gd.dataEnns.getEnnDescBigSnake_Medium, hero.centreX + 3, hero.centreY);
            // Spawning the snake adds exactly five boules.
            Assert.Equal(boules + 5, gd.getBoules.Count);
            // The loop stops early once the snake is gone, with a cap of 200 ticks; after that,
            // none of its HitableAutoPosBoule zones may remain.
            for (int i = 0; i < 200 && gd.getLivingEnnemies.Contains(snake); i++)
                gd.TickGame();
            Assert.DoesNotContain(snake, gd.getLivingEnnemies);
            Assert.DoesNotContain(gd.getBoules, b => b is HitableAutoPosBoule && ((HitableAutoPosBoule)b).m_enn == snake);
        }

        [Fact]
        public void TheTrainRunsItsTrackAndIsHurtOnlyThroughAnOpenWagon()
        {
            GameData gd = start();
            EnnemyDescription desc = new EnnemyDescription("Train", gd.TileSets["trainLoco96_48"], 0.1f, 300, 5,
                new TrainAIDescription(TrainAIDescription.TrainDifficulty.Easy, 2f, 10, 10f, 10f, true, 20f, 15f, 20f, 14f), null);
            // The death sound is set on the description after it is built, before the spawn.
            desc.m_deathSnd = gd.dataSnd.SND_Enn_Truck_Die;
            Ennemy train = PlayLevel.Spawn(gd, desc, 30f, 15f);
            TrainAI ai = (TrainAI)train.ai;
            Assert.Equal(2, ai.getWagons.Count);
            Assert.Contains(gd.getBoules, b => b is BoulePorteTrain2);
            float x = train.centreX;
            // A 50-damage strike on the closed train must leave HP at 300.
            train.hurt(new DamageStrike(gd.getHero.getCercle(), 0, 0, 1, 50, false));
            Assert.Equal(300, train.getHP);
            BouleTrain open = null;
            // Up to 400 ticks run until any wagon reports open; by then the train must also have
            // moved from its spawn x.
            for (int i = 0; i < 400 && open == null; i++)
            {
                gd.TickGame();
                open = ai.getWagons.FirstOrDefault(w => w.m_isOpen);
            }
            Assert.NotNull(open);
            Assert.NotEqual(x, train.centreX);
            // A plasma gun owned by the hero fires at the open wagon's position each tick, at most
            // 60 times, stopping as soon as HP drops.
            Gun gun = new Gun(gd, gd.dataGuns.getGunDescPlasma, gd.getHero);
            for (int i = 0; i < 60 && train.getHP == 300; i++)
            {
                gun.Shoot(0, 0, open.x, open.y);
                gd.TickGame();
            }
            Assert.True(train.getHP < 300);
        }
    }
}
