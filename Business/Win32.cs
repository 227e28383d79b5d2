/*
 * Imports from user32 and message constants. Calling ReleaseCapture and then SendMessage with
 * WM_SYSCOMMAND and SC_MOVE plus HTCAPTION starts a system move of the window, as when its caption
 * is dragged.
 */
using System;
using System.Runtime.InteropServices;

namespace Business
{
    public class Win32
    {
        public const UInt32 SC_MOVE = 0xF010;
        public const UInt32 HTCAPTION = 0x0002;
        public const UInt32 WM_SYSCOMMAND = 0x0112;
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
    }
}
