/*
 * Holds the settings for a shared toolbar item: its grid position and an internal name, both
 * freely readable and writable.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
#endregion

namespace Ralsanex.Protocol.Application.UI
{
    public class ToolBarItemSharedUIItemConfiguration : ISharedUIItemConfiguration
    {
        #region Properties

        public GridPosition Position { get; set; }

        public String InternalName { get; set; }
        
        #endregion
    }
}
