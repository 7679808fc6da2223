/*
 * Declares APPLog, an internal class with no members.
 */
namespace OperatorLog
{
    class APPLog
    {
    }
}
