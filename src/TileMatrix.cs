/// <summary>
/// Wraps a two-dimensional Tile array and returns that same array reference.
/// </summary>
public class TileMatrix
{
    Tile[,] m_Tiles;

    public TileMatrix(Tile[,] Tiles)
    {
        m_Tiles = Tiles;
    }

    public Tile[,] tiles
    {
        get { return m_Tiles; }
    }
}
