namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    #region Using Directives

    using System;
    using System.Runtime.InteropServices;
    #endregion
    // struct defining a mouse input
    [StructLayout(LayoutKind.Sequential)]
    internal struct MOUSEINPUT
    {
        public int dx;
        public int dy;
        public uint mouseData;
        public uint dwFlags;
        public uint time;
        public IntPtr dwExtraInfo;
    }
}
