using System;

namespace Common
{
    /// <summary>
    /// An error whose message is meant for the user as it is.
    /// </summary>
    public class YstMsgException : Exception
    {
        public YstMsgException(string message)
            : base(message)
        {
        }
    }
}
