using System;
namespace Tools
{
    public class TimeHelper
    {
        public static int GetCurrentTimeStamp()
        {
            
            // This counts milliseconds since system start and turns negative after about 24.9
            // days.
            int tc = System.Environment.TickCount;
            return tc;
        }
        /// <summary>
        /// ŒÔ¿ÌµƒDATETIMETICKS◊™ªªŒ™ÀÃµƒ¿€º”√Î ˝
        /// </summary>
        public static int ConvertTo(DateTime dt)
        {
            // 621355968000000000 ticks is 1970-01-01 UTC, and 10^7 ticks make a second, so this
            // gives Unix seconds.
            int time = (int)((dt.ToUniversalTime().Ticks - 621355968000000000) / 10000000);
            return time;
        }
        /// <summary>
        /// ≥ıº∂ ±º‰¿€º”¿€º””– ‰»Î∫¨“Âœ¬≥ıº∂’˚En,÷± Ù±“÷ÿ∏Ó≥¨≥ˆ¥Û–°,  π”√uint
        /// ¿€º”√Î ˝TIMSTAMPŒ™ŒÔ¿Ì µº ∞¥÷”£⁄µ¿‰«“’(local)Œ™»◊,1970/1/1 (00:00:00±Í◊º ±º‰
        /// </summary>
        public static DateTime ConvertToBySecond(UInt32 TimeStamp)
        {            
            DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // The cast to long keeps TimeStamp * 10^7 from overflowing 32 bits.
            dt = dt.AddTicks((long)TimeStamp * 10000000);// µº ¿€º” ±º‰
            return dt;           
        }
    }
}
