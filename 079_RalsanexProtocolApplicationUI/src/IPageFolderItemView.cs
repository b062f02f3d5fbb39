using System;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// UI item view used to present a PageFolder Item 
    /// </summary>
    public interface IPageFolderItemView : IApplicationViewContent
    {
        #region Properties

        /// <summary>
        /// Sets the display text property
        /// </summary>
        string DisplayText { set; }

        /// <summary>
        /// Sets the Back color property
        /// </summary>
        Color BackColor { set; }

        /// <summary>
        /// Sets the Enabled property
        /// </summary>
        bool Enabled { set; }

        /// <summary>
        /// Sets the Font property
        /// </summary>
        Font Font { set; }

        /// <summary>
        /// Sets the Fore color property
        /// </summary>
        Color ForeColor { set; }

        /// <summary>
        /// Sets the HoverBackColor1 property
        /// </summary>
        Color HoverBackColor1 { set; }

        /// <summary>
        /// Sets the HoverBackColor2 property
        /// </summary>
        Color HoverBackColor2 { set; }

        /// <summary>
        /// Sets the Image property
        /// </summary>
        Image Image { set; }

        /// <summary>
        /// Sets the ImageAlign property
        /// </summary>
        ContentAlignment ImageAlign { set; }

        /// <summary>
        /// Sets the SelectedBackColor1 property
        /// </summary>
        Color SelectedBackColor1 { set; }

        /// <summary>
        /// Sets the SelectedBackColor2 property
        /// </summary>
        Color SelectedBackColor2 { set; }

        /// <summary>
        /// Sets the TextAlign property
        /// </summary>
        ContentAlignment TextAlign { set; }

        /// <summary>
        /// Sets the ViewID
        /// </summary>
        ViewID ViewID { set; }

        #endregion

        #region Methods

        /// <summary>
        /// When the view is loaded, this event informs the user that the view has been loaded 
        /// </summary>
        void OnViewLoaded(ViewID viewIDLoaded);

        #endregion

        #region Events

        /// <summary>
        /// Fired when the user hits the page folder item
        /// </summary>
        event EventHandler OnClick;

        #endregion
    }
}
