using System;
using System.Runtime.InteropServices;

namespace LORVITRA.Win32.Interop
{
    /// <summary>
    /// Calls into gdi32.dll
    /// </summary>
    public static class Gdi32
    {
        public enum TernaryRasterOperations : uint
        {
            /// <summary>
            /// Copies the source pixels to the destination unchanged.
            /// </summary>
            SRCCOPY = 0x00CC0020
        }

        /// <summary>
        /// Returns false on failure; SetLastError lets Marshal.GetLastWin32Error report the cause.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int width, int height,
            IntPtr hdcSource, int xSource, int ySource, TernaryRasterOperations rasterOperation);
    }
}
