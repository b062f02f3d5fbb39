using System;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// UI control view for a test application push-down button
    /// </summary>
    public interface ITestApplicationPushDownButtonViewControl : IApplicationControl, IApplicationViewItemContainer<IApplicationUIFactory>, IApplicationViewContent
    {
        #region Properties

        /// <summary>
        /// Assigns the button text
        /// </summary>
        string Text { set; }

        /// <summary>
        /// Assigns the button image
        /// </summary>
        Image Image { set; }

        /// <summary>
        /// Assigns whether the button is selected
        /// </summary>
        bool Selected { set; }

        /// <summary>
        /// Assigns whether the button is enabled
        /// </summary>
        bool Enabled { set; }

        /// <summary>
        /// Assigns whether the button is visible
        /// </summary>
        bool Visible { set; }

        #endregion

        #region Events

        /// <summary>
        /// Fired when the selection of the button has changed
        /// </summary>
        event EventHandler SelectedChanged;

        #endregion
    }
}
