/*
 * Declares XLogEx, a public class that has only an empty constructor.
 */
namespace OperatorLog
{
    public class XLogEx
    {
      
        public XLogEx()
        {
        }

    }
}
