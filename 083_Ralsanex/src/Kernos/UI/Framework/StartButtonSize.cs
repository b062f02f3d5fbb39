using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Small or large start button.
    /// </summary>
    public enum StartButtonSize
    {
        Small,
        Large,
        // 112's Ethernet side bar: the regular (large) button.
        Regular = Large,
        // The OLM application's (064) side bar: the normal (large) button.
        Normal = Large,
    }
}
