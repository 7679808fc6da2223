/*
 * Runs a batch file or other program from its own folder with the given argument string and blocks
 * until it exits; exceptions are written to the console, and the process object, once created, is
 * closed and disposed in the finally block.
 */
using System;
using System.IO;
using System.Diagnostics;
namespace Tools
{
    public class DoExcutebat
    {
        /// <summary>
        /// filebat,..batÀ˘‘⁄ŒÔ¿ÌŒª÷√,Arguments,Œ™≤Œ ˝ ÷≤·¿Ô√Ê”≥…‰◊÷∑˚¥Æ◊˜Œ™≤Œ ˝
        /// </summary>
        /// <param name="filebat"></param>
        /// <param name="Arguments"></param>
        public static void Run(string filebat, string Arguments)
        {
            Process p = null;
            try
            {
                // Splitting the path lets the process start with its working directory set to the
                // file's folder, while FileName holds only the bare name.
                string dir = Path.GetDirectoryName(filebat); 
                string bat = Path.GetFileName(filebat); 

                p = new Process();
                p.StartInfo.WorkingDirectory = dir;
                p.StartInfo.FileName = bat;
                p.StartInfo.Arguments = Arguments;
                p.StartInfo.CreateNoWindow = false;
                p.Start();
                // Blocks the caller until the started process ends, so a program that never exits
                // hangs this call.
                p.WaitForExit(); 
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Occurred :{0},{1}", ex.Message, ex.StackTrace.ToString());

            }
            finally
            {
                if (p != null)
                {
                    p.Close();
                    p.Dispose();
                }
            }
        }

    }
}
