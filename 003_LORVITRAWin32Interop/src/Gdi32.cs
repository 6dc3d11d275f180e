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
            SRCCOPY = 0x00CC0020,
            SRCPAINT = 0x00EE0086,
            SRCAND = 0x008800C6,
            SRCINVERT = 0x00660046,
            BLACKNESS = 0x00000042,
            WHITENESS = 0x00FF0062
        }

        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int width, int height,
            IntPtr hdcSource, int xSource, int ySource, TernaryRasterOperations rasterOperation);
    }
}
