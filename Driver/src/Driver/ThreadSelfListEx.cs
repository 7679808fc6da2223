/*
 * Keeps two locked lists for reusing objects: m_items0 holds free objects and m_items1 holds
 * queued work. GetFree reuses the oldest free object or creates one, PushWork and PopWork queue
 * work in first-in, first-out order, and Realease returns an object for reuse.
 */
using System.Collections.Generic;

namespace Driver
{
    public class ThreadSelfListEx<T> where T : new()
    {
        List<T> m_items0 = new List<T>();
        List<T> m_items1 = new List<T>();
        public T GetFree()
        {
            lock (m_items0)
            {
                if (m_items0.Count > 0)
                {
                    T obj = m_items0[0];
                    m_items0.RemoveAt(0);
                    return obj;
                }
            }
            return new T();
        }

        public void Realease(T obj)
        {
            lock (m_items0)
            {
                m_items0.Add(obj);
            }
        }

        public void PushWork(T obj)
        {
            lock (m_items1)
            {
                m_items1.Add(obj);
            }
        }

        public T PopWork()
        {
            lock (m_items1)
            {
                if (m_items1.Count > 0)
                {
                    T obj = m_items1[0];
                    m_items1.RemoveAt(0);
                    return obj;
                }
            }
            // An empty work queue gives default(T), null for reference types, whereas GetFree
            // never returns default.
            return default(T);
        }
    }
}
