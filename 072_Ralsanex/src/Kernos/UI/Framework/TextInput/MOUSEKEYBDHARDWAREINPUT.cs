namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    #region Using Directives

    using System.Runtime.InteropServices;
    #endregion
    // union of a mouse, keyboard or hardware input: the three share the same memory
    [StructLayout(LayoutKind.Explicit)]
    internal struct MOUSEKEYBDHARDWAREINPUT
    {
        [FieldOffset(0)]
        public MOUSEINPUT mi;
        [FieldOffset(0)]
        public KEYBDINPUT ki;
        [FieldOffset(0)]
        public HARDWAREINPUT hi;
    }
}
