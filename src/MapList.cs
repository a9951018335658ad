/*
 * Keeps Map objects in an ArrayList, with an index getter that casts to Map, a lookup by name and
 * a Map-typed Add.
 */
using System.Collections;

public class MapList : ArrayList
{
    private GameData m_Game;

    public MapList(GameData Game)
        : base()
    {
        m_Game = Game;
    }

    // Type-safe iterator
    public new Map this[int index]
    {
        get
        {
            return (Map)base[index];
        }
        set
        {
            base[index] = value;
        }
    }

    // Bookkeeper
    public Map this[string name]
    {
        get
        {
            // Search the list for the name
            foreach (Map map in this)
            {
                if (map.Name == name)
                    return map;
            }
            return null;
        }
    }

    public int Add(Map map)
    {
        // Add to ArrayList object
        return base.Add(map);
    }
}
