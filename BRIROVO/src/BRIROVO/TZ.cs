/*
 * Plain data holder with a title string, a value string and a readOnlyValue flag; it has no
 * behavior of its own.
 */
using RallaVel;
using Tools;
using System.Windows.Forms;
using MyControls;
using Templet;
using OperatorLog;

namespace BRIROVO
{
    public class TZ
    {
        public string title;
        public string value;
        public bool readOnlyValue;
    }
}
