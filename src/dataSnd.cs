/*
 * Builds the game's table of sound descriptors, with one public SNDDesc field per sound, each
 * created in the constructor with a file name and further settings. A dictionary holds a subset of
 * these descriptors, keyed by each descriptor's m_fileNameID. After filling the dictionary, the
 * constructor calls LoadInMemory on every entry in it, so only that subset is loaded here. The
 * hero, sun, shield, heart, wave, menu, bee and train descriptors are created but not loaded by
 * this loop. Two small helpers convert between bool and int.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;

public class dataSnd
{
    /// <summary>
    /// Game data passed in at construction; each descriptor is given the same instance.
    /// </summary>
    private GameData m_gamedata;

    /// <summary>
    /// Descriptor whose file name carries a .notWav extension. It is never added to m_snds, so the
    /// load loop skips it.
    /// </summary>
    public SNDDesc SND_Unspecified;
    public SNDDesc SND_Hero_Hurt;
    public SNDDesc SND_Hero_GunPromotion;

    public SNDDesc SND_Bullet_Plasma_Shoot;
    public SNDDesc SND_Bullet_Plasma_Hit;
    public SNDDesc SND_Bullet_Laser_Shoot;
    public SNDDesc SND_Bullet_Laser_Hit;
    public SNDDesc SND_Bullet_Rocket_Shoot;
    public SNDDesc SND_Bullet_Rocket_Hit;

    public SNDDesc SND_Bullet_Ennemy_Small_Shoot;
    public SNDDesc SND_Bullet_Ennemy_Small_Hit;
    public SNDDesc SND_Bullet_Ennemy_Big_Shoot;
    public SNDDesc SND_Bullet_Ennemy_Big_Hit;

    public SNDDesc SND_Enn_Bee_Buzz;
    public SNDDesc SND_Enn_Train_Rolling;

    public SNDDesc SND_Enn_DragonFly_Pop;
    public SNDDesc SND_Enn_DragonFly_Die;
    public SNDDesc SND_Enn_DragonFly_Hurt_Hero;

    public SNDDesc SND_Enn_Turret_Pop;
    public SNDDesc SND_Enn_Turret_Die;

    public SNDDesc SND_Enn_Atom_Pop;
    public SNDDesc SND_Enn_Atom_Die;
    public SNDDesc SND_Enn_Atom_Hurt_Hero;
    public SNDDesc SND_Enn_Atom_Collide;

    public SNDDesc SND_Enn_Triceratops_Pop;
    public SNDDesc SND_Enn_Triceratops_Die;
    public SNDDesc SND_Enn_Triceratops_Hurt_Hero;

    public SNDDesc SND_Enn_LittleSpider_Pop;
    public SNDDesc SND_Enn_LittleSpider_Die;

    public SNDDesc SND_Enn_BigSpider_Pop;
    public SNDDesc SND_Enn_BigSpider_Die;
    public SNDDesc SND_Enn_BigSpider_Hurt_Hero;

    public SNDDesc SND_Enn_Fish_Pop;
    public SNDDesc SND_Enn_Fish_Die;

    public SNDDesc SND_Enn_Truck_Pop;
    public SNDDesc SND_Enn_Truck_Die;
    public SNDDesc SND_Enn_Truck_Hurt_Hero;

    public SNDDesc SND_Enn_Plant_Pop;
    public SNDDesc SND_Enn_Plant_Die;

    public SNDDesc SND_Enn_Eye_Pop;
    public SNDDesc SND_Enn_Eye_Die;

    public SNDDesc SND_Sun;
    public SNDDesc SND_Sun_Pray;
    public SNDDesc SND_Sun_Toast;
    public SNDDesc SND_Sun_Burn;


    public SNDDesc SND_Shield_Duration;
    public SNDDesc SND_Shield_Pop;

    public SNDDesc SND_Heart_Duration;
    public SNDDesc SND_Heart_Pop;

    public SNDDesc SND_MenuClick;

    public SNDDesc SND_Pow_Wave_Shoot;
    public SNDDesc SND_Pow_Wave_Duration;
    public SNDDesc SND_Pow_Wave_Pop;

    /// <summary>
    /// Holds the descriptors to load, keyed by m_fileNameID. Dictionary.Add throws on a repeated
    /// key, so two descriptors sharing an ID would abort the constructor.
    /// </summary>
    private Dictionary<string,SNDDesc> m_snds = new Dictionary<string,SNDDesc>();
    

    /// <summary>
    /// Order matters: every descriptor must exist before the dictionary region reads its
    /// m_fileNameID, and the dictionary must be full before the load loop runs.
    /// </summary>
    public dataSnd(GameData pGameData)
    {
        m_gamedata = pGameData;

        #region define snds
        SND_Unspecified = new SNDDesc(pGameData, "ThereIsNoSoundSpecifiedForThisDoNotMakeAFileWithThisName.notWav", 1.0f);
        // The ten-argument form adds two flags, an int, three more flags and a trailing float
        // after the file name and first float. The short form takes only the file name and one
        // float.
        SND_Hero_Hurt = new SNDDesc(pGameData, "SND_Hero_Hurt.wav", 1.0f, false, false, 0, true, false, false, 0f);
        SND_Hero_GunPromotion = new SNDDesc(pGameData, "SND_Hero_GunPromotion.wav", 1.0f);

        SND_Sun = new SNDDesc(pGameData, "SND_Sun.wav", 1.0f);
        // Field and file names differ here: the pray sound is built on SND_Enn_Sun_Pissed2.wav and
        // the toast sound on SND_Enn_Sun_Rise.wav.
        SND_Sun_Pray = new SNDDesc(pGameData, "SND_Enn_Sun_Pissed2.wav", 1.0f);
        SND_Sun_Toast = new SNDDesc(pGameData, "SND_Enn_Sun_Rise.wav", 1.0f);
        // Sun burn, bee buzz and train rolling share the same long-form settings, with a first
        // float of 0.010 and an int of 1.
        SND_Sun_Burn = new SNDDesc(pGameData, "SND_Enn_Sun_Burn.wav", 0.010f, true, false, 1, true, true, false, 0f);

        // Shield duration and wave duration share long-form settings with the int at 0. They
        // differ from the hero hurt sound only in the second flag after the int.
        SND_Shield_Duration = new SNDDesc(pGameData, "SND_Pow_Shield_Duration.wav", 1.0f, false, false, 0, true, true, false, 0f);
        SND_Shield_Pop = new SNDDesc(pGameData, "SND_Pow_Shield_Pop.wav", 1.0f);

        // The heart duration uses the short form, unlike the shield and wave durations.
        SND_Heart_Duration = new SNDDesc(pGameData, "SND_Pow_Heart_Duration.wav", 1.0f);
        SND_Heart_Pop = new SNDDesc(pGameData, "SND_Pow_Heart_Pop.wav", 1.0f);

        SND_Pow_Wave_Duration = new SNDDesc(pGameData, "SND_Pow_Wave_Duration.wav", 1.0f, false, false, 0, true, true, false, 0f);
        SND_Pow_Wave_Pop = new SNDDesc(pGameData, "SND_Pow_Wave_Pop.wav", 1.0f);
        SND_Pow_Wave_Shoot = new SNDDesc(pGameData, "SND_Pow_Wave_Shoot.wav", 1.0f);

        SND_MenuClick = new SNDDesc(pGameData, "SND_MenuClick.wav", 1.0f);


        // Plasma and laser shots use the long form with the int set to 1 and 2 respectively; the
        // other bullet sounds use the short form.
        SND_Bullet_Plasma_Shoot = new SNDDesc(pGameData, "SND_Gun_Plasma.wav", 0.30f, true, false, 1, true, true, false, 0f);
        SND_Bullet_Plasma_Hit = new SNDDesc(pGameData, "SND_Bullet_Plasma_Hit.wav", 0.40f);
        SND_Bullet_Laser_Shoot = new SNDDesc(pGameData, "SND_Gun_Laser.wav", 0.30f, true, false,2, true, true, false, 0f);
        SND_Bullet_Laser_Hit = new SNDDesc(pGameData, "SND_Bullet_Laser_Hit.wav", 0.30f);
        SND_Bullet_Rocket_Shoot = new SNDDesc(pGameData, "SND_Bullet_Rocket_Shoot.wav", 0.25f);
        SND_Bullet_Rocket_Hit = new SNDDesc(pGameData, "SND_Bullet_Rocket_Hit.wav", 0.25f);
        SND_Bullet_Ennemy_Small_Shoot = new SNDDesc(pGameData, "SND_Bullet_Ennemy_Small_Shoot.wav", 0.25f);
        SND_Bullet_Ennemy_Small_Hit = new SNDDesc(pGameData, "SND_Bullet_Ennemy_Small_Hit.wav", 0.25f);
        SND_Bullet_Ennemy_Big_Shoot = new SNDDesc(pGameData, "SND_Bullet_Ennemy_Big_Shoot.wav", 0.25f);
        SND_Bullet_Ennemy_Big_Hit = new SNDDesc(pGameData, "SND_Bullet_Ennemy_Big_Hit.wav", 0.25f);


        SND_Enn_Bee_Buzz = new SNDDesc(pGameData, "SND_Enn_Bee_Buzz.wav", 0.010f, true, false, 1, true, true, false, 0f);
        SND_Enn_Train_Rolling = new SNDDesc(pGameData, "SND_Enn_Train_Rolling.wav", 0.010f, true, false, 1, true, true, false, 0f);
        

        SND_Enn_DragonFly_Pop = new SNDDesc(pGameData, "SND_Enn_DragonFly_Pop.wav", 0.35f);
        SND_Enn_DragonFly_Die = new SNDDesc(pGameData, "SND_Enn_DragonFly_Die.wav", 0.75f);
        SND_Enn_DragonFly_Hurt_Hero = new SNDDesc(pGameData, "SND_Enn_DragonFly_Hurt_Hero.wav", 0.60f);

        SND_Enn_Turret_Pop = new SNDDesc(pGameData, "SND_Enn_Turret_Pop.wav", 0.50f);
        SND_Enn_Turret_Die = new SNDDesc(pGameData, "SND_Enn_Turret_Die.wav", 1.00f);

        // Atom pop is given 15.00 as its first float, far above the 0.15 to 1.00 range used by the
        // other sounds.
        SND_Enn_Atom_Pop = new SNDDesc(pGameData, "SND_Enn_Atom_Pop.wav", 15.00f);
        SND_Enn_Atom_Die = new SNDDesc(pGameData, "SND_Enn_Atom_Die1.wav", 0.70f);
        // Eleven further file names, Die2 to Die12, are appended to the atom death descriptor's
        // m_fileNames list.
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die2.wav");
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die3.wav");
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die4.wav");
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die5.wav");
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die6.wav");
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die7.wav");
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die8.wav");
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die9.wav");
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die10.wav");
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die11.wav");
        SND_Enn_Atom_Die.m_fileNames.Add("SND_Enn_Atom_Die12.wav");
        SND_Enn_Atom_Hurt_Hero = new SNDDesc(pGameData, "SND_Enn_Atom_Hurt_Hero.wav",0.20f);
        SND_Enn_Atom_Collide = new SNDDesc(pGameData, "SND_Enn_Atom_Collision.wav", 1f);

        SND_Enn_Triceratops_Pop = new SNDDesc(pGameData, "SND_Enn_Triceratops_Pop.wav", 1f);
        SND_Enn_Triceratops_Die = new SNDDesc(pGameData, "SND_Enn_Triceratops_Die.wav", 1f);
        SND_Enn_Triceratops_Hurt_Hero = new SNDDesc(pGameData, "SND_Enn_Triceratops_Hurt_Hero.wav", 1f);

        SND_Enn_LittleSpider_Pop = new SNDDesc(pGameData, "SND_Enn_LittleSpider_Pop.wav", 0.15f);
        SND_Enn_LittleSpider_Die = new SNDDesc(pGameData, "SND_Enn_LittleSpider_Die.wav", 0.75f);

        SND_Enn_BigSpider_Pop = new SNDDesc(pGameData, "SND_Enn_BigSpider_Pop.wav", 0.50f);
        SND_Enn_BigSpider_Die = new SNDDesc(pGameData, "SND_Enn_BigSpider_Die.wav", 1.00f);
        SND_Enn_BigSpider_Hurt_Hero = new SNDDesc(pGameData, "SND_Enn_BigSpider_Hurt_Hero.wav", 1.00f);

        SND_Enn_Fish_Pop = new SNDDesc(pGameData, "SND_Enn_Fish_Pop.wav", 0.25f);
        SND_Enn_Fish_Die = new SNDDesc(pGameData, "SND_Enn_Fish_Die.wav", 0.50f);

        SND_Enn_Truck_Pop = new SNDDesc(pGameData, "SND_Enn_Truck_Pop.wav", 0.25f);
        SND_Enn_Truck_Die = new SNDDesc(pGameData, "SND_Enn_Truck_Die.wav", 0.50f);
        SND_Enn_Truck_Hurt_Hero = new SNDDesc(pGameData, "SND_Enn_Truck_Hurt_Hero.wav", 0.25f);

        SND_Enn_Plant_Pop = new SNDDesc(pGameData, "SND_Enn_Plant_Pop.wav", 0.50f);
        SND_Enn_Plant_Die = new SNDDesc(pGameData, "SND_Enn_Plant_Die.wav", 0.50f);

        SND_Enn_Eye_Pop = new SNDDesc(pGameData, "SND_Enn_Eye_Pop.wav", 0.60f);
        SND_Enn_Eye_Die = new SNDDesc(pGameData, "SND_Enn_Eye_Die.wav", 1.00f);
        #endregion

        #region add shotguns
        // This region covers the bullet sounds and the enemy pop, die, hurt-hero and collide
        // sounds. Bee buzz and train rolling are left out.
        m_snds.Add(SND_Bullet_Plasma_Shoot.m_fileNameID, SND_Bullet_Plasma_Shoot);
        m_snds.Add(SND_Bullet_Plasma_Hit.m_fileNameID, SND_Bullet_Plasma_Hit);
        m_snds.Add(SND_Bullet_Laser_Shoot.m_fileNameID, SND_Bullet_Laser_Shoot);
        m_snds.Add(SND_Bullet_Laser_Hit.m_fileNameID, SND_Bullet_Laser_Hit);
        m_snds.Add(SND_Bullet_Rocket_Shoot.m_fileNameID, SND_Bullet_Rocket_Shoot);
        m_snds.Add(SND_Bullet_Rocket_Hit.m_fileNameID, SND_Bullet_Rocket_Hit);

        m_snds.Add(SND_Bullet_Ennemy_Small_Shoot.m_fileNameID, SND_Bullet_Ennemy_Small_Shoot);
        m_snds.Add(SND_Bullet_Ennemy_Small_Hit.m_fileNameID, SND_Bullet_Ennemy_Small_Hit);
        m_snds.Add(SND_Bullet_Ennemy_Big_Shoot.m_fileNameID, SND_Bullet_Ennemy_Big_Shoot);
        m_snds.Add(SND_Bullet_Ennemy_Big_Hit.m_fileNameID, SND_Bullet_Ennemy_Big_Hit);
        
        m_snds.Add(SND_Enn_DragonFly_Pop.m_fileNameID, SND_Enn_DragonFly_Pop);
        m_snds.Add(SND_Enn_DragonFly_Die.m_fileNameID, SND_Enn_DragonFly_Die);
        m_snds.Add(SND_Enn_DragonFly_Hurt_Hero.m_fileNameID, SND_Enn_DragonFly_Hurt_Hero);

        m_snds.Add(SND_Enn_Turret_Pop.m_fileNameID, SND_Enn_Turret_Pop);
        m_snds.Add(SND_Enn_Turret_Die.m_fileNameID, SND_Enn_Turret_Die);

        m_snds.Add(SND_Enn_Atom_Pop.m_fileNameID, SND_Enn_Atom_Pop);
        m_snds.Add(SND_Enn_Atom_Die.m_fileNameID, SND_Enn_Atom_Die);
        m_snds.Add(SND_Enn_Atom_Hurt_Hero.m_fileNameID, SND_Enn_Atom_Hurt_Hero);
        m_snds.Add(SND_Enn_Atom_Collide.m_fileNameID, SND_Enn_Atom_Collide);

        m_snds.Add(SND_Enn_Triceratops_Pop.m_fileNameID, SND_Enn_Triceratops_Pop);
        m_snds.Add(SND_Enn_Triceratops_Die.m_fileNameID, SND_Enn_Triceratops_Die);
        m_snds.Add(SND_Enn_Triceratops_Hurt_Hero.m_fileNameID, SND_Enn_Triceratops_Hurt_Hero);

        m_snds.Add(SND_Enn_LittleSpider_Pop.m_fileNameID, SND_Enn_LittleSpider_Pop);
        m_snds.Add(SND_Enn_LittleSpider_Die.m_fileNameID, SND_Enn_LittleSpider_Die);

        m_snds.Add(SND_Enn_BigSpider_Pop.m_fileNameID, SND_Enn_BigSpider_Pop);
        m_snds.Add(SND_Enn_BigSpider_Die.m_fileNameID, SND_Enn_BigSpider_Die);
        m_snds.Add(SND_Enn_BigSpider_Hurt_Hero.m_fileNameID, SND_Enn_BigSpider_Hurt_Hero);

        m_snds.Add(SND_Enn_Fish_Pop.m_fileNameID, SND_Enn_Fish_Pop);
        m_snds.Add(SND_Enn_Fish_Die.m_fileNameID, SND_Enn_Fish_Die);

        m_snds.Add(SND_Enn_Truck_Pop.m_fileNameID, SND_Enn_Truck_Pop);
        m_snds.Add(SND_Enn_Truck_Die.m_fileNameID, SND_Enn_Truck_Die);
        m_snds.Add(SND_Enn_Truck_Hurt_Hero.m_fileNameID, SND_Enn_Truck_Hurt_Hero);

        m_snds.Add(SND_Enn_Plant_Pop.m_fileNameID, SND_Enn_Plant_Pop);
        m_snds.Add(SND_Enn_Plant_Die.m_fileNameID, SND_Enn_Plant_Die);

        m_snds.Add(SND_Enn_Eye_Pop.m_fileNameID, SND_Enn_Eye_Pop);
        m_snds.Add(SND_Enn_Eye_Die.m_fileNameID, SND_Enn_Eye_Die);


        #endregion

        
        //init SNDs
        foreach (SNDDesc s in m_snds.Values)
        {
            // Loads each dictionary entry once. The loading order follows the dictionary's
            // enumeration, which Dictionary does not promise.
            s.LoadInMemory();
        }

    }

    /// <summary>
    /// Maps true to 1 and false to 0.
    /// </summary>
    private int BooltoInt(bool pBool)
    {
        return pBool ? 1 : 0;
    }

    /// <summary>
    /// Any nonzero value, negatives included, gives true; only 0 gives false.
    /// </summary>
    private bool IntToBool(int pInt)
    {
        return pInt == 0 ? false : true;
    }


//class
}
