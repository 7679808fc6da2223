/*
 * Declares the delegate type that passes a text description of a database change.
 */
using Common;
using System.Data.OleDb;
using System.Windows.Forms;
namespace BRIROVO
{
    public delegate void DBChangeHandler(string changeInfo);
}
