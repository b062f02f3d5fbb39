using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A button of the side bar that runs its action when clicked: the main form's application buttons
    /// (ApplicationButtonsManager).
    /// </summary>
    public class ActionExecutingToolBarItem : Button, IActionExecutingToolBarItem
    {
        public ActionExecutingToolBarItem(string name, Ralsanex.Kernos.Framework.Core.Action action)
        {
            Name = name;
            Action = action;
        }

        public ToolBarItemID ID
        {
            get { return new ToolBarItemID(Name); }
        }

        public Ralsanex.Kernos.Framework.Core.Action Action { get; set; }

        public int Row { get; set; }
        public int Column { get; set; }
        public int NumberOfRows { get; set; }
        public int NumberOfColumns { get; set; }
        public Image PressedImage { get; set; }
        public Image DisabledImage { get; set; }
        public Image HoverImage { get; set; }
        public bool TransparentImage { get; set; }
        public Point TransparentPixelPosition { get; set; }
        public ImageAndTextRelation ImageTextRelation { get; set; }
        public bool RadioButtonMode { get; set; }
        public bool Checked { get; set; }

        public Color ButtonBackColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public Color ButtonHoverColor
        {
            get { return FlatAppearance.MouseOverBackColor; }
            set { FlatAppearance.MouseOverBackColor = value; }
        }

        public Color ButtonBorderColor
        {
            get { return FlatAppearance.BorderColor; }
            set { FlatAppearance.BorderColor = value; }
        }

        public Color ButtonBorderHoverColor { get; set; }

        public Size ButtonSize
        {
            get { return Size; }
            set { Size = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Action != null)
            {
                Action.Execute();
            }
        }
    }
}
