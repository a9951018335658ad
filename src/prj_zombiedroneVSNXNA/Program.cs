/*
 * Supporting types for the game: effect descriptions, including blood with a random tint and
 * velocity; the set of power-up descriptions; per-tick cleanup of playing sounds; a read-only
 * level record; key bindings loaded from and saved to an XML file; an integer pixel circle;
 * enemy-description shortcuts; and the entry point. The description types hold settings shared by
 * many effects and build a new effect on each create call.
 */
namespace prj_zombiedroneVSNXNA
{
  using Microsoft.Xna.Framework;
  using System;
  using System.Collections.Generic;
  using Microsoft.Xna.Framework.Graphics;
  using System.Windows.Forms;
  using Menu = global::Menu;

  /// <summary>
  /// Settings shared by every effect built from it; each create call builds a new SFX that refers
  /// back to this description.
  /// </summary>
  public class SFXDescription
  {
    public TileSet tileSet;
    public int layer;
    public List<long> tickToNextFrame;
    public int BlueAndGreenRegen;
    public int alpha = 255;
    public bool isEyeCandy;
    private bool m_usesSmoothAlphaTransition;

    public const bool ALWAYS_USE_SMOOTH_ALPHA_TRANSITION = false;
    public const bool NEVER_USE_SMOOTH_ALPHA_TRANSITION = false;

    public SFXDescription(TileSet pTileSet, int pLayer, List<long> pTickToNextFrame,
                   int pBlueAndGreenRegen, bool pIsEyeCandy,
                   bool pUsesSmoothAlphaTransition)
    {
      this.tileSet = pTileSet;
      this.layer = pLayer;
      this.tickToNextFrame = pTickToNextFrame;
      this.BlueAndGreenRegen = pBlueAndGreenRegen;
      this.isEyeCandy = pIsEyeCandy;
      this.m_usesSmoothAlphaTransition = pUsesSmoothAlphaTransition;
    }
    public bool UsesSmoothAlphaTransition
    {
      get { return this.m_usesSmoothAlphaTransition; }
    }
    public virtual SFX createSFX(GameData pGameData, float pX, float pY,
                                  int pBlueAndGreen, float pScaling)
    {
      // Passes 0 where the second overload passes its lifetime, and 128 as the fixed value before
      // the blue-green level.
      return new SFX(pGameData, this.layer, this, pX, pY, 0, 0, 128,
                     pBlueAndGreen, pScaling);
    }

    public SFX createSFX(GameData pGameData, float pX, float pY,
                                  int pBlueAndGreen, float pScaling, int pLifeTime)
    {
      return new SFX(pGameData, this.layer, this, pX, pY, pLifeTime, 0, 128,
                     pBlueAndGreen, pScaling);
    }
  }

  /// <summary>
  /// Adds blood settings: fade timing, tint rules, rotation and velocity modifiers, and the list of
  /// scales that Bonome.Bleed turns into one particle each.
  /// </summary>
  public class BloodySFXDescription : SFXDescription
  {
    public int subFrameCount;
    public long startOfFadeTick;
    public long lengthOfFadeTick;
    public bool blueAndGreenEqualsRed;
    public Vector2? rotationCenter;
    public bool usesRedValRandomization = true;
    public bool rotates;
    public float rotationSpeedDivisorPerTick = 1;
    public float rotSpeedMinValue;
    public float rotSpeedMaxValue;
    public float velocityModifierPerTick = 1;
    public float[] scalings;
    public float InitialVelocityMinMultiplier = 1;
    public float InitialVelocityMaxMultiplier = 1;
    
    public BloodySFXDescription(TileSet pTileSet, int pLayer, List<long> pTickToNextFrame,
                   int pBlueAndGreenRegen, int pSubFrameCount, 
                   long pStartOfFadeTick, long pLengthOfFadeTick,
                   bool pBlueAndGreenEqualsRed, bool pIsEyeCandy,
                   bool pUsesSmoothAlphaTransition)
      : base(pTileSet, pLayer, pTickToNextFrame, pBlueAndGreenRegen, pIsEyeCandy, pUsesSmoothAlphaTransition)
    {
      this.subFrameCount = pSubFrameCount;
      this.startOfFadeTick = pStartOfFadeTick;
      this.lengthOfFadeTick = pLengthOfFadeTick;
      this.blueAndGreenEqualsRed = pBlueAndGreenEqualsRed;
    }

    public override SFX createSFX(GameData pGameData, float pX, float pY,
                                  int pBlueAndGreen, float pScaling)
    {
      // Uses the same fixed 0, 0 and 128 as the base, plus zero velocity; the rotation centre is
      // copied only when one is set.
      BloodySFX ret = new BloodySFX(pGameData, this.layer, this, pX, pY, 0, 0,
                          128, pBlueAndGreen, pScaling, 0, 0);
      if(this.rotationCenter != null)
        ret.rotationCenter = this.rotationCenter.Value; 
        
      return ret;
    }

    public virtual BloodySFX createSFXWithVelocity(GameData pGameData, float pCentreX, float pCentreY,
                                  int pBlueAndGreen, float pScaling, float pVelocityX, float pVelocityY)
    {
      // The red level is Rnd times 70 plus 57, so Rnd 0.5 gives 92.
      int redVal = (int)((modConst.Rnd() * 70) + 185 - 128);
      int blueVal = pBlueAndGreen;
      // Blue-green copies the random red before the randomisation switch below. With both flags
      // set, blue-green therefore stays random while red becomes 128, and pBlueAndGreen is
      // ignored.
      if (this.blueAndGreenEqualsRed)
        blueVal = redVal;

      if (!this.usesRedValRandomization)
        redVal = 128;
      
      BloodySFX sfx = new BloodySFX(pGameData, this.layer, this, pCentreX, pCentreY, 0, 0,
                          redVal, blueVal, pScaling, pVelocityX, pVelocityY);

      if (this.rotationCenter != null)
        sfx.rotationCenter = this.rotationCenter.Value;
                    
      return sfx;
    }
  }
  /// <summary>
  /// Builds the four power-up descriptions once per game data, all sharing one pop-up effect
  /// description. Shield and super shield are built the same way, each with its own ball
  /// description. Tile sets are looked up by name in pGameData.TileSets.
  /// </summary>
  public class DataPows
  {
    private HeartPowerUpDescription m_PowDescHeart;
    private WavePowerUpDescription m_PowDescWave;
    private PowerUpDescription m_PowDescShield;
    private PowerUpDescription m_PowDescSuperShield;
    public DataPows(GameData pGameData)
    {
      SFXDescription powPopUpSfxDesc = FactorySfxDescription.CreerPowPopUpSfxDesc(pGameData);
      this.m_PowDescHeart = new HeartPowerUpDescription(pGameData, pGameData.TileSets["heart_22"], 900, powPopUpSfxDesc);
      this.m_PowDescShield = new ShieldPowerUpDescription(pGameData, pGameData.TileSets["shield"], 900, powPopUpSfxDesc, BouleFactory.CreateBouleShieldDescription(pGameData));
      this.m_PowDescSuperShield = new ShieldPowerUpDescription(pGameData, pGameData.TileSets["shield"], 900, powPopUpSfxDesc, BouleFactory.CreateBouleShieldDescription(pGameData));
      this.m_PowDescWave = new WavePowerUpDescription(pGameData, pGameData.TileSets["Wave"], 900, powPopUpSfxDesc);
    }

    public WavePowerUpDescription getPowDescWave
    {
      get { return this.m_PowDescWave; }
    }

    public PowerUpDescription getPowDescShield
    {
      get { return this.m_PowDescShield; }
    }

    public PowerUpDescription getPowDescSuperShield
    {
      get { return this.m_PowDescSuperShield; }
    }

    public HeartPowerUpDescription getPowDescHeart
    {
      get { return this.m_PowDescHeart; }
    }
  }

  /// <summary>
  /// Works on the sound list held by the game data, not on a list of its own.
  /// </summary>
  public class SndManager
  {
    GameData m_gamedata;
    public SndManager(GameData pGameData)
    {
      this.m_gamedata = pGameData;
    }

    public void Tick()
    {
      int I;
      SND CurrentSnd;
      // Runs backwards so that removing a finished sound does not shift the ones still to visit.
      for (I = this.m_gamedata.Snds.Count - 1; I >= 0; I--)
      {
        CurrentSnd = this.m_gamedata.Snds[I];
        CurrentSnd.Tick();
        if (CurrentSnd.IsDone)
        {
          this.m_gamedata.Snds.Remove(CurrentSnd);
        }
      }
    }

    public void StopAndRemoveAll()
    {
      // Stops each sound before taking it off the list, working from the front until the list is
      // empty.
      while (this.m_gamedata.Snds.Count != 0)
      {
        SND CurrentSnd = this.m_gamedata.Snds[0];
        CurrentSnd.ForceStop();
        this.m_gamedata.Snds.RemoveAt(0);
      }
    }
    /// <summary>
    /// Loops with foreach, so the sound list must not change while sounds are paused or resumed.
    /// </summary>
    public void PauseAll()
    {
      foreach (SND sound in this.m_gamedata.Snds)
      {
        sound.Pause();
      }
    }
    public void UnPauseAll()
    {
      foreach (SND sound in this.m_gamedata.Snds)
      {
        sound.UnPause();
      }
    }
  }

  /// <summary>
  /// Read-only bundle of a level's settings, all fixed in the constructor.
  /// </summary>
  public class Level
  {
    private string m_name;
    private modConst.Difficulty m_difficulty;
    private SpawnManager m_spawnList;
    private string m_mapName;
    private Menu m_startMenu;
    private EndOfLevelMenu m_deathMenu;
    private EndOfLevelMenu m_successMenu;
    private EndOfLevelCondition m_EndOfLevelCondition;
    private TutorialGameInterruptor m_tutGamInt;

    public Level(string pName, modConst.Difficulty pDifficulty,
                           SpawnManager pSpawnList, string pMapName,
                           GameData pGameData, Menu pStartMenu,
                           EndOfLevelMenu pDeathMenu,
                           EndOfLevelMenu pSuccessMenu,
                           EndOfLevelCondition pEndOfLevelCondition,
                           TutorialGameInterruptor pTutorialGameInterruptor)
    {
      this.m_name = pName;
      this.m_difficulty = pDifficulty;
      this.m_spawnList = pSpawnList;
      this.m_mapName = pMapName;
      this.m_startMenu = pStartMenu;
      this.m_deathMenu = pDeathMenu;
      this.m_successMenu = pSuccessMenu;
      this.m_EndOfLevelCondition = pEndOfLevelCondition;
      this.m_tutGamInt = pTutorialGameInterruptor;
    }
    public string Name
    {
      get { return this.m_name;}
    }

    public TutorialGameInterruptor getTutorialGameInterruptor
    {
      get { return this.m_tutGamInt; }
    }
    public modConst.Difficulty Difficulty
    {
      get
      {
        return m_difficulty;
      }
    }
    public SpawnManager spawnList
    {
      get
      {
        return m_spawnList;
      }
    }

    public string mapName
    {
      get
      {
        return m_mapName;
      }
    }

    public Menu startMenu
    {
      get
      {
        return m_startMenu;
      }
    }

    public EndOfLevelMenu deathMenu
    {
      get
      {
        return m_deathMenu;
      }
    }

    public EndOfLevelMenu successMenu
    {
      get
      {
        return this.m_successMenu;
      }
    }
    public EndOfLevelCondition EndOfLevelCondition
    {
      get
      {
        return this.m_EndOfLevelCondition;
      }
    }
  }


  public class ControlScheme
  {
    /// <summary>
    /// Sentinel key value that isMouseKey and UsesMouse compare against; the four shoot bindings
    /// default to it.
    /// </summary>
    public const int MOUSE_KEY = -222;

    private const bool DEFAULT_USE_XBOX = true;

    public bool useXBox;

    /// <summary>
    /// Key codes are System.Windows.Forms.Keys values cast to int.
    /// </summary>
    private const int DEFAULT_MOVE_RIGHT = (int)Keys.D;
    private const int DEFAULT_MOVE_DOWN = (int)Keys.S;
    private const int DEFAULT_MOVE_LEFT = (int)Keys.A;
    private const int DEFAULT_MOVE_UP = (int)Keys.W;

    private const int DEFAULT_SHOOT_RIGHT = MOUSE_KEY;
    private const int DEFAULT_SHOOT_DOWN = MOUSE_KEY;
    private const int DEFAULT_SHOOT_LEFT = MOUSE_KEY;
    private const int DEFAULT_SHOOT_UP = MOUSE_KEY;

    public int keyMoveRight = DEFAULT_MOVE_RIGHT;
    public int keyMoveDown = DEFAULT_MOVE_DOWN;
    public int keyMoveLeft = DEFAULT_MOVE_LEFT ;
    public int keyMoveUp = DEFAULT_MOVE_UP;

    public int keyshootRight = DEFAULT_SHOOT_RIGHT ;
    public int keyshootDown = DEFAULT_SHOOT_DOWN;
    public int keyshootLeft = DEFAULT_SHOOT_LEFT;
    public int keyshootUp = DEFAULT_SHOOT_UP;

    private String m_fileName;
    private GameData m_gameData;

    /// <summary>
    /// Column names in the saved XML; loading and saving must use the same names.
    /// </summary>
    private const string FIELD_USE_XBOX= "USE_XBOX";

    private const string FIELD_MOVE_RIGHT = "MOVE_RIGHT";
    private const string FIELD_MOVE_DOWN = "MOVE_DOWN";
    private const string FIELD_MOVE_LEFT = "MOVE_LEFT";
    private const string FIELD_MOVE_UP = "MOVE_UP";

    private const string FIELD_SHOOT_RIGHT = "SHOOT_RIGHT";
    private const string FIELD_SHOOT_DOWN = "SHOOT_DOWN";
    private const string FIELD_SHOOT_LEFT = "SHOOT_LEFT";
    private const string FIELD_SHOOT_UP = "SHOOT_UP";

    public ControlScheme(String pFileName, GameData pGameData)
    {
      this.m_fileName = pFileName;
      this.m_gameData = pGameData;

      // With no file, the defaults stay. The reader forbids DTDs and has no resolver, and only the
      // first row of the first table is read. A missing column makes IndexOf return -1 and the
      // lookup throw, and a stored value of another type makes the cast throw. Any exception is
      // shown in a message box. Bindings read before the failure keep their new values, and the
      // rest keep their defaults.
      if (System.IO.File.Exists(pFileName))
      {
        try
        {
          System.Data.DataSet ds = new System.Data.DataSet();
          System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
          settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
          settings.XmlResolver = null;
          using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(pFileName, settings))
          {
            ds.ReadXml(reader);
          }
          if (ds.Tables.Count >= 1 && ds.Tables[0].Rows.Count >= 1)
          {
            System.Data.DataTable tb = ds.Tables[0];
            System.Data.DataRow row = ds.Tables[0].Rows[0];

            this.useXBox = (bool)row.ItemArray[tb.Columns.IndexOf(ControlScheme.FIELD_USE_XBOX)];

            this.keyMoveRight = (int)row.ItemArray[tb.Columns.IndexOf(ControlScheme.FIELD_MOVE_RIGHT)];
            this.keyMoveDown = (int)row.ItemArray[tb.Columns.IndexOf(ControlScheme.FIELD_MOVE_DOWN)];
            this.keyMoveLeft = (int)row.ItemArray[tb.Columns.IndexOf(ControlScheme.FIELD_MOVE_LEFT)];
            this.keyMoveUp = (int)row.ItemArray[tb.Columns.IndexOf(ControlScheme.FIELD_MOVE_UP)];

            this.keyshootRight = (int)row.ItemArray[tb.Columns.IndexOf(ControlScheme.FIELD_SHOOT_RIGHT)];
            this.keyshootDown = (int)row.ItemArray[tb.Columns.IndexOf(ControlScheme.FIELD_SHOOT_DOWN)];
            this.keyshootLeft = (int)row.ItemArray[tb.Columns.IndexOf(ControlScheme.FIELD_SHOOT_LEFT)];
            this.keyshootUp = (int)row.ItemArray[tb.Columns.IndexOf(ControlScheme.FIELD_SHOOT_UP)];
          }
        } //try
        catch (Exception x)
        {
          MessageBox.Show(x.ToString());
        }
      }
      this.showOrHideMouse();
    }

    public void showOrHideMouse()
    {
      if (this.isMouseKey(this.keyMoveRight) ||
          this.isMouseKey(this.keyMoveDown) ||
          this.isMouseKey(this.keyMoveLeft) ||
          this.isMouseKey(this.keyMoveUp) ||
          this.isMouseKey(this.keyshootRight) ||
          this.isMouseKey(this.keyshootDown) ||
          this.isMouseKey(this.keyshootLeft) ||
          this.isMouseKey(this.keyshootUp))
      {
        if (this.useXBox) { }
      }
    }
    private bool isMouseKey(int pKey)
    {
      return pKey == MOUSE_KEY;
    }

    /// <summary>
    /// Menu positions 5 to 12 map to move right, down, left and up, then shoot right, down, left
    /// and up; any other position gives 0.
    /// </summary>
    public int getKey(int MenuPos)
    {
      switch (MenuPos)
      {
        case 5: return this.keyMoveRight;
        case 6: return this.keyMoveDown;
        case 7: return this.keyMoveLeft;
        case 8: return this.keyMoveUp;
        case 9: return this.keyshootRight;
        case 10: return this.keyshootDown;
        case 11: return this.keyshootLeft;
        case 12: return this.keyshootUp;
        default: return 0;

      }
    }

    /// <summary>
    /// Positions outside 5 to 12 change nothing.
    /// </summary>
    public void setKey(int MenuPos, int Value)
    {
      switch (MenuPos)
      {
        case 5:
          this.keyMoveRight = Value;
          break;
        case 6:
          this.keyMoveDown = Value;
          break;
        case 7:
          this.keyMoveLeft = Value;
          break;
        case 8:
          this.keyMoveUp = Value;
          break;
        case 9:
          this.keyshootRight = Value;
          break;
        case 10:
          this.keyshootDown = Value;
          break;
        case 11:
          this.keyshootLeft = Value;
          break;
        case 12:
          this.keyshootUp = Value;
          break;
      }
      this.showOrHideMouse();
    }

    /// <summary>
    /// Reverse lookup for getKey: returns the first position from 5 upward that holds the value, or
    /// -1. With the defaults, MOUSE_KEY is found at position 9.
    /// </summary>
    public int getKeyPos(int pValue)
    {
      for (int I = 5; I <= 12; I++)
      {
        if (this.getKey(I) == pValue)
        {
          return I;
        }
      }
      return -1;
    }

    /// <summary>
    /// Xbox control turns mouse use off; otherwise only the shoot-right binding is checked.
    /// </summary>
    public bool UsesMouse
    {
      get
      {
        if (this.useXBox)
          return false;

        return (this.keyshootRight == MOUSE_KEY);
      }
    }

    public void SaveControls()
    {
      System.Data.DataSet ds = new System.Data.DataSet();
      System.Data.DataTable tb = new System.Data.DataTable();
      tb.Columns.Add(ControlScheme.FIELD_USE_XBOX, typeof(bool));

      tb.Columns.Add(ControlScheme.FIELD_MOVE_RIGHT, typeof(int));
      tb.Columns.Add(ControlScheme.FIELD_MOVE_DOWN, typeof(int));
      tb.Columns.Add(ControlScheme.FIELD_MOVE_LEFT, typeof(int));
      tb.Columns.Add(ControlScheme.FIELD_MOVE_UP, typeof(int));

      tb.Columns.Add(ControlScheme.FIELD_SHOOT_RIGHT, typeof(int));
      tb.Columns.Add(ControlScheme.FIELD_SHOOT_DOWN, typeof(int));
      tb.Columns.Add(ControlScheme.FIELD_SHOOT_LEFT, typeof(int));
      tb.Columns.Add(ControlScheme.FIELD_SHOOT_UP, typeof(int));
      ds.Tables.Add(tb);

      tb.Rows.Add(this.useXBox, this.keyMoveRight, this.keyMoveDown,
                      this.keyMoveLeft, this.keyMoveUp, this.keyshootRight,
                      this.keyshootDown, this.keyshootLeft, this.keyshootUp);
    
      // Writing the schema makes reading the file back give typed bool and int columns for the
      // constructor's casts; without it, the values would be read as strings.
      tb.WriteXml(this.m_fileName, System.Data.XmlWriteMode.WriteSchema);
    }
  }
  /// <summary>
  /// Circle in integer pixels, with the squared radius stored next to the radius.
  /// </summary>
  public class Cercle
  {
    public long x;
    public long y;
    public long rayon;
    public long rayonExp2;

    public Cercle(int pX, int pY, int pRayon, int pRayonExp2)
    {
      this.x = pX;
      this.y = pY;
      this.rayon = pRayon;
      this.rayonExp2 = pRayonExp2;
    }

    public override string ToString()
    {
      return "X:" + this.x + ", Y:" + this.y + ", RAYON:" +this.rayon;
    }
  }
  /// <summary>
  /// Shortcuts to EnnemiDescriptionFactory; CreerDescriptionLibelule returns the Medium variant.
  /// </summary>
  public class EnnemyFactory
  {
    public static EnnemyDescription CreerDescriptionOeil(GameData pGameData)
    {
      return EnnemiDescriptionFactory.CreerEnnDescOeil(pGameData);
    }

    public static EnnemyDescription CreerDescriptionLibelule(GameData pGameData)
    {
      return EnnemiDescriptionFactory.CreerEnnDescLibelule_Medium(pGameData);
    }

    public static EnnemyDescription CreerDescriptionTourelle(GameData pGameData)
    {
      return EnnemiDescriptionFactory.CreerEnnDescTourelle(pGameData);
    }
  }
}

namespace prj_zombiedroneVSNXNA
{
  public static class Program
  {
    /// <summary>
    /// The start: runs the game until it quits.
    /// </summary>
    [System.STAThread]
    public static void Main()
    {
      // The using block disposes the game once Run returns.
      using (RenderObject.GameXNA game = new RenderObject.GameXNA())
      {
        game.Run();
      }
    }
  }
}
