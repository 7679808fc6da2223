/*
 * A first-in, first-out list safe across threads: Push appends and Pop removes the oldest item,
 * each under a lock on the inner list. Pop returns default(T) when the list is empty.
 */
using System.Collections.Generic;

namespace Driver
{
    public class ThreadSelfList<T>
    {
        List<T> m_items = new List<T>();
        public void Push(T obj)
        {
            lock (m_items)
            {
                m_items.Add(obj);
            }
        }

        public T Pop()
        {
            lock (m_items)
            {
                if (m_items.Count > 0)
                {
                    T obj = m_items[0];
                    m_items.RemoveAt(0);
                    return obj;
                }
            }
            return default(T);
        }

        public void Clear()
        {
            lock (m_items)
            {
                m_items.Clear();
            }
        }
    }
}
