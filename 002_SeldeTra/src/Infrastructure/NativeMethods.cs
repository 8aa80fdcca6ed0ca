/*
 * Declares P/Invoke bindings to User32.dll for focusing, showing and flashing a window, with
 * window handles passed as int.
 */
using System.Runtime.InteropServices;

namespace SeldeTra.Infrastructure
{
    class NativeMethods
    {
        [DllImport("User32.dll")]
        public static extern int SetForegroundWindow(int hWnd);

        [DllImport("User32.dll")]
        public static extern int ShowWindow(int hWnd, int nCmdShow);

        [DllImport("User32.dll")]
        public static extern int FlashWindow(int hWnd, bool bInvert);
        /// <summary>
        /// Value for the nCmdShow argument of ShowWindow.
        /// </summary>
        public const int SwRestore = 1;
    }
}
