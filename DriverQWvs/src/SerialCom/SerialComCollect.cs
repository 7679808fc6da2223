/*
 * Fills the list with serial ports reported by SerialCom.dll. Search opens an enumeration handle
 * and reads the port count. It copies each entry by index into a Comport buffer, appends a
 * SerialComItem built from it, then closes the handle. Entries are added to whatever the list
 * already holds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DriverQWvs.SerialCom
{
    public class SerialComCollect:List<SerialComItem>
    {

         [DllImport("SerialCom.dll", EntryPoint = "EnumSerialCom")]
         private static extern IntPtr EnumSerialCom();

         [DllImport("SerialCom.dll", EntryPoint = "CloseEnum")]
         private static extern void CloseEnum(IntPtr handle);

         [DllImport("SerialCom.dll", EntryPoint = "GetSearialComCount")]
         private static extern int GetSearialComCount(IntPtr handle);

         [DllImport("SerialCom.dll", EntryPoint = "GetComPortInfo")]
         private static extern bool GetComPortInfo(IntPtr handle, int idx, ref  Comport pOutComport);

         /// <summary>
         /// Pack = 1 and the default ANSI char marshaling lay out a 256-byte name followed directly
         /// by a 4-byte int, 260 bytes in all.
         /// </summary>
         [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct Comport
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[]  comname;

            public int port;
        };

        public bool Search()
        {
            IntPtr handle = EnumSerialCom();
            // With a count of zero the loop is skipped and the handle is still closed.
            int count = GetSearialComCount(handle);
            for (int i = 0; i < count; i++)
            {

                Comport comport;
                comport = new Comport();
                GetComPortInfo(handle, i, ref comport);
                SerialComItem item = new SerialComItem();
                // The name ends at the first NUL of the 256-char buffer.
                item.comname=new string(comport.comname).Split('\0')[0];
                item.port = comport.port;
                this.Add(item);
            }

            CloseEnum(handle);
            return true;

        }

        
    }

   
   
}
