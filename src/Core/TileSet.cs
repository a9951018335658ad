/*
 * Describes sprite sheets as rectangles inside one atlas and builds the play map from them.
 * LoadAll reads tile-set definitions from text files into a dictionary keyed by name, and GetTile
 * turns a column and row into atlas pixel offsets. Map fills a grid with the grass or sand tile of
 * "mapTiles" and draws only the tiles the camera sees.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;

/// <summary>
/// A grid of equal tiles inside the one atlas texture.
/// </summary>
public class TileSet
{
    private Rectangle m_rect;
    private int m_tilesWidth;
    private int m_tilesHeight;

    public TileSet(string pName, Rectangle pRect, int pTilesWidth, int pTilesHeight)
    {
        m_rect = pRect;
        m_tilesWidth = pTilesWidth;
        m_tilesHeight = pTilesHeight;
    }

    public int TilesWidth { get { return m_tilesWidth; } }
    public int TilesHeight { get { return m_tilesHeight; } }
    /// <summary>
    /// Integer division: a 100 px wide set of 32 px tiles has 3 columns, and the leftover 4 px go
    /// unused.
    /// </summary>
    public int Columns { get { return m_rect.Width / m_tilesWidth; } }
    public int Rows { get { return m_rect.Height / m_tilesHeight; } }

    public Tile GetTile(int pCol, int pRow)
    {
        // The atlas pixel position: with the set at x 100 and 32 px tiles, column 2 starts at x
        // 164. Column and row are not range-checked.
        return new Tile(this, pCol, pRow, m_rect.X + pCol * m_tilesWidth, m_rect.Y + pRow * m_tilesHeight);
    }

    /// <summary>
    /// Reads every data file of the folder; a line is "name x y width height tileWidth tileHeight".
    /// </summary>
    public static Dictionary<string, TileSet> LoadAll(string pFolder)
    {
        Dictionary<string, TileSet> result = new Dictionary<string, TileSet>();
        foreach (string file in Directory.GetFiles(pFolder, "*.txt"))
        {
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // Blank lines, lines with fewer than seven fields and lines whose name starts with
                // # are skipped; any fields after the seventh are ignored.
                if (f.Length < 7 || f[0].StartsWith("#"))
                    continue;
                // A name seen again replaces the earlier set. A non-numeric field makes int.Parse
                // throw, which stops the load.
                result[f[0]] = new TileSet(f[0], new Rectangle(int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]), int.Parse(f[4])),
                                           int.Parse(f[5]), int.Parse(f[6]));
            }
        }
        return result;
    }
}

/// <summary>
/// Play field of 48 px tiles: grass inside, and a sand border where the sun burns.
/// </summary>
public class Map
{
    public const int SAND_WIDTH = 6;
    private string m_name;
    private TileMatrix m_tiles;

    public Map(GameData pGameData, string pName, int pWidth, int pHeight)
    {
        m_name = pName;
        TileSet ts = pGameData.TileSets["mapTiles"];
        Tile[,] tiles = new Tile[pWidth, pHeight];
        for (int x = 0; x < pWidth; x++)
        {
            for (int y = 0; y < pHeight; y++)
            {
                // On a 40 by 30 grid, columns 0 to 5 and 34 to 39, and rows 0 to 5 and 24 to 29,
                // are sand.
                bool sand = x < SAND_WIDTH || y < SAND_WIDTH || x >= pWidth - SAND_WIDTH || y >= pHeight - SAND_WIDTH;
                tiles[x, y] = ts.GetTile(sand ? 1 : 0, 0);
            }
        }
        m_tiles = new TileMatrix(tiles);
    }

    public string Name { get { return m_name; } }
    public int Width { get { return m_tiles.tiles.GetLength(0); } }
    public int Height { get { return m_tiles.tiles.GetLength(1); } }
    public int TilesWidth { get { return 48; } }
    public int TilesHeight { get { return 48; } }
    public int PixelWidth { get { return Width * TilesWidth; } }
    public int PixelHeight { get { return Height * TilesHeight; } }

    /// <summary>
    /// The ground is layer 0; only the tiles inside the camera are drawn.
    /// </summary>
    public void DrawLayer(int pLayer, ZombieSurface pDestSrf, Rectangle pBackRect, Rectangle pCameraRect)
    {
        if (pLayer != 0)
            return;
        // The visible tile range: a camera at x 100 that is 1280 wide covers columns 2 through 28,
        // clamped to the map.
        int firstX = Math.Max(0, pCameraRect.X / TilesWidth);
        int firstY = Math.Max(0, pCameraRect.Y / TilesHeight);
        int lastX = Math.Min(Width - 1, (pCameraRect.X + pCameraRect.Width) / TilesWidth);
        int lastY = Math.Min(Height - 1, (pCameraRect.Y + pCameraRect.Height) / TilesHeight);
        for (int x = firstX; x <= lastX; x++)
        {
            for (int y = firstY; y <= lastY; y++)
            {
                // The screen position is the tile's world pixel position minus the camera origin,
                // plus the back rectangle's offset.
                RenderObject.RenderObj.DrawSpriteFixed(x * TilesWidth - pCameraRect.X + pBackRect.X, y * TilesHeight - pCameraRect.Y + pBackRect.Y,
                    m_tiles.tiles[x, y].getPixelRectangle, 1f, 1f, 128, 128, 128, 255, 0, Vector2.Zero);
            }
        }
    }
}
