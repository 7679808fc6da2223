/*
 * Info is an alias of Information (4), and UserDefined is set apart at 100.
 */
using Common;

namespace RALRERIX.UILib
{
    public enum BalloonTipIconType
    {
        None=0,
        Error = 1,        Question = 2,        Warning = 3,        Information = 4,
        Info = Information,
        UserDefined=100
    }
}
