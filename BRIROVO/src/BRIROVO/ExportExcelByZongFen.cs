/*
 * Declares an empty class in the BRIROVO namespace that has no members.
 */
using Common;
using System.Windows.Forms;

namespace BRIROVO
{
    class ExportExcelByZongFen
    {
        
    }
}
