using System;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// The game's music pieces.
/// </summary>
public class DataMusic
{
    public MSCDesc MSC_Oasis;
    public MSCDesc MSC_Summerfd;

    public DataMusic(GameData pGameData)
    {
        MSC_Oasis = new MSCDesc("Oasis");
        MSC_Summerfd = new MSCDesc("Summerfd");
    }
}

/// <summary>
/// One piece of music, Content/Music/&lt;name&gt;, played through MediaPlayer and repeated.
/// </summary>
public class MSCDesc
{
    /// <summary>
    /// The piece MediaPlayer was last asked to play.
    /// </summary>
    private static MSCDesc m_current;
    private static float m_volumeFactor = 1f;

    private string m_name;
    private Song m_song;
    private bool m_isLoaded;

    public MSCDesc(string pName)
    {
        m_name = pName;
    }

    /// <summary>
    /// Plays the piece on repeat at the global music volume; already playing, it goes on
    /// undisturbed. A missing file is silent.
    /// </summary>
    public void PlaySong()
    {
        PlaySong(1f);
    }

    /// <summary>
    /// pVolumeFactor scales the global music volume for this piece (a level script asks 60 %).
    /// </summary>
    public void PlaySong(float pVolumeFactor)
    {
        if (m_current == this && MediaPlayer.State == MediaState.Playing)
            return;
        if (!m_isLoaded)
        {
            try
            {
                m_song = RenderObject.GameXNA.Content2().Load<Song>("Music\\" + m_name);
            }
            catch (Exception)
            {
                m_song = null;
            }
            m_isLoaded = true;
        }
        if (m_song == null)
            return;
        m_volumeFactor = pVolumeFactor;
        MediaPlayer.IsRepeating = true;
        MediaPlayer.Volume = SNDDesc.getPowerMusicVolume() * pVolumeFactor;
        MediaPlayer.Play(m_song);
        m_current = this;
    }

    /// <summary>
    /// The factor of the piece that plays, applied when the music volume changes.
    /// </summary>
    public static float getVolumeFactor()
    {
        return m_volumeFactor;
    }
}
