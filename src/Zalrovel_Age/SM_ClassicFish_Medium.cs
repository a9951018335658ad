/*
 * Builds the spawn script for a fish level and passes it to the SpawnManager base. Tick 0 gets
 * music, a plasma gun, a fixed hero position and a sun enemy. After that, 201 timed slots follow,
 * one every FACTEUR ticks. Ordered modulo tests pick what each slot spawns, and ordinary fish fill
 * every slot no test claims.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Zalrovel_Age
{
    public class SM_ClassicFish_Medium : SpawnManager
    {
        private const int FACTEUR = 52;

        public SM_ClassicFish_Medium(GameData pGameData)
            : base(pGameData, getSpawnList(pGameData))
        {
        }

        private static List<SpawnRequest> getSpawnList(GameData gd)
        {
            List<SpawnRequest> result = new List<SpawnRequest>();

            modConst.Randomize(1);

            result.Add(modSpawn.musique(gd.dataMusic.MSC_Summerfd,0L,60));
            result.Add(modSpawn.plasma(gd, 0));
            result.Add(new HeroPositionSpawnRequest(0, 13F, 12F));
            result.Add(new RandomPositionEnnemySpawnRequest(0, EnnemiDescriptionFactory.CreerEnnDescSoleil(gd)));
            for (int i = 0; i <= 100; i++)
            {
                // The first test that matches wins. Example: i = 0 gives a power-up wave at tick
                // 0, and i = 61 passes the %20 test to reach triC_Hard at tick 3172.
                if (i % 20 == 0)
                    result.Add(modSpawn.rndPOWCoeurShieldWave(gd, i * FACTEUR));
                else if (i % 61 == 0)
                    result.Add(modSpawn.triC_Hard(gd, i * FACTEUR));
                else if (i % 21 == 0)
                    result.Add(modSpawn.oeil(gd, i * FACTEUR));
                else if (((i + 17)%26)  == 0)
                    result.Add(modSpawn.canon(gd, i * FACTEUR));
                else
                    result.Add(modSpawn.poisson(gd, i * FACTEUR));
            }
            // The second half uses denser moduli. Example: i = 102 fails %15, matches %51 and
            // spawns triC_Hard at tick 5304.
            for (int i = 101; i <= 200; i++)
            {
                if (i % 15 == 0)
                    result.Add(modSpawn.rndPOWCoeurShieldWave(gd, i * FACTEUR));
                else if (i % 51 == 0)
                    result.Add(modSpawn.triC_Hard(gd, i * FACTEUR));
                else if (i % 16 == 0)
                    result.Add(modSpawn.oeil(gd, i * FACTEUR));
                else if (i % 11 == 0)
                    result.Add(modSpawn.canon(gd, i * FACTEUR));
                else
                    result.Add(modSpawn.poisson(gd, i * FACTEUR));
            }

            return result;
        }

    }
}
