/*
 * Enumerates balloon tip icon kinds; UserDefined is 100, set apart from the consecutive values 0
 * to 4.
 */
using System.Windows;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Tools.Tips
{
    public enum BalloonTipIconType
    {
        None = 0,
        Error = 1,
        Question = 2,
        Warning = 3,
        Information = 4,
        UserDefined = 100
    }
}
