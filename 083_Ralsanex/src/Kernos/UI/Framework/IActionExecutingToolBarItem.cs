namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A tool bar item that runs its action when pressed.
    /// </summary>
    public interface IActionExecutingToolBarItem : IToolBarItem
    {
        Ralsanex.Kernos.Framework.Core.Action Action { get; set; }

        /// <summary>
        /// The grid cell of the item and the cells it spans.
        /// </summary>
        int Row { get; set; }
        int Column { get; set; }
        int NumberOfRows { get; set; }
        int NumberOfColumns { get; set; }

        /// <summary>
        /// The images of the normal, pressed, disabled and hovered states.
        /// </summary>
        System.Drawing.Image Image { get; set; }
        System.Drawing.Image PressedImage { get; set; }
        System.Drawing.Image DisabledImage { get; set; }
        System.Drawing.Image HoverImage { get; set; }

        /// <summary>
        /// When set, the colour of the images' pixel at TransparentPixelPosition is drawn transparent.
        /// </summary>
        bool TransparentImage { get; set; }
        System.Drawing.Point TransparentPixelPosition { get; set; }

        System.Drawing.Color BackColor { get; set; }
        System.Drawing.Color ForeColor { get; set; }
        System.Drawing.Font Font { get; set; }
        System.Drawing.Color ButtonBackColor { get; set; }
        System.Drawing.Color ButtonHoverColor { get; set; }
        System.Drawing.Color ButtonBorderColor { get; set; }
        System.Drawing.Color ButtonBorderHoverColor { get; set; }
        System.Drawing.Size ButtonSize { get; set; }

        /// <summary>
        /// In radio button mode a press checks the item and unchecks the other such items; a
        /// checked item is drawn pressed.
        /// </summary>
        bool RadioButtonMode { get; set; }
        bool Checked { get; set; }
    }
}
