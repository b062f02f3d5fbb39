using System;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view for the Tool Bar Item Primary Behaviors
	/// </summary>
	public interface IToolBarItemView : IApplicationViewContent
	{
		#region Properties

		/// <summary>
		/// Sets the display text property on the Tool Bar Item
		/// </summary>
		string DisplayText { set; }

		/// <summary>
		/// Assigns the icon image associated with the Tool Bar Item
		/// </summary>
		Image Icon { set; }

		/// <summary>
		/// Assigns the Tool Bar Item backgroup color
		/// </summary>
		Color BackColor { set; }

		/// <summary>
		/// Assigns the Tool Bar Item button background color
		/// </summary>
		Color ButtonBackColor { set; }

		/// <summary>
		/// Assigns the Tool Bar Item button border color
		/// </summary>
		Color ButtonBorderColor { set; }

		/// <summary>
		/// Assigns the Tool Bar Item button mouse hover border color
		/// </summary>
		Color ButtonBorderHoverColor { set; }

		/// <summary>
		/// Assigns the Tool Bar Item button mouse hover color
		/// </summary>
		Color ButtonHoverColor { set; }

		/// <summary>
		/// Assigns the button dimensions
		/// </summary>
		Size ButtonSize { set; }

		/// <summary>
		/// Assigns the Tool Bar Item image when disabled
		/// </summary>
		Image DisabledImage { set; }

		/// <summary>
		/// Assigns and returns the Enabled state of the Tool Bar button
		/// </summary>
		bool Enabled { set; }

		/// <summary>
		/// Assigns the Tool Bar Item string associated font
		/// </summary>
		Font Font { set; }

		/// <summary>
		/// Assigns Tool Bar Item string associated foreground color
		/// </summary>
		Color ForeColor { set; }

		/// <summary>
		/// Assigns the mouse hover image associated with the Tool Bar Button feature
		/// </summary>
		Image HoverImage { set; }

		/// <summary>
		/// Assigns the number of columns that make up the Tool Bar button grid
		/// </summary>
		int NumberOfColumn { set; }

		/// <summary>
		/// Assigns the number of rows that make up the Tool Bar button grid
		/// </summary>
		int NumberOfRow { set; }

		/// <summary>
		/// Assigns the mouse hover and button click associated image
		/// </summary>
		Image PressedImage { set; }

		/// <summary>
		/// Assigns whether the Tool Bar button should be transparent 
		/// </summary>
		bool TransparentImage { set; }

		/// <summary>
		/// Assigns the pixel location of the transparent color
		/// The transparent color will be the color at the specified
		/// pixel position
		/// </summary>
		Point TransparentPixelPosition { set; }

		#endregion

		#region Events
		
		/// <summary>
		/// On Click event fired when the Tool Bar Button is clicked
		/// </summary>
		event EventHandler OnClick;

		#endregion
        /// <summary>
        /// Assigns whether the ToolBarItem will behave like a radio button
        /// </summary>
        Boolean RadioButtonMode { set; }

        /// <summary>
        /// Assigns whether the ToolBarItem radio button will have a checkmark
        /// </summary>
        Boolean Checked { set; }
	}
}
