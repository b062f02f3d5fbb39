namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    #region Using Directives

    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    #endregion
    // struct defining any mouse / keyboard / hardware input
    [StructLayout(LayoutKind.Sequential)]
    internal struct INPUT
    {
        public int type;
        public MOUSEKEYBDHARDWAREINPUT mkhi;
    }
}
