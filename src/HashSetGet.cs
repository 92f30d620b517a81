using System.Collections.Generic;

/// <summary>
/// A set of found objects that hands out its first one.
/// </summary>
public class HashSetGet<T>
{
    public HashSet<T> hs;

    public HashSetGet(IEnumerable<T> items)
    {
        hs = new HashSet<T>(items);
    }

    public T First()
    {
        foreach (T item in hs)
        {
            return item;
        }
        return default(T);
    }
}
