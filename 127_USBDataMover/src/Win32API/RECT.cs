namespace USBDataMover.Win32API
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Window rectangle filled by USER32.GetWindowRect, in screen coordinates.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
