using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface Definition for the MuxGridNode
    /// </summary>
    public interface IMuxGridNode
    {
        #region Properties

        /// <summary>
        /// Gets the reference to the GDI+ Control
        /// </summary>
        Control Control { get; }

        /// <summary>
        /// Enables and Disables the Button
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or Sets the Visible Property
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets or Sets the Text Property
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Gets or Sets the Button's Bounding Rect Area
        /// </summary>
        Rectangle Bounds { get; set; }

        /// <summary>
        /// Gets or Sets the Button's Tag
        /// </summary>
        Object Tag { get; set; }

        /// <summary>
        /// Gets or Sets the Button's Text Alignment
        /// </summary>
        ContentAlignment TextAlign { get; set; }

        /// <summary>
        /// Gets or Sets the Button's Image
        /// </summary>
        Image Image { get; set; }

        /// <summary>
        /// Gets or Sets the Button's Image Alignment
        /// </summary>
        ContentAlignment ImageAlign { get; set; }

        /// <summary>
        /// Gets or Sets the Button's Background Color
        /// </summary>
        Color BackColor { get; set; }

        /// <summary>
        /// The second backcolor if to be used in the gradient
        /// </summary>
        Color BackColor2 { get; set; }

        /// <summary>
        /// Gets or Sets the GloassyButton Background Color When Disabled
        /// </summary>
        Color DisabledBackColor { get; set; }

        /// <summary>
        /// Gets or Sets the GloassyButton Foreground Color When Disabled
        /// </summary>
        Color DisabledForeColor { get; set; }

        /// <summary>
        /// Gets or Sets the Button Foreground Color
        /// </summary>
        Color ForeColor { get; set; }

        /// <summary>
        /// Gets or Sets the Button Font
        /// </summary>
        System.Drawing.Font Font { get; set; }

        /// <summary>
        /// Gets and Sets the column position
        /// </summary>
        int Column { get; set; }

        /// <summary>
        /// Gets and sets the Row position
        /// </summary>
        int Row { get; set; }

        /// <summary>
        /// Sets the readonly property.  If set to true the node is still selected but its
        /// selection can not be altered.  There must be at least one readonly node (the start node)
        /// and one writeable node in the list (the end node)
        /// </summary>
        bool ReadOnly { get; set; }

        /// <summary>
        /// Returns all the nodes to the left of the selected node
        /// </summary>
        MuxGridNodeList SourceNodeList { get; }

        /// <summary>
        /// Gets the list of nodes which contains only the direct path from source to destination 
        /// </summary>
        MuxGridNodeList DestinationNodeList{ get; }

        /// <summary>
        /// Returns the Parent of the Node
        /// </summary>
        IMuxGrid ParentMuxGrid { get; set; }

        /// <summary>
        /// Returns the Selection Status of the Node
        /// </summary>
        bool Selected { get; set; }

        #endregion

        #region Events
      
        /// <summary>
        /// Fires whenever the Selected attribute with changed
        /// </summary>
        event EventHandler SelectionChanged;

        /// <summary>
        /// Fires whenever the selected/unselected is committed to XGUI
        /// </summary>
        event EventHandler SelectionChangedCommited;

        #endregion
    }
}
