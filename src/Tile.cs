using Microsoft.Xna.Framework;


/// <summary>
/// Structure of a Tile within a TileSet to be rendered
/// </summary>
public struct Tile
{
    int m_X;
    int m_Y;
    int m_pxX;
    int m_pxY;
    Rectangle m_pixelRectangle;
    TileSet m_TileSet;

    /// <summary>
    /// X and Y are the tile's grid indexes, and PixelX and PixelY its top-left corner in the tile
    /// set's texture.
    /// </summary>
    public Tile(TileSet TileSet, int X, int Y, int PixelX, int PixelY)
    {
        m_TileSet = TileSet;
        m_X = X;
        m_Y = Y;
        m_pxX = PixelX;
        m_pxY = PixelY;
        // The source rectangle takes its size from the tile set when it is built, so later changes
        // to the set's tile size do not reach this tile.
        m_pixelRectangle = new Rectangle(m_pxX, m_pxY, m_TileSet.TilesWidth, m_TileSet.TilesHeight);
    }

    /// <summary>
    /// Makes a new Tile with the same values, which rebuilds the pixel rectangle from the tile set.
    /// </summary>
    public Tile CreateInstance()
    {
        return new Tile(m_TileSet, m_X, m_Y, m_pxX, m_pxY);
    }

    public TileSet TileSet
    {
        get { return m_TileSet; }
    }

    /// <summary>
    /// Rectangle representing this tile within the complete texture of the TileSet
    /// </summary>
    public Rectangle getPixelRectangle
    {
        get{ return m_pixelRectangle;}
    }

    public int X
    {
        get { return m_X; }
    }

    public int Y
    {
        get { return m_Y; }
    }

    public int PixelX
    {
        get { return m_pxX; }
    }

    public int PixelY
    {
        get { return m_pxY; }
    }
}
