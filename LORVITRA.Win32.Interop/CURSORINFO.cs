using System;
using System.Runtime.InteropServices;

namespace LORVITRA.Win32.Interop
{
    /// <summary>
    /// The cursor state GetCursorInfo fills in; cbSize must hold the structure's size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CURSORINFO
    {
        public int cbSize;
        public int flags;
        public IntPtr hCursor;
        public POINT ptScreenPos;
    }
}
