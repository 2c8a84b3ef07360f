// Stand-in for NGUI's BetterList (NGUI is not here): a growing list read through size and an indexer.
using System.Collections.Generic;

public class BetterList<T>
{
    private readonly List<T> m_Items = new List<T>();

    public int size
    {
        get { return m_Items.Count; }
    }

    public T this[int i]
    {
        get { return m_Items[i]; }
    }

    public void Add(T item)
    {
        m_Items.Add(item);
    }
}
