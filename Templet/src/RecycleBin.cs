/*
 * Moves a file or folder to the Windows Recycle Bin through the shell's SHFileOperation. Delete
 * fills the marshalled struct with a delete request that allows undo and skips the confirmation
 * prompt. It returns the shell's result code, where 0 means success.
 */
using System;
using System.Runtime.InteropServices;

using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Permissions;

namespace Templet
{
    public class RecycleBin
    {
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int SHFileOperation(
            [In, Out]_SHFILEOPSTRUCT str
            );

        /// <summary>
        /// Sequential layout with Unicode strings must keep these fields in the same order as the
        /// native SHFILEOPSTRUCT, or the shell reads the wrong members.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class _SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public uint wFunc;
            public string pFrom;
            public string pTo;
            public ushort fFlags;
            public int fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }
        private const int FO_DELETE = 3;
        private const ushort FOF_NOCONFIRMATION = 0x0010;
        private const ushort FOF_ALLOWUNDO = 0x0040;
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static int Delete(string path)
        {
            _SHFILEOPSTRUCT str = new _SHFILEOPSTRUCT();
            str.wFunc = FO_DELETE;
            // pFrom is a list of null-terminated paths ended by an extra null. The appended '\0'
            // and the terminator added by marshalling give that double null, so the path is read
            // as a one-item list.
            str.pFrom = path + '\0';
            str.pTo = null;
            str.fFlags = FOF_NOCONFIRMATION | FOF_ALLOWUNDO;
            return SHFileOperation(str);
        }
    }
}
