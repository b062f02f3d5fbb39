namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    #region Using Directives

    using System;
    using System.Runtime.InteropServices;
    #endregion
    // struct defining a keyboard input
    [StructLayout(LayoutKind.Sequential)]
    internal struct KEYBDINPUT
    {
        public ushort wVk;
        public ushort wScan;
        public uint dwFlags;
        public uint time;
        public IntPtr dwExtraInfo;
    }
}
