/*
 * Draws a panel with rounded corners: a flat fill, then a vertical highlight that goes from white
 * to clear and back to white. It picks the unselected or the selected palette from the flag set
 * through ISelectionPainter.PaintSelection. Each paint is drawn into an off-screen bitmap and then
 * copied to the screen. Keyboard navigation is handed to a NavigableControl built in the
 * constructor. The IEditableControl members turn a key press into a click: EnterEditModeOnKeyDown
 * marks the panel as editing, raises Click and EndEditMode, then clears the mark.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralsanex.Kernos.Windows.Controls
{
    public class GradientRoundedPanel : UserControl, IEditableControl, ISelectionPainter
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        NavigableControl m_navigableControl;
        Color m_gradientBackColor = RalsanexColors.PanelBackColor;
        /// <summary>
        /// Border colour for the unselected state only; the selected state draws its border in
        /// RalsanexColors.FocusBackColor.
        /// </summary>
        Color m_borderColor = RalsanexColors.FocusBackColor;

        bool m_paintSelection = false;

        IEditionObserver m_editionObserver;

        public GradientRoundedPanel()
        {
            InitializeComponent();
            // Needed for the transparent BackColor set below; DrawRoundedGradient fills the whole
            // client area with BackColor before the rounded shape, so the corners outside the
            // curve get that colour.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The panel passes itself as the first three arguments; the NavigationStopCriteria
            // property reads and writes through this object.
            m_navigableControl = new NavigableControl(this, this, this, null, null);
            this.BackColor = Color.Transparent;
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!m_paintSelection)
            {
                // The layers are drawn into this control-sized bitmap and then copied to the
                // screen with one DrawImage call.
                using (Bitmap img = new Bitmap(this.Width, this.Height))
                {
                    using (var g = Graphics.FromImage(img))
                    {        
                        // One pixel narrower and shorter than the control, so the right and bottom
                        // edges of the border pen stay inside the bitmap.
                        Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);

                        Color notSelectedBaseColor = RalsanexColors.PanelBackColor;
                        Color notSelectedGradientColor = Color.FromArgb(60, Color.White);
                        Color notSelectedGradientBorderColor = Color.FromArgb(63, Color.Black);

                        // Three stops: white at alpha 60 at the top and bottom edges and fully
                        // transparent in the middle, so the highlight fades towards the centre.
                        // These colours replace the two passed to the LinearGradientBrush
                        // constructor.
                        ColorBlend colorBlend = new ColorBlend(3);
                        colorBlend.Colors[0] = notSelectedGradientColor;
                        colorBlend.Colors[1] = Color.FromArgb(0, notSelectedBaseColor);
                        colorBlend.Colors[2] = notSelectedGradientColor;
                        colorBlend.Positions[0] = 0.0f;
                        colorBlend.Positions[1] = 0.50f;
                        colorBlend.Positions[2] = 1.0f;

                        using (Brush baseBrush = new SolidBrush(notSelectedBaseColor))
                        {
                            using (Brush backBrush = new SolidBrush(this.BackColor))
                            {
                                using (Pen borderPen = new Pen(m_borderColor))
                                {
                                    using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, notSelectedGradientBorderColor, notSelectedGradientColor, LinearGradientMode.Vertical))
                                    {
                                        gradientBrush.InterpolationColors = colorBlend;
                                        DrawRoundedGradient(g, backBrush, baseBrush, gradientBrush, borderPen);
                                    }
                                }
                            }
                        }
                        e.Graphics.DrawImage(img, 0, 0);
                    }
                }
            }
            else
            {
                // Same layering as the unselected branch, but FocusBackColor is used for both fill
                // and border instead of PanelBackColor and m_borderColor.
                using (Bitmap img = new Bitmap(this.Width, this.Height))
                {
                    using (var g = Graphics.FromImage(img))
                    {
                        Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);

                        Color selectedBaseColor = RalsanexColors.FocusBackColor;
                        Color selectedGradientColor = Color.FromArgb(60, Color.White);
                        Color selectedGradientBorderColor = Color.FromArgb(63, Color.Black);

                        ColorBlend colorBlend = new ColorBlend(3);
                        colorBlend.Colors[0] = selectedGradientColor;
                        colorBlend.Colors[1] = Color.FromArgb(0, selectedBaseColor);
                        colorBlend.Colors[2] = selectedGradientColor;
                        colorBlend.Positions[0] = 0.0f;
                        colorBlend.Positions[1] = 0.50f;
                        colorBlend.Positions[2] = 1.0f;

                        using (Brush baseBrush = new SolidBrush(selectedBaseColor))
                        {
                            using (Brush backBrush = new SolidBrush(this.BackColor))
                            {
                                using (Pen borderPen = new Pen(selectedBaseColor))
                                {
                                    using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, selectedGradientBorderColor, selectedGradientColor, LinearGradientMode.Vertical))
                                    {
                                        gradientBrush.InterpolationColors = colorBlend;
                                        DrawRoundedGradient(g, backBrush, baseBrush, gradientBrush, borderPen);
                                    }
                                }
                            }
                        }
                        e.Graphics.DrawImage(img, 0, 0);
                    }
                }
            }
        }

        [System.ComponentModel.DefaultValue(NavigationStopCriteria.UseTabStop)]
        public NavigationStopCriteria NavigationStopCriteria
        {
            get
            {
                return m_navigableControl.NavigationStopCriteria;
            }
            set
            {
                m_navigableControl.NavigationStopCriteria = value;
            }
        }

        /// <summary>
        /// Stored and invalidated on change, but OnPaint takes its colours from RalsanexColors, not
        /// from this value.
        /// </summary>
        public Color GradientBackColor
        {
            get
            {
                return m_gradientBackColor;
            }
            set
            {
                if (m_gradientBackColor != value)
                {
                    m_gradientBackColor = value;
                    Invalidate();
                }
            }
        }

        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                if (m_borderColor != value)
                {
                    m_borderColor = value;
                    Invalidate();
                }
            }
        }
    
        /// <summary>
        /// Draws four layers in this order: BackColor over the whole client area, the solid base,
        /// the gradient on top of it, then the outline. Each shape uses radius 7 on a rectangle one
        /// pixel smaller than the control. Drawing the fill later would hide the gradient and the
        /// border.
        /// </summary>
        protected void DrawRoundedGradient(Graphics g, Brush backBrush, Brush baseBrush, Brush gradientBrush, Pen borderPen)
        {
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            g.FillRectangle(backBrush, ClientRectangle);
            GraphicsHelper2D g2d = new GraphicsHelper2D(g);
            g2d.FillRoundRectangle(baseBrush, rect, 7);
            g2d.FillRoundRectangle(gradientBrush, rect, 7);
            g2d.DrawRoundRectangle(borderPen, rect, 7);
        }

        bool ISelectionPainter.PaintSelection
        {
            get
            {
                return m_paintSelection;
            }
            set
            {
                // Repaints only when the value really changes, since OnPaint picks the palette
                // from this flag.
                if (m_paintSelection != value)
                {
                    m_paintSelection = value;
                    Invalidate();
                }                            
            }
        }

        protected IEditionObserver EditionObserver
        {
            get
            {
                return m_editionObserver;
            }
        }

        protected bool Editing
        {
            get
            {
                return m_editing;
            }
        }

        /// <summary>
        /// Set only inside EnterEditModeOnKeyDown and cleared again before that method returns.
        /// </summary>
        bool m_editing = false;


        #region IEditableControl Members

        /// <summary>
        /// Empty here; subclasses may override it.
        /// </summary>
        virtual public void CancelEdition()
        {
        }

        virtual public bool EnterEditModeOnKeyDown()
        {
            // The flag stops this block from running again while the Click and EndEditMode
            // handlers run. The two Invalidate calls queue repaints for the start and the end of
            // the edit.
            if (!Editing)
            {
                m_editing = true;
                Invalidate();
                // A key press acts as a click, and EndEditMode follows right after, so the whole
                // edit is over before this call returns.
                OnClick(EventArgs.Empty);
                if (EndEditMode != null)
                {
                    EndEditMode(this, EventArgs.Empty);
                }
                m_editing = false;
                Invalidate();
            }

            // Returns true whether or not the edit ran.
            return true;
        }

        /// <summary>
        /// Does nothing on key up and returns true.
        /// </summary>
        virtual public bool EnterEditModeOnKeyUp()
        {
            return true;
        }

        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            // Kept for subclasses through the protected EditionObserver property; nothing in this
            // class calls it.
            m_editionObserver = editionObserver;
        }

        #endregion

        [System.ComponentModel.Browsable(false)]
        public event EventHandler EndEditMode;
        /// <summary>
        /// Lets subclasses raise EndEditMode with this panel as sender.
        /// </summary>
        protected void RaiseEndEditMode()
        {
            if (EndEditMode != null)
            {
                EndEditMode(this, EventArgs.Empty);
            }
        }
    }   
}
