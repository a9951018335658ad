/*
 * Stores enemies in one list and, beside it, keeps the ones that are ChargedEnnemy in a second
 * list that ChargedEnnemies exposes. Add, Remove, RemoveAt and Clear update both lists together,
 * while Count, indexing, search, copying and enumeration read only the main list. Insert and the
 * index setter throw instead of placing an item.
 */
using System.Collections.Generic;

/// <summary>
/// Pour le gameplay, ce besoin d'un liste qui s'envertuai a avoir le bon type en freeze-time une classe parent ne marche pas
/// car mon vecteur est zevelement des son instanciation avant la création des objets listables.
/// j'ai cree cette classe pour palier à ce problemme. !
/// </summary>
public class EnnemyList : IList<Ennemy>
{

    private List<Ennemy> m_EnnemyList;
    private List<ChargedEnnemy> m_ChargedEnnemyList;

    public EnnemyList()
    {
        m_EnnemyList = new List<Ennemy>();
        m_ChargedEnnemyList = new List<ChargedEnnemy>();
    }

    /// <summary>
    /// Returns the inner list itself, so items added to it directly do not appear in the main list.
    /// </summary>
    public List<ChargedEnnemy> ChargedEnnemies
    {
        get { return m_ChargedEnnemyList; }
    }

    #region IList<Ennemy> Members

    public void Add(Ennemy item)
    {
        m_EnnemyList.Add(item);
        // IsInstanceOfType is true for ChargedEnnemy and its subclasses and false for null, so a
        // null item goes only into the main list.
        if (typeof(ChargedEnnemy).IsInstanceOfType(item))
        {
            m_ChargedEnnemyList.Add((ChargedEnnemy)item);
        }
    }

    public void Clear()
    {
        m_EnnemyList.Clear();
        m_ChargedEnnemyList.Clear();
    }

    public bool Contains(Ennemy item)
    {
        return m_EnnemyList.Contains(item);
    }

    public void CopyTo(Ennemy[] array, int arrayIndex)
    {
        m_EnnemyList.CopyTo(array, arrayIndex);
    }

    public int Count
    {
        get { return m_EnnemyList.Count; }
    }

    public bool IsReadOnly
    {
        get { return false; }
    }

    public bool Remove(Ennemy item)
    {
        // The result comes from the main list only. The charged list is still updated whenever the
        // item is a ChargedEnnemy, whether or not it was found.
        bool res = m_EnnemyList.Remove(item);
        if (typeof(ChargedEnnemy).IsInstanceOfType(item))
        {
            m_ChargedEnnemyList.Remove((ChargedEnnemy)item);
        }
        return res;
    }

    #endregion

    #region IEnumerable<Ennemy> Members

    public IEnumerator<Ennemy> GetEnumerator()
    {
        return m_EnnemyList.GetEnumerator();
    }

    #endregion

    #region IList<Ennemy> Members

    public int IndexOf(Ennemy item)
    {
        return m_EnnemyList.IndexOf(item);
    }

    public void Insert(int index, Ennemy item)
    {
        throw new System.Exception("PAS SUPPORTER CRISS !");
    }

    public Ennemy this[int index]
    {
        get
        {
            return m_EnnemyList[index];
        }
        set
        {
            throw new System.Exception("PAS SUPPORTER CRISS !");
        }
    }

    public void RemoveAt(int index)
    {
        // The item is read before removal so its type can still be checked; a bad index throws
        // here before either list changes.
        Ennemy item = m_EnnemyList[index];
        m_EnnemyList.RemoveAt(index);
        if (typeof(ChargedEnnemy).IsInstanceOfType(item))
        {
            m_ChargedEnnemyList.Remove((ChargedEnnemy)item);
        }
    }

    #endregion

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return m_EnnemyList.GetEnumerator();
    }
    #endregion
}
