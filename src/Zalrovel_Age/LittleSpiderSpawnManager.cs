/*
 * Builds a fixed spawn script of little spider enemies and hands it to the SpawnManager base. The
 * static getSpawnList runs once from the constructor. It queues a plasma gun at tick 0, then one
 * spider request every 10 ticks. Small helpers wrap gun, power-up and enemy descriptions in spawn
 * requests with a given tick.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Zalrovel_Age
{
    public class LittleSpiderSpawnManager : SpawnManager
    {
        private static List<SpawnRequest> getSpawnList(GameData gd)
        {
            List<SpawnRequest> result = new List<SpawnRequest>();

            // Randomize is called with a constant before any request is built.
            modConst.Randomize(1);
            result.Add(plasma(gd, 0));
            EnnemiDescriptionFactory.CreerEnnDescAtomic(gd);
            int deltaTick = 10;// monster custom spawn tick
            // The loop runs i = 0 to 400 inclusive, giving 401 spiders at ticks 0, 10, 20, … 4000.
            for (int i = 0; i <= 400; i++)
            {
                result.Add(littleSpider(gd, i * deltaTick));
            }

            return result;
        }

        private static SpawnRequest rndPOW(GameData pGameData, long pTick)
        {
            // Floor of Rnd()·2 selects case 0 or 1. Any other value falls through to the null
            // return.
            int rnd = (int)Math.Floor(modConst.Rnd() * 2f);
            switch (rnd)
            {
                case 0:
                    return coeur(pGameData, pTick);
                case 1: return superShield(pGameData, pTick);
                    
            }
            return null;
        }

        private static SpawnRequest bazooka(GameData pgameData, long pTick)
        {
            // Gun requests take a gun description from the shared game data instead of a factory
            // call.
            return new HeroGunSpawnRequest(pTick, pgameData.dataGuns.getGunDescBazooka);
        }

        private static SpawnRequest laser(GameData pgameData, long pTick)
        {
            return new HeroGunSpawnRequest(pTick, pgameData.dataGuns.getGunDescLaser);
        }

        private static SpawnRequest plasma(GameData pgameData, long pTick)
        {
            return new HeroGunSpawnRequest(pTick, pgameData.dataGuns.getGunDescPlasma);
        }

        private static SpawnRequest coeur(GameData pGameData, long pTick)
        {
            return new RandomPositionPowerUpSpawnRequest(pTick, pGameData.dataPows.getPowDescHeart);
        }

        private static SpawnRequest superShield(GameData pGameData, long pTick)
        {
            return new RandomPositionPowerUpSpawnRequest(pTick, pGameData.dataPows.getPowDescSuperShield);
        }

        private static SpawnRequest shield(GameData pGameData, long pTick)
        {
            return new RandomPositionPowerUpSpawnRequest(pTick, pGameData.dataPows.getPowDescShield);
        }

        private static SpawnRequest canon(GameData pGameData, long pTick)
        {
            return new RandomPositionEnnemySpawnRequest(pTick, pGameData.dataEnns.getEnnDescTourelle);
        }

        private static SpawnRequest oeil(GameData pGameData, long pTick)
        {
            return new RandomPositionEnnemySpawnRequest(pTick, pGameData.dataEnns.getEnnDescOeil);
        }

        private static SpawnRequest littleSpider(GameData pGameData, long pTick)
        {
            // CreerEnnDescLittleSpider is called once for each request, so each spider gets its
            // own description call.
            return new RandomPositionEnnemySpawnRequest(pTick, EnnemiDescriptionFactory.CreerEnnDescLittleSpider(pGameData));
        }

        /// <summary>
        /// The spawn list is built before the base constructor receives it, so getSpawnList must
        /// stay static.
        /// </summary>
        public LittleSpiderSpawnManager(GameData pGameData)
            : base(pGameData, getSpawnList(pGameData))
        {
        }

    }
}
