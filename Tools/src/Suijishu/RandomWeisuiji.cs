using System;

namespace Tools.Suijishu
{
    /// <summary>
    /// Pseudo-random values for a score shown before the real one.
    /// </summary>
    public class RandomWeisuiji
    {
        private Random m_random = new Random();

        /// <summary>
        /// value is drawn from 0 to max, both included.
        /// </summary>
        public void GetRandomValue(int max, out int value)
        {
            value = m_random.Next(0, max + 1);
        }
    }
}
