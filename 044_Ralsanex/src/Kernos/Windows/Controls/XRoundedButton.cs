/*
 * Draws a rounded-corner button in two looks, one for the pressed state (DrawDownButton) and one
 * for the released state (DrawUpButton), by overriding the inherited XButton draw methods. Each
 * draw follows the same layers. First it fills the whole client area with BackColor. It then fills
 * a rounded face with radius 7, lays a translucent vertical gradient over it and draws a border.
 * When the control has focus it adds a dotted rounded outline. The two looks differ only in the
 * gradient. PaintSelection swaps the face color for the focus color, and each property setter
 * calls Invalidate so the change repaints.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralsanex.Kernos.Windows.Controls
{
    [ToolboxItem(true)]
    public class XRoundedButton : XButton, ISelectionPainter
    {
        #region Fields

        /// <summary>
        /// When true, both draw methods fill the face with RalsanexColors.FocusBackColor instead of
        /// m_buttonBackColor.
        /// </summary>
        bool m_paintSelection;
        /// <summary>
        /// Fill color of the rounded face only; BackColor paints the corners outside the rounded
        /// shape.
        /// </summary>
        Color m_buttonBackColor = RalsanexColors.PanelBackColor;
        Color m_buttonBorderColor = RalsanexColors.BorderColor;

        #endregion

        #region Constructor

        /// <summary>
        /// Only this constructor assigns BackColor. SupportsTransparentBackColor lets BackColor be
        /// a transparent color.
        /// </summary>
        public XRoundedButton()
        {
            ButtonKeypadManager.SetManagers(ButtonKeypadManager, this, null, null);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = RalsanexColors.WindowBackground;
        }

        /// <summary>
        /// The selectable flag sets the Selectable style, which decides whether the control can
        /// take focus.
        /// </summary>
        public XRoundedButton(bool selectable)
        {
            ButtonKeypadManager.SetManagers(ButtonKeypadManager, this, null, null);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, selectable);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gives a sunken look. Black at alpha 63 sits at the top, fades to clear from 20% to 80%
        /// of the height, then white at alpha 127 sits at the bottom. On a control 30 pixels tall,
        /// the dark band covers about the top 6 pixels and the light band the bottom 6.
        /// </summary>
        protected override void DrawDownButton(Graphics g)
        {
            Color backColor = m_paintSelection ? RalsanexColors.FocusBackColor : m_buttonBackColor;

            Color color1 = Color.FromArgb(63, Color.Black);
            Color color2 = Color.FromArgb(127, Color.White);

            ColorBlend cbl = new ColorBlend(4);
            cbl.Colors[0] = color1;
            // The middle stops have alpha 0, so between 20% and 80% the solid face shows through
            // unchanged.
            cbl.Colors[1] = Color.FromArgb(0, backColor);
            cbl.Colors[2] = Color.FromArgb(0, backColor);
            cbl.Colors[3] = color2;
            cbl.Positions[0] = 0.0f;
            cbl.Positions[1] = 0.2f;
            cbl.Positions[2] = 0.8f;
            cbl.Positions[3] = 1.0f;

            // InterpolationColors overrides the two start colors. This brush is disposed by the
            // using block below through brush2.
            LinearGradientBrush shadow = new LinearGradientBrush(ClientRectangle, color1, color2, LinearGradientMode.Vertical);
            shadow.InterpolationColors = cbl;

            GraphicsHelper2D graph = new GraphicsHelper2D(g);
            // One pixel narrower and shorter than the client area so the pen's right and bottom
            // edges stay visible. A 100x30 control gives 0,0,99,29.
            Rectangle btnRect = new Rectangle(0, 0, Width - 1, Height - 1);

            using (Brush brush = new SolidBrush(backColor))
            using (LinearGradientBrush brush2 = shadow)
            using (Pen pen = new Pen(m_buttonBorderColor))
            using (Brush bmpBrush = new SolidBrush(BackColor))
            {
                // Drawing order matters: the background covers the corners, then the face, then
                // the shadow overlay, and the border goes on top.
                g.FillRectangle(bmpBrush, ClientRectangle);
                graph.FillRoundRectangle(brush, btnRect, 7);                
                graph.FillRoundRectangle(shadow, btnRect, 7);
                graph.DrawRoundRectangle(pen, btnRect, 7);
            }

            // With btnRect 99x29 the focus outline is 2,2,94,24, so it sits 2 pixels in from the
            // left and top and 3 from the right and bottom.
            if (Focused)
            {
                using (Pen pen = new Pen(RalsanexColors.HeaderForeground))
                {

                    pen.DashStyle = DashStyle.Dot;
                    Rectangle selRect = new Rectangle((btnRect.X + 2), (btnRect.Y + 2), (btnRect.Width - 5), (btnRect.Height - 5));
                    graph.DrawRoundRectangle(pen, selRect.X, selRect.Y, selRect.Width, selRect.Height, 7);
                }
            }
        }

        /// <summary>
        /// Gives a raised look with three stops. White at alpha 127 at the top fades to fully clear
        /// exactly at mid-height, then to black at alpha 63 at the bottom.
        /// </summary>
        protected override void DrawUpButton(Graphics g)
        {
            Color backColor = m_paintSelection ? RalsanexColors.FocusBackColor : m_buttonBackColor;

            Color color1 = Color.FromArgb(127, Color.White);
            Color color2 = Color.FromArgb(63, Color.Black);

            ColorBlend cbl = new ColorBlend(3);
            cbl.Colors[0] = color1;
            cbl.Colors[1] = Color.FromArgb(0, backColor);
            cbl.Colors[2] = color2;
            cbl.Positions[0] = 0.0f;
            cbl.Positions[1] = 0.5f;
            cbl.Positions[2] = 1.0f;

            LinearGradientBrush shadow = new LinearGradientBrush(ClientRectangle, color1, color2, LinearGradientMode.Vertical);
            shadow.InterpolationColors = cbl;

            GraphicsHelper2D graph = new GraphicsHelper2D(g);
            Rectangle btnRect = new Rectangle(0, 0, Width - 1, Height - 1);

            using (Brush brush = new SolidBrush(backColor))
            using (LinearGradientBrush brush2 = shadow)
            using (Pen pen = new Pen(m_buttonBorderColor))
            using (Brush bmpBrush = new SolidBrush(BackColor))
            {
                g.FillRectangle(bmpBrush, ClientRectangle);
                graph.FillRoundRectangle(brush, btnRect, 7);
                graph.FillRoundRectangle(shadow, btnRect, 7);
                graph.DrawRoundRectangle(pen, btnRect, 7);
            }

            if (Focused)
            {
                using (Pen pen = new Pen(RalsanexColors.HeaderForeground))
                {
                    pen.DashStyle = DashStyle.Dot;
                    Rectangle selRect = new Rectangle((btnRect.X + 2), (btnRect.Y + 2), (btnRect.Width - 5), (btnRect.Height - 5));
                    graph.DrawRoundRectangle(pen, selRect.X, selRect.Y, selRect.Width, selRect.Height, 7);
                }
            }
        }

        /// <summary>
        /// Hidden from the designer and not serialized, so it is meant to be set at run time.
        /// Repaints only when the value actually changes.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PaintSelection
        {
            get { return m_paintSelection; }
            set
            {
                if (m_paintSelection != value)
                {
                    m_paintSelection = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Unlike PaintSelection, these setters repaint on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public Color ButtonBackColor
        {
            get { return m_buttonBackColor; }
            set { m_buttonBackColor = value; Invalidate(); }
        }

        public Color ButtonBorderColor
        {
            get { return m_buttonBorderColor; }
            set { m_buttonBorderColor = value; Invalidate(); }
        }

        #endregion
    }
}
