using System;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A single button or one that toggles between two states.
    /// </summary>
    public enum StartButtonStyle
    {
        Single,
        TwoState,
        // The narrow two-state button of the protocol application's side bar.
        Thin,
    }
}
