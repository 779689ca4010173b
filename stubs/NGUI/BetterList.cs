// Stand-in of NGUI: BetterList<T>, a growable array whose buffer and size callers read directly.
using System.Collections;
using System.Collections.Generic;

public class BetterList<T> : IEnumerable<T>
{
    public T[] buffer;
    public int size = 0;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            T[] next = new T[buffer == null ? 32 : buffer.Length * 2];
            if (buffer != null) System.Array.Copy(buffer, next, size);
            buffer = next;
        }
        buffer[size++] = item;
    }

    public void Clear() { size = 0; }

    public T[] ToArray()
    {
        T[] arr = new T[size];
        if (size > 0) System.Array.Copy(buffer, arr, size);
        return arr;
    }

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < size; ++i) yield return buffer[i];
    }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}
