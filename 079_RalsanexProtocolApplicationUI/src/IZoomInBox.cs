using System;
using Ralsanex.Kernos.Framework.Core;
using Action = Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface definition for the ZoomInBox
    /// </summary>
    public interface IZoomInBox
    {
        #region Properties
        
        /// <summary>
        /// Gets and Sets the Button's Bounding Rect Area
        /// </summary>
        System.Drawing.Rectangle Bounds { get; set;}

        /// <summary>
        /// Enables and Disables the Button
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Allows user to toggle the visibility of the button
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets or Sets the Text Property
        /// </summary>
        string Text { get; set;}

        /// <summary>
        /// Gets or Sets the Test Expert Button's Action
        /// </summary>
        Action Action { get; set;}
		#endregion
	}

}
