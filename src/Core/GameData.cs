/*
 * Holds all content and the live game state in one object and drives each frame. The constructor
 * loads tile sets, data tables, config files and the single map, then builds the managers and HUD
 * pieces. Start launches a background replay under the main menu. Each Update installs a pending
 * menu, sends input to the open menu or watches for the pause key, runs TickGame when allowed,
 * and, once ExitGame is set, StartNextGame uses the request flags to choose a real game, a replay
 * or quitting. NewGame clears every per-game list before it rebuilds the hero and bars for the new
 * level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// The hub every class reads: content, input, the running game and the menu flow.
/// </summary>
public class GameData
{
    /// <summary>
    /// The window back buffer and the HUD bar positions are both computed from these two sizes.
    /// </summary>
    public const int SCREEN_WIDTH = 1280;
    public const int SCREEN_HEIGHT = 720;

    // Content
    public Dictionary<string, TileSet> TileSets;
    public DataMenus dataMenus;
    public dataSnd dataSnd;
    public DataMusic dataMusic;
    public DataSfxs dataSfxs;
    public DataBoules dataBoules;
    public DataGuns dataGuns;
    public DataPows dataPows;
    public DataEnns dataEnns;
    public dataReps dataReps;
    public SoundConfigDataSet m_soundConfigDataSet;
    private MapList m_maps;

    // Input
    private ControlScheme m_controlScheme;
    /// <summary>
    /// Update polls this reader only while no menu is open, to catch Escape for the pause menu.
    /// </summary>
    private DIAllKeyBoards m_allGamePadsReader = new DIAllKeyBoards();
    private DIKeyBoard m_realKBReader = new DIKeyBoard();
    private DIMouse m_mouse = new DIMouse();
    private KBWriter m_kbWriter;

    // Running game
    public long Tick;
    private Hero m_hero;
    private EnnemyList m_livingEnnemies = new EnnemyList();
    public List<Bullet> Bullets = new List<Bullet>();
    private List<SFX> m_sfxs = new List<SFX>();
    private List<Boule> m_boules = new List<Boule>();
    private List<PowerUp> m_powerUps = new List<PowerUp>();
    public List<SND> Snds = new List<SND>();
    private Map m_currentMap;
    private Camera m_camera;
    private Level m_currentLevel;
    public bool isReplay;
    /// <summary>
    /// True for a replay started without a named file. Such a game restarts itself at its end
    /// instead of showing a menu, and the m_levelEnded check in Update skips it.
    /// </summary>
    private bool m_isBackgroundGame;
    /// <summary>
    /// Set when the hero dies or the end condition holds. From then on TickGame returns at once
    /// until NewGame clears the flag.
    /// </summary>
    private bool m_levelEnded;

    private BulletManager m_bulletManager;
    private BouleManager m_bouleManager;
    private PowManager m_powManager;
    private SFXManager m_sfxManager;
    private SndManager m_sndManager;
    private DeferredDrawManager m_deferredNormal = new DeferredDrawManager();
    private DeferredDrawManager m_deferredLightning = new DeferredDrawManager();
    private IHealthBar m_healthBar;
    public IHealthBar m_BossHealthBar;
    public IHealthBar m_SunRageBar;
    private ZombieSurface m_healthBarSurface;
    private MouseCursor m_mouseCursor;

    // Menu flow
    private Menu m_currentMenu;
    /// <summary>
    /// A menu waiting to be shown. Update installs it only when no menu is current, and the start
    /// of a background replay uses it instead of building a new main menu.
    /// </summary>
    public Menu m_nextMenu;
    public bool ExitGame;
    /// <summary>
    /// StartNextGame checks this before newReplayGameRequested, so a real game wins when both are
    /// set; each flag is cleared when its branch is taken.
    /// </summary>
    public bool newRealGameRequested;
    public bool newReplayGameRequested;
    /// <summary>
    /// Only the real-game branch uses this; a replay builds its level from the replay header.
    /// </summary>
    public Level requestedLevel;
    /// <summary>
    /// Null means a random saved replay played as a background game. StartNextGame clears the field
    /// after reading it.
    /// </summary>
    public string requestedReplayFileName;
    /// <summary>
    /// Set when a game ends with no new one asked for: the program quits.
    /// </summary>
    public bool QuitRequested;

    public GameData()
    {
        // Tile sets are loaded first because MouseCursor and the Map constructor look up the
        // "cursor" and "mapTiles" entries, and the dictionary indexer throws KeyNotFoundException
        // for a missing key.
        string content = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Content");
        TileSets = TileSet.LoadAll(Path.Combine(content, "TileSets"));
        dataMenus = new DataMenus(this);
        dataSnd = new dataSnd(this);
        dataMusic = new DataMusic(this);
        dataSfxs = new DataSfxs(this);
        dataBoules = new DataBoules(this);
        dataGuns = new DataGuns(this);
        dataPows = new DataPows(this);
        dataEnns = new DataEnns(this);
        dataReps = new dataReps(this);
        m_soundConfigDataSet = new SoundConfigDataSet(this, Path.Combine(System.Windows.Forms.Application.StartupPath, "SoundConfig.xml"));
        m_controlScheme = new ControlScheme(Path.Combine(System.Windows.Forms.Application.StartupPath, "Controls.xml"), this);
        m_maps = new MapList(this);
        // This is the only map, a 40 by 30 tile grid. LevelFactory gives every level the map name
        // "Classic".
        m_maps.Add(new Map(this, "Classic", 40, 30));

        m_bulletManager = new BulletManager(this);
        m_bouleManager = new BouleManager(this);
        m_powManager = new PowManager(this);
        m_sfxManager = new SFXManager(this);
        m_sndManager = new SndManager(this);
        m_camera = new Camera(this);
        m_healthBarSurface = new ZombieColoredSurface(Color.Red);
        m_healthBar = new BarStyleHealthBar(this, 20, SCREEN_HEIGHT - 220, 22, 200);
        m_mouseCursor = new MouseCursor(this);
    }

    public ControlScheme getControlScheme { get { return m_controlScheme; } }
    public DIAllKeyBoards getAllGamePadsReader { get { return m_allGamePadsReader; } }
    public DIKeyBoard getRealKBReader { get { return m_realKBReader; } }
    public DIMouse getMouse { get { return m_mouse; } }
    public KBWriter getKBWriter { get { return m_kbWriter; } }
    public Hero getHero { get { return m_hero; } }
    public EnnemyList getLivingEnnemies { get { return m_livingEnnemies; } }
    public List<SFX> getSFXs { get { return m_sfxs; } }
    public List<Boule> getBoules { get { return m_boules; } }
    public List<PowerUp> getPowerUps { get { return m_powerUps; } }
    public Map getCurrentMap { get { return m_currentMap; } }
    public Camera getCamera { get { return m_camera; } }
    public Level CurrentLevel { get { return m_currentLevel; } }
    public int ScreenWidth { get { return SCREEN_WIDTH; } }
    public int ScreenHeight { get { return SCREEN_HEIGHT; } }
    public BulletManager getBulletManager { get { return m_bulletManager; } }
    public BouleManager getBouleManager { get { return m_bouleManager; } }
    public PowManager getPowManager { get { return m_powManager; } }
    public SFXManager getSFXManager { get { return m_sfxManager; } }
    public DeferredDrawManager getDeferredNormalDrawManager { get { return m_deferredNormal; } }
    public DeferredDrawManager getDeferredLightningDrawManager { get { return m_deferredLightning; } }
    public IHealthBar getHealthBar { get { return m_healthBar; } }
    public ZombieSurface getHealthBarSurface { get { return m_healthBarSurface; } }
    public MouseCursor getMouseCursor { get { return m_mouseCursor; } }

    /// <summary>
    /// The old menu is deactivated and the new one activated.
    /// </summary>
    public Menu CurrentMenu
    {
        get { return m_currentMenu; }
        // Setting the same menu again deactivates it and then reactivates it. Null leaves no menu
        // open, which lets the game tick and lets Escape open the pause menu.
        set
        {
            if (m_currentMenu != null)
                m_currentMenu.DeActivate();
            m_currentMenu = value;
            if (m_currentMenu != null)
                m_currentMenu.Activate();
        }
    }

    public void removeEnnemy(Ennemy pEnnemy)
    {
        m_livingEnnemies.Remove(pEnnemy);
    }

    /// <summary>
    /// Starts pLevel on its map with a new hero driven by pReader; the seed restarts modConst.Rnd
    /// so a replay of the same input repeats the run.
    /// </summary>
    public void NewGame(Level pLevel, KeyBoardReader pReader, int pSeed)
    {
        m_sndManager.StopAndRemoveAll();
        m_currentLevel = pLevel;
        Tick = 0;
        m_levelEnded = false;
        m_livingEnnemies.Clear();
        Bullets.Clear();
        m_sfxs.Clear();
        m_boules.Clear();
        m_powerUps.Clear();
        m_currentMap = m_maps[pLevel.mapName];
        // The hero starts at the map centre, which is (20, 15) in tile units on the 40 by 30 map.
        // A HeroPositionSpawnRequest can move the hero later.
        m_hero = new Hero(this, pReader, m_currentMap.Width / 2f, m_currentMap.Height / 2f);
        m_SunRageBar = new RedBlueStyleHealthBar(this, m_hero, true, 1f, false, dataMenus.getWhiteSurface.tex, null, SCREEN_WIDTH - 60, SCREEN_HEIGHT - 220, 22, 200);
        // Cleared so that no boss bar from the previous game carries over.
        m_BossHealthBar = null;
        // The camera is placed on the new hero before any frame draws.
        m_camera.Think();
        modConst.Randomize(pSeed);
    }

    /// <summary>
    /// One frame: the mouse is read, the menu handles its input, then the game ticks unless the
    /// menu freezes it; a game asked to end is replaced by the next one.
    /// </summary>
    public void Update()
    {
        m_mouse.Poll();
        // A pending menu waits while another menu is open and takes over only once the current one
        // is cleared.
        if (m_currentMenu == null && m_nextMenu != null)
        {
            CurrentMenu = m_nextMenu;
            m_nextMenu = null;
        }

        if (m_currentMenu != null)
        {
            m_currentMenu.HandleInput();
        }
        else
        {
            m_allGamePadsReader.Poll();
            // Escape opens the pause menu only while no menu is up; while a menu is up, that menu
            // handles all input.
            if (m_allGamePadsReader.FreshKeypress((int)Microsoft.Xna.Framework.Input.Keys.Escape))
                CurrentMenu = new PausedGameMenu(this);
        }

        // A success or death menu set by TickGame holds the game here. Once that menu is closed, a
        // replay is requested; with no file name, StartNextGame plays a saved replay in the
        // background unless a real game was also asked for.
        if (m_levelEnded && m_currentMenu == null && !m_isBackgroundGame)
        {
            ExitGame = true;
            newReplayGameRequested = true;
        }

        // The game still ticks under a menu, but only when that menu does not freeze it.
        if (!ExitGame && (m_currentMenu == null || !m_currentMenu.FreezesGame()))
        {
            TutorialGameInterruptor tut = m_currentLevel.getTutorialGameInterruptor;
            // While no menu is open, the tutorial interruptor ticks first; when its Tick returns
            // true, the game tick is skipped for this frame.
            if (tut == null || m_currentMenu != null || !tut.Tick())
                TickGame();
        }

        // This runs after the tick, so a game that ended this frame is replaced within the same
        // Update.
        if (ExitGame)
            StartNextGame();
    }

    /// <summary>
    /// One game tick: spawns, hero, each enemy (AI, move, contact), bullets, boules, power-ups,
    /// effects, sound and camera; then the end of the level (death or its end condition).
    /// </summary>
    public void TickGame()
    {
        if (m_levelEnded)
            return;
        Tick++;
        m_currentLevel.spawnList.Tick();
        m_hero.Tick();

        // The loop walks a copy because AI, Tick or contact can change the living list. The
        // Contains check skips an enemy that was removed earlier in this pass.
        foreach (Ennemy e in new List<Ennemy>(m_livingEnnemies))
        {
            if (!m_livingEnnemies.Contains(e))
                continue;
            e.ai.Think();
            if (e.m_Is_Moving)
            {
                SinglePosition pos = e.getMovePosition();
                // The position is clamped to the enemy's borders: with LeftBorder 6 and a wanted x
                // of 3, centreX becomes 6.
                e.centreX = Math.Max(e.LeftBorder, Math.Min(e.RightBorder, pos.x));
                e.centreY = Math.Max(e.TopBorder, Math.Min(e.BottomBorder, pos.y));
            }
            e.Tick();
            // Contact damage needs a visible enemy that is still listed after its own Tick, a
            // living hero and overlapping circles. The same strike goes to the AI first and then
            // to the hero.
            if (!e.invisible && m_livingEnnemies.Contains(e) && m_hero.isAlive
                && modGame.CollidesWith(e.getCercle(), m_hero.getCercle()))
            {
                DamageStrike strike = e.getDamageStrike();
                e.ai.DeliversAttack(strike);
                m_hero.hurt(strike);
            }
        }

        m_bulletManager.Tick();
        m_bouleManager.Tick();
        m_powManager.Tick();
        m_sfxManager.Tick();
        m_sndManager.Tick();
        m_camera.Think();

        // This check comes after all updates, so a hero killed this tick, or the last enemy dying
        // this tick, ends the level now. A dead hero gets the death menu because isAlive is false.
        if (!m_hero.isAlive || m_currentLevel.EndOfLevelCondition.isOver())
        {
            m_levelEnded = true;
            if (m_isBackgroundGame)
            {
                ExitGame = true;
                newReplayGameRequested = true;
            }
            else
            {
                CurrentMenu = m_hero.isAlive ? m_currentLevel.successMenu : m_currentLevel.deathMenu;
            }
        }
    }

    private void StartNextGame()
    {
        ExitGame = false;
        m_isBackgroundGame = false;
        if (newRealGameRequested)
        {
            newRealGameRequested = false;
            // The seed comes from the clock, masked to a non-negative 31-bit int. The same seed
            // goes both to the KBWriter and to NewGame.
            int seed = (int)(DateTime.Now.Ticks & 0x7FFFFFFF);
            m_kbWriter = new KBWriter(this, new GameInputReader(this), requestedLevel, seed);
            isReplay = false;
            NewGame(requestedLevel, m_kbWriter, seed);
            // The start menu is set after NewGame so that it opens over the new level.
            if (requestedLevel.startMenu != null)
                CurrentMenu = requestedLevel.startMenu;
        }
        else if (newReplayGameRequested)
        {
            newReplayGameRequested = false;
            string file = requestedReplayFileName;
            requestedReplayFileName = null;
            if (file == null)
            {
                List<string> saved = dataReps.getSavedReplayFileNames();
                m_isBackgroundGame = true;
                if (saved.Count > 0)
                    file = saved[(int)(DateTime.Now.Ticks % saved.Count)];
            }
            // When no replay is saved at all, the reader is built without a file name.
            KBReplayReader reader = file == null ? new KBReplayReader() : new KBReplayReader(file);
            ReplayDataSet header = reader.getHeader;
            isReplay = true;
            // The level name, difficulty and seed all come from the replay header, so the replay
            // runs that level with the stored seed.
            NewGame(LevelFactory.createLevel(header.getLevelName, header.getDifficulty, this), reader, header.getSeed);
            // Only a background replay with no menu already open gets the main menu; a named
            // replay plays without one.
            if (m_isBackgroundGame && m_currentMenu == null)
            {
                CurrentMenu = m_nextMenu ?? new MainMenu(this, false);
                m_nextMenu = null;
            }
        }
        else
        {
            // With neither flag set, sound stops and GameXNA exits once it sees QuitRequested.
            m_sndManager.StopAndRemoveAll();
            QuitRequested = true;
        }
    }

    /// <summary>
    /// The program's start: the main menu over a background replay.
    /// </summary>
    public void Start()
    {
        // Both flags are set so that StartNextGame takes the replay branch with no file name,
        // which gives a background game under the main menu.
        ExitGame = true;
        newReplayGameRequested = true;
        StartNextGame();
    }
}
