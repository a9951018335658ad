using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Sound and music volumes in percent, saved to an XML file beside the program and applied at
/// start.
/// </summary>
public class SoundConfigDataSet
{
    private const string FIELD_SOUND_VOLUME = "SOUND_VOLUME";
    private const string FIELD_MUSIC_VOLUME = "MUSIC_VOLUME";

    public int m_soundVolume = 100;
    public int m_musicVolume = 100;

    private string m_fileName;

    /// <summary>
    /// Reads pFileName (beside the program when not a full path) if present, else keeps 100 %,
    /// and applies both volumes.
    /// </summary>
    public SoundConfigDataSet(GameData pGameData, string pFileName)
    {
        m_fileName = Path.IsPathRooted(pFileName) ? pFileName : Path.Combine(Application.StartupPath, pFileName);

        if (File.Exists(m_fileName))
        {
            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(m_fileName, settings))
                {
                    ds.ReadXml(reader);
                }
                if (ds.Tables.Count >= 1 && ds.Tables[0].Rows.Count >= 1)
                {
                    System.Data.DataTable tb = ds.Tables[0];
                    System.Data.DataRow row = tb.Rows[0];
                    m_soundVolume = Convert.ToInt32(row[FIELD_SOUND_VOLUME]);
                    m_musicVolume = Convert.ToInt32(row[FIELD_MUSIC_VOLUME]);
                }
            }
            catch (Exception)
            {
                // An unreadable file keeps the volumes read so far (100 % by default).
            }
        }
        m_soundVolume = Math.Max(0, Math.Min(100, m_soundVolume));
        m_musicVolume = Math.Max(0, Math.Min(100, m_musicVolume));

        SNDDesc.setPowerSoundVolume(pGameData, m_soundVolume / 100f);
        SNDDesc.setPowerMusicVolume(m_musicVolume / 100f);
    }

    public void Save()
    {
        System.Data.DataSet ds = new System.Data.DataSet();
        System.Data.DataTable tb = new System.Data.DataTable("SoundConfig");
        tb.Columns.Add(FIELD_SOUND_VOLUME, typeof(int));
        tb.Columns.Add(FIELD_MUSIC_VOLUME, typeof(int));
        ds.Tables.Add(tb);
        tb.Rows.Add(m_soundVolume, m_musicVolume);
        // The schema is written, so the columns read back as ints.
        tb.WriteXml(m_fileName, System.Data.XmlWriteMode.WriteSchema);
    }
}
