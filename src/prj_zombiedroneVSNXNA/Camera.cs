/*
 * Follows the hero. Think copies the hero's centre, and getRectangleCamera turns it into a
 * screen-sized pixel rectangle kept inside the map.
 */
namespace prj_zombiedroneVSNXNA
{
  using Microsoft.Xna.Framework;

  public class Camera
  {
    protected GameData m_gameData;
    protected float m_centreX;
    protected float m_centreY;

    public Camera(GameData pGameData)
    {
      this.m_gameData = pGameData;
    }
    public virtual void Think()
    {
      this.m_centreX = this.m_gameData.getHero.centreX;
      this.m_centreY = this.m_gameData.getHero.centreY;
    }

    /// <summary>
    /// Centres the screen on the saved position, then clamps it. For example, centre x 3 units is
    /// 144 pixels; minus half of 800 gives -256, which is raised to 0. The right and bottom clamps
    /// run last, so a map smaller than the screen yields a negative left or top.
    /// </summary>
    public Rectangle getRectangleCamera(int pScreenWidth, int pScreenHeight)
    {
      int mapWidth = this.m_gameData.getCurrentMap.PixelWidth;
      int mapHeight = this.m_gameData.getCurrentMap.PixelHeight;

      int demiWidth = pScreenWidth / 2;
      int demiHeight = pScreenHeight / 2;

      int left = (int)(this.m_centreX * 48f - demiWidth);
      int top = (int)(this.m_centreY * 48f - demiHeight);

      if (left < 0) left = 0;
      if (top < 0) top = 0;

      if (left + pScreenWidth > mapWidth) left = mapWidth - pScreenWidth;
      if (top + pScreenHeight > mapHeight) top = mapHeight - pScreenHeight;

      return new Rectangle(left, top, pScreenWidth, pScreenHeight);
    }
  }
}
