using System;
using System.Runtime.InteropServices;

namespace Alvolix.Utils
{
    /// <summary>
    /// WindowPlacement - reads another program's window placement (user32 GetWindowPlacement).
    /// Off Windows there is no such call and the values are left as they are.
    /// </summary>
    public class WindowPlacement
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct WINDOWPLACEMENT
        {
            public int length, flags, showCmd, minX, minY, maxX, maxY, left, top, right, bottom;
        }

        [DllImport("user32.dll")]
        private static extern bool GetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT wp);

        public IntPtr Hwnd;

        /// <summary>
        /// flags and showCmd as Windows gives them; x1, y1 the restored window's left and top;
        /// max_position_x the left of the maximized window. False if not read.
        /// </summary>
        public bool GetPlacement(ref int flags, ref int showCmd, ref int x1, ref int y1, ref int max_position_x)
        {
            if (!Volid.IsWindows || Hwnd == IntPtr.Zero)
                return false;
            WINDOWPLACEMENT wp = new WINDOWPLACEMENT();
            wp.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
            if (!GetWindowPlacement(Hwnd, ref wp))
                return false;
            flags = wp.flags;
            showCmd = wp.showCmd;
            x1 = wp.left;
            y1 = wp.top;
            max_position_x = wp.maxX;
            return true;
        }

    }// End WindowPlacement.
}
