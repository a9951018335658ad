/*
 * A menu entry that shows and changes either the sound or the music volume. On left or right input
 * it moves the matching SNDDesc volume by one percent, keeps it within 0 to 1, saves it through
 * SNDDesc and rewrites the label with the new percentage.
 */
using Microsoft.Xna.Framework;

/*
 * MenuItem d'options gerant le volume : Touches gauches et droites pour diminuer et augmenter le vollume
 */
class MenuItemSound : MenuItem
{
    /// <summary>
    /// True selects the sound volume and false the music volume, for both the label and the input.
    /// </summary>
    private bool m_isSound;

    public MenuItemSound(GameData pGameData, Vector2 pPositionCentre, string pText, IMenuClickHandler pClickHandler, bool pIsSound)
        : base(pGameData, pPositionCentre, pText, pClickHandler)
    {
        m_isSound = pIsSound;
        if (m_isSound)
        {
            // The percentage is truncated, so a volume of 0.756 shows as 75 %.
            setText("Sound volume : " + (int)(SNDDesc.getPowerSoundVolume() * 100) + " %");
        }
        else
        {
            setText("Music volume : " + (int)(SNDDesc.getPowerMusicVolume() * 100) + " %");
        }
    }

    public override void receiveRightLeftInput(bool pLeft)
    {
        if (m_isSound)
        {
            float volume = 0f;
            if (pLeft)
            {
                // Each press changes the volume by 0.01, and the result is then clamped to 0..1;
                // pressing right at 1 stays at 1 and shows 100 %.
                volume = SNDDesc.getPowerSoundVolume() - 0.01f;
            }
            else
            {
                volume = SNDDesc.getPowerSoundVolume() + 0.01f;
            }
            if (volume < 0)
            {
                volume = 0;
            }
            if (volume > 1)
            {
                volume = 1;
            }
            // Only the sound setter takes GameData; the music setter below takes only the volume.
            SNDDesc.setPowerSoundVolume(m_gameData, volume);
            setText("Sound volume : " + (int)(volume * 100) + " %");
        }
        else
        {
            float volume = 0f;
            if (pLeft)
            {
                volume = SNDDesc.getPowerMusicVolume() - 0.01f;
            }
            else
            {
                volume = SNDDesc.getPowerMusicVolume() + 0.01f;
            }
            if (volume < 0)
            {
                volume = 0;
            }
            if (volume > 1)
            {
                volume = 1;
            }
            SNDDesc.setPowerMusicVolume(volume);
            setText("Music volume : " + (int)(volume * 100) + " %");

        }
    }
}
