/*
 * Sequential layout keeps these fields in declared order, as native interop marshalling of this
 * input record expects.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    #region Using Directives

    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    #endregion
    // struct defining a low-level hardware input
    [StructLayout(LayoutKind.Sequential)]
    internal struct HARDWAREINPUT
    {
        public int uMsg;
        public short wParamL;
        public short wParamH;
    }
}
