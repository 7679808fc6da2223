/*
 * Drives one or two clock windows from a single time value and an optional sound, and keeps their
 * placement and colors in the settings sections named by cfg0 and cfg1. The constructor places
 * clockfrm0 on the first screen and then loads the settings. Show reloads the settings before
 * showing the windows and saves them when hiding; Close saves them as well. Every SetNowTime or
 * AddTimeSecond call pushes the time held in dt to each existing clock window, and Invalidate asks
 * those windows to redraw.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Media;
using System.IO;

namespace BRIROVO
{
    public class ClockFrmImpl:MScreenFrmImpl
    {
        /// <summary>
        /// LoadConfig loads the configured sound into this player, PlayClockSound plays it, and
        /// Show(false) stops it when the windows are hidden.
        /// </summary>
        SoundPlayer player;

        ClockFrm clockfrm0;
        ClockFrm clockfrm1;
        /// <summary>
        /// Settings section names for clockfrm0 and clockfrm1; every read and write in LoadConfig
        /// and SaveConfig is keyed by them.
        /// </summary>
        string cfg0;
        string cfg1;
        /// <summary>
        /// Holds the path of the loaded sound, or an empty string when the configured file does not
        /// exist; PlayClockSound does nothing while it is empty.
        /// </summary>
        string clockSound;

        public ClockFrmImpl(Form1 parentfrm, string cfg0, string cfg1)
            : base(parentfrm)
        {
            this.cfg0 = cfg0;
            this.cfg1 = cfg1;

            player = new SoundPlayer();

            clockfrm0 = new ClockFrm(parentfrm, cfg0);
            clockfrm0.Visible = false;
            // BaseX and BaseY hold the first screen's top-left corner, so the X and Y settings are
            // offsets from that screen rather than desktop coordinates.
            clockfrm0.BaseX = Screen.AllScreens[0].Bounds.Left;
            clockfrm0.BaseY = Screen.AllScreens[0].Bounds.Top;
            // A manual start position makes the Location set in LoadConfig take effect instead of
            // a position chosen by the system.
            clockfrm0.StartPosition = FormStartPosition.Manual;
            frm0 = clockfrm0;
            ImplList.Add(this);

            // Settings are read only after clockfrm0 exists, because LoadConfig writes its
            // location, size and colors.
            LoadConfig();
        }

        public void LoadConfig()
        {
            Templet.IniFiles sysIni = Program.sysIni.iniFiles;

            clockSound = sysIni.ReadSoundFile(cfg0, "clockSound", "");
            // A path that does not exist is replaced by an empty string, which turns
            // PlayClockSound off. An existing file is loaded now, so a later play does not have to
            // load it first.
            if (File.Exists(clockSound))
            {
                player.SoundLocation = clockSound;
                player.Load();
            }
            else
            {
                clockSound = "";
            }

            int x = sysIni.ReadInteger(cfg0, "X", 0);
            int y = sysIni.ReadInteger(cfg0, "Y", 0);
            // Example: with the first screen's left edge at 1920 and X = 100, the window lands at
            // x = 2020. SaveConfig subtracts the same base, so the saved value goes back to 100.
            clockfrm0.Location = new Point(clockfrm0.BaseX+x, clockfrm0.BaseY+y);
            int width = sysIni.ReadInteger(cfg0, "width", 0);
            int height = sysIni.ReadInteger(cfg0, "height", 0);
            // A width or height of 0 maximizes the window, and 0 is also the default when a key is
            // missing. SaveConfig writes 0 for both values while the window is maximized, so the
            // next LoadConfig maximizes it again.
            if (width == 0 || height == 0)
            {
                clockfrm0.WindowState = FormWindowState.Maximized;
            }
            else
            {
                clockfrm0.Size = new Size(width, height);
            }

            // Each color read falls back to the helper's current color, so a missing key leaves
            // that color unchanged.
            clockfrm0.clockHelper.HourHandColor = sysIni.ReadARGB(cfg0, "HourHandColor", clockfrm0.clockHelper.HourHandColor);
            clockfrm0.clockHelper.MinuteHanColor = sysIni.ReadARGB(cfg0, "MinuteHanColor", clockfrm0.clockHelper.MinuteHanColor);
            clockfrm0.clockHelper.SecondHandColor = sysIni.ReadARGB(cfg0, "SecondHandColor", clockfrm0.clockHelper.SecondHandColor);
            clockfrm0.clockHelper.DotColor = sysIni.ReadARGB(cfg0, "DotColor", clockfrm0.clockHelper.DotColor);
            clockfrm0.clockHelper.FontColor = sysIni.ReadARGB(cfg0, "FontColor", clockfrm0.clockHelper.FontColor);
            clockfrm0.clockHelper.BorderColor = sysIni.ReadARGB(cfg0, "BorderColor", clockfrm0.clockHelper.BorderColor);
            clockfrm0.clockHelper.ClockBackColor = sysIni.ReadARGB(cfg0, "ClockBackColor", clockfrm0.clockHelper.ClockBackColor);
            string imgfile = sysIni.ReadString(cfg0, "ClockBackImagfile", "");
            clockfrm0.clockHelper.SetBackImage(imgfile);

            if (clockfrm1!=null)
            {
                x = sysIni.ReadInteger(cfg1, "X", 0);
                y = sysIni.ReadInteger(cfg1, "Y", 0);
                clockfrm1.Location = new Point(clockfrm1.BaseX+x, clockfrm1.BaseY+y);
                // Unlike clockfrm0, missing size keys here default to 100 by 200 instead of
                // maximizing the window; only an explicit 0 maximizes it.
                width = sysIni.ReadInteger(cfg1, "width", 100);
                height = sysIni.ReadInteger(cfg1, "height", 200);
                if (width == 0 || height == 0)
                {
                    clockfrm1.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    clockfrm1.Size = new Size(width, height);
                }
            }
        }

        public void SaveConfig()
        {
            Templet.IniFiles sysIni = Program.sysIni.iniFiles;
            
            // Positions are stored as offsets from each window's base corner, which is the inverse
            // of what LoadConfig does.
            sysIni.WriteInteger(cfg0, "X", clockfrm0.Location.X - clockfrm0.BaseX);
            sysIni.WriteInteger(cfg0, "Y", clockfrm0.Location.Y - clockfrm0.BaseY);
            sysIni.WriteInteger(cfg0, "width", clockfrm0.WindowState == FormWindowState.Maximized ? 0 : clockfrm0.Size.Width);
            sysIni.WriteInteger(cfg0, "height", clockfrm0.WindowState == FormWindowState.Maximized ? 0 : clockfrm0.Size.Height);

            if (frm1!=null)
            {
                sysIni.WriteInteger(cfg1, "X", clockfrm1.Location.X-clockfrm1.BaseX);
                sysIni.WriteInteger(cfg1, "Y", clockfrm1.Location.Y - clockfrm1.BaseY);
                // The second window's size is written as its current size, whatever its window
                // state.
                sysIni.WriteInteger(cfg1, "width", clockfrm1.Size.Width);
                sysIni.WriteInteger(cfg1, "height", clockfrm1.Size.Height);
            }

            // These keys must match the ones LoadConfig reads, including the spelling
            // MinuteHanColor, or saved colors are not found on the next load.
            sysIni.WriteARGB(cfg0, "HourHandColor", clockfrm0.clockHelper.HourHandColor);
            sysIni.WriteARGB(cfg0, "MinuteHanColor", clockfrm0.clockHelper.MinuteHanColor);
            sysIni.WriteARGB(cfg0, "SecondHandColor", clockfrm0.clockHelper.SecondHandColor);
            sysIni.WriteARGB(cfg0, "DotColor", clockfrm0.clockHelper.DotColor);
            sysIni.WriteARGB(cfg0, "FontColor", clockfrm0.clockHelper.FontColor);
            sysIni.WriteARGB(cfg0, "BorderColor", clockfrm0.clockHelper.BorderColor);
            sysIni.WriteARGB(cfg0, "ClockBackColor", clockfrm0.clockHelper.ClockBackColor);
            string imgfile = sysIni.ReadString(cfg0, "ClockBackImagfile", "");
            clockfrm0.clockHelper.SetBackImage(imgfile);
        }

        /// <summary>
        /// Time shown by the clock windows. AddTimeSecond advances it from its last value, not from
        /// the system clock, so it follows real time only while a caller ticks it each second or
        /// resets it with SetNowTime.
        /// </summary>
        DateTime dt = DateTime.Now;
        /// <summary>
        /// Resets the shared time to the system clock and passes it to every existing clock window.
        /// </summary>
        public void SetNowTime()
        {
            dt = DateTime.Now;
            clockfrm0.clockHelper.Time = dt;
            if (clockfrm1!=null)
            {
                clockfrm1.clockHelper.Time = dt;
            }
        }

        /// <summary>
        /// Works like the overload above but takes a time from the caller, which also becomes the
        /// base for later AddTimeSecond calls.
        /// </summary>
        public void SetNowTime(DateTime dt)
        {
            this.dt = dt;
            clockfrm0.clockHelper.Time = dt;
            if (clockfrm1 != null)
            {
                clockfrm1.clockHelper.Time = dt;
            }
        }

        public void AddTimeSecond()
        {
            // Example: starting from 12:00:59, one call gives 12:01:00; DateTime carries the
            // minute and hour over.
            dt = dt.AddSeconds(1);
            clockfrm0.clockHelper.Time = dt;
            if (clockfrm1 != null)
            {
                clockfrm1.clockHelper.Time = dt;
            }
        }

        public void Invalidate()
        {
            clockfrm0.Invalidate();
            if (clockfrm1 != null)
            {
                clockfrm1.Invalidate();
            }
        }

        /// <summary>
        /// Loading before base.Show means the windows appear already in their saved place and size.
        /// On hiding, the current layout is saved and any playing sound is stopped before
        /// base.Show(false) runs.
        /// </summary>
        public override void Show(bool bShow)
        {
            if (bShow)
            {
                LoadConfig();
            }
            else
            {
                SaveConfig();
                player.Stop();
            }
            base.Show(bShow);
        }

        /// <summary>
        /// Stop cancels any sound already playing, then PlaySync blocks the calling thread until
        /// the sound ends.
        /// </summary>
        public void PlayClockSound()
        {
            if (!String.IsNullOrEmpty(clockSound))
            {
                player.Stop();
                player.PlaySync();
            }
        }

        /// <summary>
        /// Saves the layout on every close, just as Show(false) does when the windows are hidden.
        /// </summary>
        public override void Close()
        {
            SaveConfig();
            base.Close();
        }
    }
}
