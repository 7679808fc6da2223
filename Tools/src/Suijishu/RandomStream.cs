/*
 * Draws items at random without replacement from a pool filled by AddRandomObj: each draw removes
 * the chosen item, so it comes back only if added again. RandomSelect repeats single draws and
 * stops early once the pool is empty.
 */
using System;
using System.Collections.Generic;
namespace Tools.Suijishu
{
    public class RandomStream<T>
    {
        List<T> m_RandomObj;

        Random m_random = new Random();
        public RandomStream()
        {
            m_RandomObj = new List<T>();
        }
        public void AddRandomObj(T obj)
        {
            m_RandomObj.Add(obj);
        }
        public void RandomSelect(int count, out List<T> SeletObj)
        {
            SeletObj = new List<T>();
            T retobj;
            for (int i = 0; i < count;i++ )
            {
                // Stops when the pool runs out, so the list can hold fewer than count items; a
                // count of zero or less gives an empty list.
                if (!GetNextRad(out retobj))
                    break;
                SeletObj.Add(retobj);
            }
        }

        /// <summary>
        /// ≥ÈÕÍ±æ
        /// </summary>
        /// <param name="ret"></param>
        /// <returns></returns>
        public bool GetNextRad(out T ret)
        {
            if (m_RandomObj.Count == 0)
            {
                ret = default(T);
                return false;
            }
            // Next's upper bound is exclusive, so the index lies in 0..Count-1.
            int nIndex = m_random.Next(0, m_RandomObj.Count);
            ret = m_RandomObj[nIndex];
            m_RandomObj.RemoveAt(nIndex);
            return true;
        }
    }
}
