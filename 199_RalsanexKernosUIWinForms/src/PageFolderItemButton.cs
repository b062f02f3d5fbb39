/*
 * Owner-drawn button that shows one PageFolderItem inside a PageFolder and reports clicks through
 * SelectionChange. Setting AssociatedPageFolderItem copies the item's look onto the button, but
 * each paint reads the item and the parent folder again. A paint runs in a fixed order: parent
 * background, gradient background with border, image, text, then the focus rectangle. Each layer
 * covers the ones drawn before it. The isMouseDown flag is shared by the mouse handlers and the
 * background painter: it picks the pressed colours and decides whether OnMouseUp or OnClick raises
 * SelectionChange.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    internal sealed class PageFolderItemButton : Button, ITypedCollectionBaseItem<PageFolder>
    {
        #region Member Variables

        /// <summary>
        /// The source of all painting data; it must be set before the button paints, because the
        /// paint code reads it without null checks.
        /// </summary>
        private PageFolderItem item;
        /// <summary>
        /// True from a left press on an enabled button until the release or until the mouse leaves.
        /// </summary>
        private bool isMouseDown = false;
        /// <summary>
        /// Starts at 1×1, so images come from the 100% slot until ScaleFactor is set.
        /// </summary>
        private ScaleFactor scaleFactor = new ScaleFactor(new SizeF(1, 1));

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Constructor
        /// </summary>
        public PageFolderItemButton()
        {
            // Each paint redraws the parent background and then every layer, so double buffering
            // keeps that from flickering.
            this.DoubleBuffered = true;
        }

        #endregion

        #region Public Properties

        internal PageFolderItem AssociatedPageFolderItem
        {
            get { return item; }
            set
            {
                // Assigning null stores null but leaves the properties copied earlier unchanged.
                item = value;

                if (value != null)
                {
                    Enabled = value.Enabled;
                    Text = value.Text;
                    Tag = value.Tag;
                    TextAlign = value.TextAlign;
                    // The image is taken at the scale factor current at assignment time, so set
                    // ScaleFactor first if a scaled image is wanted here; painting fetches the
                    // image again anyway.
                    Image = value.ScaledImages != null ? value.ScaledImages.GetScaledImage(scaleFactor) : null;
                    ImageAlign = value.ImageAlign;
                    BackColor = value.BackColor;
                    ForeColor = value.ForeColor;
                    Font = value.Font;
                }
            }
        }

        /// <summary>
        /// This is a hard cast: a parent that is not a PageFolder throws InvalidCastException, and
        /// with no parent the paint code fails on null.
        /// </summary>
        private PageFolder ParentPageFolder
        {
            get { return (PageFolder)Parent; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after a left release that follows a press on this button, or on a click that did
        /// not come from the mouse; the button never changes the folder's SelectedIndex itself.
        /// </summary>
        public event EventHandler SelectionChange;

        #endregion

        #region Member Methods

        /// <summary>
        /// Determines if the 'key' is an input key that the control must process.
        /// Since there are a couple of base keys that we want (like TAB) we have to
        /// override here and force the issue to get the Arrow Down, Up, Left, and Right
        /// keys to work as well!
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool IsInputKey(Keys keyData)
        {
            // Kernos: Added to enable this PageFolderButton control to manage its up/down, left/right keys!

            /*
                Keys.Left = The LEFT ARROW key.
                Keys.Right = The RIGHT ARROW key.
                Keys.Up = The UP ARROW key.
                Keys.Down = The DOWN ARROW key.
             * 
                Keys.Alt = The ALT modifier key.
             */

            if ((keyData & Keys.Alt) != Keys.Alt)
            {
                // Masking with KeyCode strips Shift and Control, so Shift+Up also counts; Alt
                // combinations are excluded above and go to the base.
                Keys parsedKeys = keyData & Keys.KeyCode;
                if (parsedKeys == Keys.Left ||
                    parsedKeys == Keys.Right ||
                    parsedKeys == Keys.Up ||
                    parsedKeys == Keys.Down)
                {
                    // Returning true delivers the arrows to this control's key events instead of
                    // letting them move focus to another control.
                    return true;
                }
            }

            return base.IsInputKey(keyData);
        }

        #endregion

        #region Override Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            DrawPageFolderButton(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only a left press on an enabled button starts the pressed state; Invalidate repaints
            // it with the pressed colours.
            if (Enabled && e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                Invalidate();
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The base runs first: Button's mouse-up can raise Click while isMouseDown is still
            // true, so OnClick skips and the event is raised once here.
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left && isMouseDown)
            {
                isMouseDown = false;
                Invalidate();

                OnSelectionChange(EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Clicks that do not come from the mouse, such as the Space key or PerformClick,
            // arrive with isMouseDown false and are reported here.
            if (!isMouseDown)
            {
                OnSelectionChange(EventArgs.Empty);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving while pressed cancels the press, so a release outside the button raises no
            // SelectionChange.
            if (isMouseDown)
            {
                isMouseDown = false;
                Invalidate();
            }

            base.OnMouseLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            // Repaints so the dotted focus rectangle is drawn or erased.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            Invalidate();
        }

        /// <summary>
        /// Because this is empty, automatic form scaling never changes this button's bounds; image
        /// size follows only the ScaleFactor property.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // This is here to prevent the Control class from sizing us on display
        }

        #endregion

        #region Non-Private Methods

        private void DrawParentBackground(Graphics g)
        {
            // The container saves the graphics state, and EndContainer restores it for the layers
            // drawn afterwards.
            GraphicsContainer container = g.BeginContainer();

            Rectangle paintRect = this.Bounds;

            // Shifts into parent coordinates: for a button at Left 10, Top 40, the parent's point
            // (10,40) lands on the button's (0,0).
            g.TranslateTransform(-this.Left, -this.Top);

            PaintEventArgs pa = new PaintEventArgs(g, paintRect);
            // Painting the parent's background and content under the button gives it the look of
            // whatever lies behind it before the button's own layers go on top.
            InvokePaintBackground(Parent, pa);
            InvokePaint(Parent, pa);
            g.ResetTransform();

            g.EndContainer(container);
        }

        private void DrawPageFolderButton(Graphics g)
        {
            // Selected means the item's position in the parent's Items equals SelectedIndex and
            // the button is enabled; a disabled button never draws as selected.
            bool isSelected = ParentPageFolder.Items.IndexOf(item) == ParentPageFolder.SelectedIndex && Enabled;

            DrawParentBackground(g);

            g.SmoothingMode = SmoothingMode.AntiAlias;

            DrawButtonBackground(g, isSelected);

            // The image is looked up through ScaleFactor on every paint; ScaledImages caches what
            // it generates, so only the first request scales.
            Image image = item.ScaledImages != null ? item.ScaledImages.GetScaledImage(ScaleFactor) : null;

            DrawButtonImage(g, image);

            DrawButtonText(g, isSelected, image);

            /// draw focus rectangle
            DrawFocusRectangle(g, isSelected);
        }

        /// <summary>
        /// Uses the same colour rule as the text. The rectangle is inset 3 px on each side, so a
        /// 100×30 client area gives a 94×24 rectangle at (3,3).
        /// </summary>
        private void DrawFocusRectangle(Graphics g, bool isSelected)
        {
            bool focus = Focused;
            Color foreColor = item.ForeColor;

            // Text color
            if (!Enabled)
                foreColor = RalsanexColors.DisabledText;
            else if (isSelected)
                foreColor = item.SelectedForeColor;

            if (focus)
            {
                using(Pen pen = new Pen(foreColor))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawRectangle(pen, ClientRectangle.X + 3, ClientRectangle.Y + 3, ClientRectangle.Width - 6, ClientRectangle.Height - 6);
                }
            }
        }

        private void DrawButtonBackground(Graphics g, bool isSelected)
        {
            Color color1, color2;
            // The default blend keeps color1 over the top 45% and color2 from 55% down, giving a
            // sharp change in the middle tenth.
            Blend blend = new Blend();
            blend.Positions = new float[] { 0f, 0.45f, 0.55f, 1f };
            blend.Factors = new float[] { 0f, 0, 1f, 1f };

            /// set background color
            if (isSelected && isMouseDown || isSelected && !isMouseDown)
            {
                /// selected and clicked (mouse down)
                if (isMouseDown)
                {
                    color1 = GraphicsHelper2D.LightenColor(item.SelectedBackColor2, 25);
                    color2 = GraphicsHelper2D.LightenColor(item.SelectedBackColor, 25);
                }
                else // currently selected, but not pressed down
                {
                    color1 = item.SelectedBackColor2;
                    color2 = item.SelectedBackColor;
                }

                // The selected blend sits at 20% toward color2 over the top 40%, rises to 70–80%
                // around the middle, and reaches color2 at the bottom.
                blend.Positions = new float[] { 0f, 0.2f, 0.4f, 0.45f, 0.55f, 0.6f, 0.8f, 1f };
                blend.Factors = new float[] { 0f, 0.2f, 0.2f, 0.3f, 0.7f, 0.8f, 0.8f, 1f };
            }
            else if (isMouseDown)
            {
                /// clicked
                color1 = item.BackColor;
                // Both colours are equal, so a pressed button that is not selected fills flat even
                // though a gradient brush is used.
                color2 = item.BackColor;
            }
            else
            {
                /// not selected
                color1 = item.BackColor;
                color2 = GraphicsHelper2D.DarkenColor(item.BackColor, 25);
            }

            LinearGradientBrush buttonBackgroundBrush = new LinearGradientBrush(ClientRectangle, color1, color2, LinearGradientMode.Vertical);
            buttonBackgroundBrush.Blend = blend;

            // Default smoothing keeps the 1-pixel border and the fill edges crisp instead of
            // antialiased.
            g.SmoothingMode = SmoothingMode.Default;

            using (Pen borderPen = new Pen(ParentPageFolder.BorderColor))
            {
                // The width and height are reduced by 1 because DrawRectangle covers one pixel
                // more than its size; the fill is inset 1 px inside the border.
                g.DrawRectangle(borderPen, new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1));
                g.FillRectangle(buttonBackgroundBrush, ClientRectangle.X + 1, ClientRectangle.Y + 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
            }

            buttonBackgroundBrush.Dispose();
        }

        private void DrawButtonImage(Graphics g, Image image)
        {
            if (image != null)
            {
                // A collapsed folder centres the image, because the text is not drawn.
                ContentAlignment imageAlign = ParentPageFolder.Collapsed ? ContentAlignment.MiddleCenter : item.ImageAlign;

                ControlPainter.DrawImage(g, image, item.ImageMargins, imageAlign, ClientRectangle, false, Point.Empty);
            }
        }

        private void DrawButtonText(Graphics g, bool isSelected, Image image)
        {
            Color foreColor = item.ForeColor;

            // Text color
            if (!Enabled)
                foreColor = RalsanexColors.DisabledText;
            else if (isSelected)
                foreColor = item.SelectedForeColor;

            Margins textMargins = CalculateTextMargins(image);

            // draw the text
            if (!ParentPageFolder.Collapsed)
            {
                using (Brush brush = new SolidBrush(foreColor))
                {
                    Rectangle textRect = ClientRectangle;
                    // The client area shrinks by the margins: a 120×32 area with margins of L20,
                    // R4, T3 and B3 gives a rectangle at (20,3) sized 96×26.
                    textRect.Offset(textMargins.Left, textMargins.Top);
                    textRect.Width -= (textMargins.Left + textMargins.Right);
                    textRect.Height -= (textMargins.Top + textMargins.Bottom);

                    StringAlignment hAlign = StringAlignment.Near;
                    StringAlignment vAlign = StringAlignment.Near;
                    // hAlign holds the row and vAlign the column, and they are assigned crosswise
                    // below, so TopRight yields LineAlignment Near (top) and Alignment Far
                    // (right).
                    switch (item.TextAlign)
                    {
                        case ContentAlignment.TopLeft: hAlign = StringAlignment.Near; vAlign = StringAlignment.Near; break;
                        case ContentAlignment.TopCenter: hAlign = StringAlignment.Near; vAlign = StringAlignment.Center; break;
                        case ContentAlignment.TopRight: hAlign = StringAlignment.Near; vAlign = StringAlignment.Far; break;

                        case ContentAlignment.MiddleLeft: hAlign = StringAlignment.Center; vAlign = StringAlignment.Near; break;
                        case ContentAlignment.MiddleCenter: hAlign = StringAlignment.Center; vAlign = StringAlignment.Center; break;
                        case ContentAlignment.MiddleRight: hAlign = StringAlignment.Center; vAlign = StringAlignment.Far; break;

                        case ContentAlignment.BottomLeft: hAlign = StringAlignment.Far; vAlign = StringAlignment.Near; break;
                        case ContentAlignment.BottomCenter: hAlign = StringAlignment.Far; vAlign = StringAlignment.Center; break;
                        case ContentAlignment.BottomRight: hAlign = StringAlignment.Far; vAlign = StringAlignment.Far; break;
                        // Any value that is not one of the nine defined alignments throws.
                        default: throw new ArgumentOutOfRangeException();
                    }

                    StringFormat sf = new StringFormat();
                    sf.LineAlignment = hAlign;
                    sf.Alignment = vAlign;

                    g.DrawString(item.Text, item.Font, brush, textRect, sf);
                    sf.Dispose();
                }
            }
        }

        private Margins CalculateTextMargins(Image image)
        {
            // With no image the text is treated as centred, so only the 3 px padding below
            // applies.
            ContentAlignment imageAlign = image == null ? ContentAlignment.MiddleCenter : item.ImageAlign;

            // A copy is made, so the item's own TextMargins are never changed.
            Margins textMargins = new Margins(item.TextMargins.Left, item.TextMargins.Right, item.TextMargins.Top, item.TextMargins.Bottom);
            // shift the client rectangle relative to the image
            if (image == null || item.ImageAlign == item.TextAlign)
            {
                switch (imageAlign)
                {
                    // Text is pushed past the image's full size: a 16×16 TopLeft image with
                    // margins of 2 gives Top 18 and Left 18.
                    case ContentAlignment.TopLeft: textMargins.Top += image.Height; textMargins.Left += image.Width; break;
                    case ContentAlignment.TopCenter: textMargins.Top += image.Height; break;
                    case ContentAlignment.TopRight: textMargins.Top += image.Height; textMargins.Right += image.Width; break;

                    case ContentAlignment.MiddleLeft: textMargins.Left += image.Width; break;
                    // This adds 3 on every side whatever the image size, and it also covers the
                    // no-image case.
                    case ContentAlignment.MiddleCenter: textMargins.Right += 3; textMargins.Left += 3; textMargins.Top += 3; textMargins.Bottom += 3; break;
                    case ContentAlignment.MiddleRight: textMargins.Right += image.Width; break;

                    case ContentAlignment.BottomLeft: textMargins.Left += image.Width; textMargins.Bottom += image.Height; break;
                    case ContentAlignment.BottomCenter: textMargins.Bottom += image.Height; break;
                    case ContentAlignment.BottomRight: textMargins.Right += image.Width; textMargins.Bottom += image.Height; break;
                }
            }

            return textMargins;
        }

        private void OnSelectionChange(EventArgs args)
        {
            if (SelectionChange != null)
            {
                SelectionChange(this, args);
            }
        }

        #endregion

        #region ITypedCollectionBaseItem<PageFolder> Members

        /// <summary>
        /// Forwards to the associated item, so an item must be assigned first.
        /// </summary>
        PageFolder ITypedCollectionBaseItem<PageFolder>.ParentItem
        {
            get { return item.ParentItem; }
            set { item.ParentItem = value; }
        }

        #endregion

        #region Scaling Members

        /// <summary>
        /// Read at paint time, so a new value takes effect on the next paint.
        /// </summary>
        public ScaleFactor ScaleFactor
        {
            get { return scaleFactor; }
            set { scaleFactor = value; }
        }

        public void Scale(ScaleFactor scaleFactor, ScaleFrom scaleFrom)
        {

        }

        #endregion
    }
}
