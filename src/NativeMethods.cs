using System;
using System.Runtime.InteropServices;

namespace ScoreStat
{
    /// <summary>
    /// The Win32 calls InitConsole makes to open and place the console window.
    /// </summary>
    static class NativeMethods
    {
        [DllImport("kernel32")]
        public static extern bool AllocConsole();

        [DllImport("user32", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
    }
}
