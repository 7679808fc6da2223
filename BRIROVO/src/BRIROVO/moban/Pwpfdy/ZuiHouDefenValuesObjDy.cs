/*
 * Animates a score text counting up to its final value, one digit step per GoupZuihouDefen call,
 * and pushes each intermediate text to one or two ZuiHouDefenValuesObj displays. The constructor
 * keeps the target characters in m_ZuihouDefenValue_dest. It starts m_ZuihouDefenValue_tick at '0'
 * in every position except a '.', which is copied as is.
 */
namespace BRIROVO.moban.Pwpfdy
{
    using System.Text;

    internal class ZuiHouDefenValuesObjDy
    {
        private ZuiHouDefenValuesObj m_zuiHouDefenValuesObj;
        private ZuiHouDefenValuesObj m_zuiHouDefenValuesObj2;
        private int m_dotIndex = -1;
        private string m_ZuihouDefenValue;
        private char[] m_ZuihouDefenValue_dest;
        private char[] m_ZuihouDefenValue_tick;
        private int m_tickidx;
        private StringBuilder m_sfbuf = new StringBuilder();
        private int m_zslen;

        public ZuiHouDefenValuesObjDy(string zhfc, ZuiHouDefenValuesObj zuiHouDefenValuesObj, ZuiHouDefenValuesObj zuiHouDefenValuesObj2)
        {
            this.m_zuiHouDefenValuesObj = zuiHouDefenValuesObj;
            this.m_zuiHouDefenValuesObj2 = zuiHouDefenValuesObj2;
            this.m_ZuihouDefenValue = zhfc;
            this.m_ZuihouDefenValue_dest = new char[this.m_ZuihouDefenValue.Length];
            this.m_ZuihouDefenValue_tick = new char[this.m_ZuihouDefenValue.Length];
            this.m_tickidx = 0;
            for (int i = 0; i < this.m_ZuihouDefenValue.Length; i++)
            {
                this.m_ZuihouDefenValue_dest[i] = this.m_ZuihouDefenValue[i];
                if (this.m_ZuihouDefenValue_dest[i] == '.')
                {
                    this.m_dotIndex = i;
                    this.m_ZuihouDefenValue_tick[i] = '.';
                }
                else
                {
                    this.m_ZuihouDefenValue_tick[i] = '0';
                }
            }
            // m_zslen is the length of the integer part. A dot at position 0 counts as no dot, so
            // the whole string is used.
            if (this.m_dotIndex > 0)
            {
                this.m_zslen = this.m_dotIndex;
            }
            else
            {
                this.m_zslen = this.m_ZuihouDefenValue.Length;
            }
        }

        /// <summary>
        /// If the digit at m_tickidx is below its target, raises it by one, shows the text and
        /// returns true. Otherwise it moves right past matched positions and retries, returning
        /// false once the remaining positions all match. Example for "12.5": "10", "11", "12",
        /// "12.1" up to "12.5", then false.
        /// </summary>
        public bool GoupZuihouDefen()
        {
            if (this.m_tickidx == this.m_dotIndex)
            {
                this.m_tickidx++;
            }
            // Characters compare by code, which for '0' to '9' matches numeric order.
            if (this.m_ZuihouDefenValue_tick[this.m_tickidx] < this.m_ZuihouDefenValue_dest[this.m_tickidx])
            {
                this.m_ZuihouDefenValue_tick[this.m_tickidx] = (char) (this.m_ZuihouDefenValue_tick[this.m_tickidx] + 1);
                this.m_sfbuf.Clear();
                // While the integer part is still counting, only its m_zslen characters are shown.
                // Once past the dot, the text runs up to the current position, e.g. "12.1".
                if (this.m_tickidx <= this.m_zslen)
                {
                    this.m_sfbuf.Append(this.m_ZuihouDefenValue_tick, 0, this.m_zslen);
                }
                else
                {
                    this.m_sfbuf.Append(this.m_ZuihouDefenValue_tick, 0, this.m_tickidx + 1);
                }
                string str1 = this.m_sfbuf.ToString();
                this.m_zuiHouDefenValuesObj.SetValues(str1);
                if (this.m_zuiHouDefenValuesObj2 != null)
                {
                    this.m_zuiHouDefenValuesObj2.SetValues(str1);
                }
                return true;
            }
            while ((this.m_tickidx < this.m_ZuihouDefenValue_tick.Length) && (this.m_ZuihouDefenValue_tick[this.m_tickidx] == this.m_ZuihouDefenValue_dest[this.m_tickidx]))
            {
                this.m_tickidx++;
            }
            if (this.m_tickidx >= this.m_ZuihouDefenValue_tick.Length)
            {
                return false;
            }
            return this.GoupZuihouDefen();
        }
    }
}
