namespace LORVITRA.Win32.Interop
{
    public struct POINT
    {
        /// <summary>
        /// Two 4-byte ints; update this if fields are added or retyped.
        /// </summary>
        public const int Size = 8;
        public int x;
        public int y;

        public POINT(int X, int Y)
        {
            x = X;
            y = Y;
        }
    }
}
