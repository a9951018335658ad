using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Audio;

/// <summary>
/// Describes one sound effect: its file(s), its volume and how it plays. Several file names are
/// variants, one of them picked at random (modConst.Rnd) at each play.
/// </summary>
public class SNDDesc
{
    /// <summary>
    /// Global sound effect volume, 0 to 1 (options menu, SoundConfigDataSet).
    /// </summary>
    private static float m_powerSoundVolume = 1f;
    /// <summary>
    /// Global music volume, 0 to 1; MediaPlayer.Volume follows it.
    /// </summary>
    private static float m_powerMusicVolume = 1f;

    private GameData m_gameData;

    /// <summary>
    /// The first file name; dataSnd keys its registry with it.
    /// </summary>
    public string m_fileNameID;
    public List<string> m_fileNames = new List<string>();

    private float m_volume;
    /// <summary>
    /// With m_limitsInstances, no more than m_maxInstances of this sound play at once; a play over
    /// the limit is skipped.
    /// </summary>
    private bool m_limitsInstances;
    private int m_maxInstances;
    private bool m_isLooped;
    /// <summary>
    /// A managed sound goes into gd.Snds, where pause, resume, stop and volume changes reach it.
    /// </summary>
    private bool m_isManaged;
    /// <summary>
    /// Without it the pan given to PlaySound is ignored and the sound stays centred.
    /// </summary>
    private bool m_usesPan;
    /// <summary>
    /// With it the pitch is drawn at each play between -m_pitch and m_pitch; otherwise it is m_pitch.
    /// </summary>
    private bool m_randomPitch;
    private float m_pitch;

    private List<SoundEffect> m_effects = new List<SoundEffect>();
    private bool m_isLoaded;
    private List<SND> m_playing = new List<SND>();

    /// <summary>
    /// A plain sound: any number at once, not looped, managed, panned, normal pitch.
    /// </summary>
    public SNDDesc(GameData pGameData, string pFileName, float pVolume)
        : this(pGameData, pFileName, pVolume, false, false, 0, true, true, false, 0f)
    {
    }

    public SNDDesc(GameData pGameData, string pFileName, float pVolume,
                   bool pLimitsInstances, bool pIsLooped, int pMaxInstances,
                   bool pIsManaged, bool pUsesPan, bool pRandomPitch, float pPitch)
    {
        m_gameData = pGameData;
        m_fileNameID = pFileName;
        m_fileNames.Add(pFileName);
        m_volume = pVolume;
        m_limitsInstances = pLimitsInstances;
        m_isLooped = pIsLooped;
        m_maxInstances = pMaxInstances;
        m_isManaged = pIsManaged;
        m_usesPan = pUsesPan;
        m_randomPitch = pRandomPitch;
        m_pitch = pPitch;
    }

    /// <summary>
    /// Loads every variant from Content/Sounds. A file that is not a .wav or is missing stays
    /// silent (a null entry).
    /// </summary>
    public void LoadInMemory()
    {
        m_effects.Clear();
        foreach (string name in m_fileNames)
        {
            SoundEffect effect = null;
            if (name.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    effect = RenderObject.GameXNA.Content2().Load<SoundEffect>("Sounds\\" + Path.GetFileNameWithoutExtension(name));
                }
                catch (Exception)
                {
                    effect = null;
                }
            }
            m_effects.Add(effect);
        }
        m_isLoaded = true;
    }

    /// <summary>
    /// Plays one variant at this description's volume times pVolume times the global sound volume,
    /// panned by pPan (-1 left .. 1 right). Draws from modConst.Rnd only when there is a choice to
    /// make, whether or not anything is heard, so play stays the same in a replay.
    /// </summary>
    public void PlaySound(float pVolume, float pPan)
    {
        if (!m_isLoaded || m_effects.Count != m_fileNames.Count)
            LoadInMemory();

        int index = 0;
        if (m_effects.Count > 1)
            index = Math.Min((int)(modConst.Rnd() * m_effects.Count), m_effects.Count - 1);
        float pitch = m_pitch;
        if (m_randomPitch)
            pitch = m_pitch * (modConst.Rnd() * 2f - 1f);

        m_playing.RemoveAll(s => s.IsDone);
        if (m_limitsInstances && m_playing.Count >= m_maxInstances)
            return;

        SoundEffect effect = m_effects.Count == 0 ? null : m_effects[index];
        if (effect == null)
            return;

        float baseVolume = m_volume * pVolume;
        float pan = m_usesPan ? Clamp(pPan, -1f, 1f) : 0f;
        SoundEffectInstance instance = effect.CreateInstance();
        instance.Volume = Clamp(baseVolume * m_powerSoundVolume, 0f, 1f);
        instance.Pitch = Clamp(pitch, -1f, 1f);
        instance.Pan = pan;
        instance.IsLooped = m_isLooped;
        instance.Play();

        SND snd = new SND(instance, baseVolume);
        m_playing.Add(snd);
        if (m_isManaged && m_gameData != null && m_gameData.Snds != null)
            m_gameData.Snds.Add(snd);
    }

    /// <summary>
    /// pValue within pMin..pMax; NaN gives 0 clamped.
    /// </summary>
    internal static float Clamp(float pValue, float pMin, float pMax)
    {
        if (float.IsNaN(pValue))
            pValue = 0f;
        if (pValue < pMin)
            return pMin;
        if (pValue > pMax)
            return pMax;
        return pValue;
    }

    public static float getPowerSoundVolume()
    {
        return m_powerSoundVolume;
    }

    /// <summary>
    /// Sets the global sound volume (0..1) and applies it to the sounds playing in gd.Snds.
    /// </summary>
    public static void setPowerSoundVolume(GameData pGameData, float pVolume)
    {
        m_powerSoundVolume = Clamp(pVolume, 0f, 1f);
        if (pGameData != null && pGameData.Snds != null)
        {
            foreach (SND s in pGameData.Snds)
                s.applyPowerVolume(m_powerSoundVolume);
        }
    }

    public static float getPowerMusicVolume()
    {
        return m_powerMusicVolume;
    }

    /// <summary>
    /// Sets the global music volume (0..1); the playing music follows at once.
    /// </summary>
    public static void setPowerMusicVolume(float pVolume)
    {
        m_powerMusicVolume = Clamp(pVolume, 0f, 1f);
        Microsoft.Xna.Framework.Media.MediaPlayer.Volume = m_powerMusicVolume * MSCDesc.getVolumeFactor();
    }
}

/// <summary>
/// One playing sound effect instance, listed in gd.Snds when its description is managed.
/// </summary>
public class SND
{
    private SoundEffectInstance m_instance;
    /// <summary>
    /// Description volume times the play's volume, before the global sound volume.
    /// </summary>
    private float m_baseVolume;

    public SND(SoundEffectInstance pInstance, float pBaseVolume)
    {
        m_instance = pInstance;
        m_baseVolume = pBaseVolume;
    }

    /// <summary>
    /// Lets go of the instance once it has stopped.
    /// </summary>
    public void Tick()
    {
        if (m_instance != null && m_instance.State == SoundState.Stopped)
            m_instance = null;
    }

    /// <summary>
    /// True once the instance has stopped (a paused sound is not done).
    /// </summary>
    public bool IsDone
    {
        get { return m_instance == null || m_instance.State == SoundState.Stopped; }
    }

    public void ForceStop()
    {
        if (m_instance != null)
            m_instance.Stop();
        m_instance = null;
    }

    public void Pause()
    {
        if (m_instance != null && m_instance.State == SoundState.Playing)
            m_instance.Pause();
    }

    public void UnPause()
    {
        if (m_instance != null && m_instance.State == SoundState.Paused)
            m_instance.Resume();
    }

    internal void applyPowerVolume(float pPowerVolume)
    {
        if (m_instance != null)
            m_instance.Volume = SNDDesc.Clamp(m_baseVolume * pPowerVolume, 0f, 1f);
    }
}
