/*
 * Internal enum of four navigation keys: Left, Right, Home and End.
 */
using System;
using System.Windows.Forms;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    #region Enum
    internal enum keyPressed
    {
        Left,Right,Home,End
    };
    #endregion
}
