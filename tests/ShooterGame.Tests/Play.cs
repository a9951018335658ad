using System;
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

// The game keeps its input, sound volumes and random source in statics: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ShooterGame.Tests
{
    /// <summary>
    /// Builds the GameData as the program does, without a window, and feeds it keys and clicks
    /// frame by frame.
    /// </summary>
    public static class Play
    {
        private static bool s_loaded;

        /// <summary>
        /// A fresh GameData at the program's start, with no saved controls, volumes or replays.
        /// </summary>
        public static GameData Start()
        {
            if (!s_loaded)
            {
                RenderObject.GameXNA.LoadStatics(new GraphicsDevice(GameData.SCREEN_WIDTH, GameData.SCREEN_HEIGHT));
                s_loaded = true;
            }
            foreach (string f in Directory.GetFiles(System.Windows.Forms.Application.StartupPath))
            {
                string name = Path.GetFileName(f);
                if (name == "Controls.xml" || name == "SoundConfig.xml" || name.StartsWith("Classic") || name.StartsWith("Tutorial"))
                    File.Delete(f);
            }
            GameData gd = new GameData();
            gd.Start();
            return gd;
        }

        /// <summary>
        /// Lets the menus' opening delay pass (0.3 s, twice that for a menu gone back to).
        /// </summary>
        public static void Wait()
        {
            Thread.Sleep(700);
        }

        /// <summary>
        /// Frames as the program runs them: update, then draw.
        /// </summary>
        public static void Frames(GameData pGameData, int pCount)
        {
            BackSurfaceDrawer drawer = new BackSurfaceDrawer(pGameData, new ZombieSurface(),
                new Microsoft.Xna.Framework.Rectangle(0, 0, GameData.SCREEN_WIDTH, GameData.SCREEN_HEIGHT));
            for (int i = 0; i < pCount; i++)
            {
                pGameData.Update();
                drawer.DrawToBackSurface();
            }
        }

        /// <summary>
        /// One frame with the key down, one with it up.
        /// </summary>
        public static void Press(GameData pGameData, Keys pKey)
        {
            Keyboard.SetKey((int)pKey, true);
            pGameData.Update();
            Keyboard.SetKey((int)pKey, false);
            pGameData.Update();
        }

        public static void Click(GameData pGameData, int pX, int pY)
        {
            Mouse.Buttons(pX, pY, true, null, null);
            pGameData.Update();
            Mouse.Buttons(pX, pY, false, null, null);
            pGameData.Update();
        }
    }
}

namespace ShooterGame.Tests
{
    public static class PlayLevel
    {
        /// <summary>
        /// Starts pLevel as level select does, past its loading screen, with the default controls.
        /// </summary>
        public static GameData Start(string pLevel)
        {
            GameData gd = Play.Start();
            gd.requestedLevel = LevelFactory.createLevel(pLevel, modConst.Difficulty.Easy, gd);
            gd.newRealGameRequested = true;
            gd.ExitGame = true;
            gd.CurrentMenu = null;
            gd.Update();
            gd.CurrentMenu = null;
            return gd;
        }

        public static Ennemy Spawn(GameData pGameData, EnnemyDescription pDesc, float pX, float pY)
        {
            Ennemy e = pDesc.createEnnemy(pGameData, pX, pY, new clsOrientation(Orientation.Right));
            pGameData.getLivingEnnemies.Add(e);
            return e;
        }

        public static void Ticks(GameData pGameData, int pCount)
        {
            for (int i = 0; i < pCount; i++)
                pGameData.TickGame();
        }
    }
}
