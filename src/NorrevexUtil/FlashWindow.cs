using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Draws the user's attention to a window whose work has finished.
    /// </summary>
    public static class FlashWindow
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        private const uint FLASHW_ALL = 3;
        private const uint FLASHW_TIMERNOFG = 12;

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// On Windows the caption and taskbar button flash until the window comes to the
        /// foreground. Elsewhere (Mono on X11 has no user32) the window is raised and activated.
        /// A hidden, disposed or already active window is left alone.
        /// </summary>
        public static void Flash(Form forma)
        {
            if (forma == null || forma.IsDisposed || !forma.IsHandleCreated || !forma.Visible)
                return;
            if (forma.InvokeRequired)
            {
                forma.BeginInvoke(new Action<Form>(Flash), forma);
                return;
            }
            if (Form.ActiveForm == forma)
                return;

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                FLASHWINFO fi = new FLASHWINFO();
                fi.cbSize = (uint)Marshal.SizeOf(fi);
                fi.hwnd = forma.Handle;
                fi.dwFlags = FLASHW_ALL | FLASHW_TIMERNOFG;
                FlashWindowEx(ref fi);
                return;
            }

            // Toggling TopMost raises the window above the others without leaving it on top.
            if (!forma.TopMost)
            {
                forma.TopMost = true;
                forma.TopMost = false;
            }
            forma.Activate();
        }
    }
}
