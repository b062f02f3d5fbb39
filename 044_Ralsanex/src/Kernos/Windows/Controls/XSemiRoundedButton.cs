/*
 * Draws a button whose outline is rounded on the edges chosen by RoundedEdgePosition, through the
 * half-round fill and outline helpers of GraphicsHelper2D. Each draw first fills the client area
 * with BackColor, which is also the base shade. It then lays a translucent horizontal gradient
 * over the half-round shape and outlines it in SystemColors.ControlDarkDark. The pressed and
 * released looks mirror the gradient from left to right. Only the released look paints the
 * PaintSelection highlight, and no focus outline is drawn in either state.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralsanex.Kernos.Windows.Controls
{
    class XSemiRoundedButton : XButton, ISelectionPainter
    {
        #region Fields

        bool m_paintSelection;
        /// <summary>
        /// Passed with radius 7 to every half-round fill and outline call; the default is None.
        /// </summary>
        RoundedEdgePosition m_roundedEdgePosition = RoundedEdgePosition.None;

        #endregion

        #region Constructor

        /// <summary>
        /// Neither constructor enables a transparent BackColor.
        /// </summary>
        public XSemiRoundedButton()
        {
            ButtonKeypadManager.SetManagers(ButtonKeypadManager, this, null, null);
        }

        public XSemiRoundedButton(bool selectable)
        {
            ButtonKeypadManager.SetManagers(ButtonKeypadManager, this, null, null);
            SetStyle(ControlStyles.Selectable, selectable);
        }

        /// <summary>
        /// Write-only. UpdateStyles applies the changed Selectable style to an existing window, and
        /// TabStop is set to match so tab navigation follows the same setting.
        /// </summary>
        public bool CanGetFocus
        {
            set
            {
                SetStyle(ControlStyles.Selectable, value);
                UpdateStyles();

                TabStop = value;
            }
        }


        #endregion

        #region Properties

        public RoundedEdgePosition RoundedEdgePosition
        {
            get { return m_roundedEdgePosition; }
            set
            {
                if (m_roundedEdgePosition != value)
                {
                    m_roundedEdgePosition = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Pressed look: black at alpha 63 at the left edge, clear from 20% to 80% of the width,
        /// white at alpha 127 at the right. On a control 100 pixels wide, clear spans x 20 to 80.
        /// </summary>
        protected override void DrawDownButton(Graphics g)
        {
            Color color = BackColor;
            Brush background = new SolidBrush(color);
            Rectangle clientRectangle = ClientRectangle;
            g.FillRectangle(background, clientRectangle);

            Color color1 = Color.FromArgb(63, Color.Black);
            Color color2 = Color.FromArgb(127, Color.White);

            ColorBlend cbl = new ColorBlend(4);
            cbl.Colors[0] = color1;
            cbl.Colors[1] = Color.FromArgb(0, color);
            cbl.Colors[2] = Color.FromArgb(0, color);
            cbl.Colors[3] = color2;
            cbl.Positions[0] = 0.0f;
            cbl.Positions[1] = 0.2f;
            cbl.Positions[2] = 0.8f;
            cbl.Positions[3] = 1.0f;

            GraphicsHelper2D graph = new GraphicsHelper2D(g);
            LinearGradientBrush shadow = new LinearGradientBrush(clientRectangle, color1, color2, LinearGradientMode.Horizontal);
            shadow.InterpolationColors = cbl;

            graph.FillHalfRoundRectangle(shadow, clientRectangle, 7, m_roundedEdgePosition);

            Pen pen = new Pen(SystemColors.ControlDarkDark, 1);
            // One pixel smaller than the client area so the right and bottom outline edges land
            // inside it; 100x30 gives 0,0,99,29.
            Rectangle rect = new System.Drawing.Rectangle(clientRectangle.X, clientRectangle.Y, clientRectangle.Width - 1, clientRectangle.Height - 1);
            graph.DrawHalfRoundRectangle(pen, rect, 7, m_roundedEdgePosition);

            // These objects are created outside using blocks, so they are released here at the end
            // of the method.
            shadow.Dispose();
            pen.Dispose();
            background.Dispose();
        }

        /// <summary>
        /// Released look: the same stops as the pressed look with the ends swapped, light at the
        /// left and dark at the right.
        /// </summary>
        protected override void DrawUpButton(Graphics g)
        {
            Color color = BackColor;
            Brush background = new SolidBrush(color);
            Rectangle clientRectangle = ClientRectangle;
            g.FillRectangle(background, clientRectangle);

            Color color1 = Color.FromArgb(127, Color.White);
            Color color2 = Color.FromArgb(63, Color.Black);

            ColorBlend cbl = new ColorBlend(4);
            cbl.Colors[0] = color1;
            cbl.Colors[1] = Color.FromArgb(0, color);
            cbl.Colors[2] = Color.FromArgb(0, color);
            cbl.Colors[3] = color2;
            cbl.Positions[0] = 0.0f;
            cbl.Positions[1] = 0.2f;
            cbl.Positions[2] = 0.8f;
            cbl.Positions[3] = 1.0f;

            GraphicsHelper2D graph = new GraphicsHelper2D(g);

            // The selection color is filled and outlined before the gradient, so the shadow still
            // shades the highlighted button.
            if (m_paintSelection)
            {
                Brush selectionBrush = new SolidBrush(RalsanexColors.FocusBackColor);
                Pen selectionPen = new Pen(RalsanexColors.FocusBackColor);

                graph.FillHalfRoundRectangle(selectionBrush, clientRectangle, 7, m_roundedEdgePosition);
                Rectangle innerRect = new Rectangle(clientRectangle.X, clientRectangle.Y, clientRectangle.Width - 1, clientRectangle.Height - 1);
                graph.DrawHalfRoundRectangle(selectionPen, innerRect, 7, m_roundedEdgePosition);

                selectionBrush.Dispose();
                selectionPen.Dispose();
            }

            LinearGradientBrush shadow = new LinearGradientBrush(clientRectangle, color1, color2, LinearGradientMode.Horizontal);
            shadow.InterpolationColors = cbl;

            graph.FillHalfRoundRectangle(shadow, clientRectangle, 7, m_roundedEdgePosition);

            Pen pen = new Pen(SystemColors.ControlDarkDark, 1);
            Rectangle rect = new System.Drawing.Rectangle(clientRectangle.X, clientRectangle.Y, clientRectangle.Width - 1, clientRectangle.Height - 1);
            graph.DrawHalfRoundRectangle(pen, rect, 7, m_roundedEdgePosition);

            shadow.Dispose();
            pen.Dispose();
            background.Dispose();
        }

        /// <summary>
        /// Repaints only on an actual change. Only DrawUpButton reads this flag, so the pressed
        /// look ignores it.
        /// </summary>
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

        #endregion
    }
}
