/*
 * Shows an injection strip made of an Inject button, an expand button, a description label and an
 * animation, and exposes the buttons and label to the framework as view items. The factory creates
 * those view items when controls are wrapped, and unwrapping sets them back to null.
 * ContinuousInjectionMode decides which of two Inject buttons is visible: a plain one or one with
 * an LED. Both buttons sit at the same location and size. A click on the expand button raises
 * ShowConfiguration, and ExpandButtonArrowDirection changes that button's image. The control
 * paints its own gradient background and a border whose top edge can be left out.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    public class ErrorInjectionStripControl : ApplicationControl,
                                              IErrorInjectionStripControlView
    {
        private System.ComponentModel.IContainer components;
        private Label m_lblInjectionInfo;
        private XButton m_btnExpand;
        private XButton m_btnInject;
        private ErrorInjectionAnimation m_errorInjectionAnimation;
        private XLedButton m_btnInjectWithLed;

        public ErrorInjectionStripControl()
        {
            InitializeComponent();
            // Starts in one-shot mode, so only the plain Inject button is visible after
            // construction.
            ContinuousInjectionMode = false;

            // Turns on user painting with double buffering, and does the background erase inside
            // WM_PAINT, so the gradient and border are drawn without flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// These view items stay null until OnWrapControlsInViewItems has run, and become null
        /// again after unwrapping.
        /// </summary>
        public IButtonViewItem ButtonInjectListViewItem { get; private set; }
        public IBooleanViewItem ContinuousInjectionButton { get; private set; }
        public IButtonViewItem ButtonExpandListViewItem { get; private set; }
        public ITextViewItem ErrorDescriptionListViewItem { get; private set; }

        private void m_btnExpand_Click(object sender, EventArgs e) 
        {
            OnShowConfiguration();
        }

        public ArrowDirection ExpandButtonArrowDirection
        {
            set
            {
                // Only Up and Down have images; any other direction leaves the current image
                // unchanged.
                switch (value)
                {
                    case ArrowDirection.Up:
                        m_btnExpand.Image = Properties.Resources.Collapse_Up;
                        break;

                    case ArrowDirection.Down:
                        m_btnExpand.Image = Properties.Resources.Collapse_Down;
                        break;
                }
            }
        }

        public void StartInjectionAnimation()
        {
            m_errorInjectionAnimation.Start();
        }

        public void StopInjectionAnimation()
        {
            m_errorInjectionAnimation.Stop();
        }

        public void StartInjectionAnimationContinuous()
        {
            m_errorInjectionAnimation.StartContinuous();
        }

        /// <summary>
        /// True draws the full rectangle; false leaves out the top edge.
        /// </summary>
        private bool m_drawUpperBorder = true;
        public bool DrawUpperBorder
        {
            set { m_drawUpperBorder = value; }
        }

        public Point ScreenAbsoluteLocation
        {
            // Gives the control's top-left corner (0,0) in screen coordinates.
            get { return PointToScreen(new Point(0, 0));}
        }

        private bool m_continuousInjectionMode;

        public bool ContinuousInjectionMode
        {
            get { return m_continuousInjectionMode; }
            set
            {
                m_continuousInjectionMode = value;
                // Both buttons are at (5,6) with size 81x35, so exactly one of them is shown at a
                // time.
                m_btnInject.Visible = !value;
                m_btnInjectWithLed.Visible = value;
            }
        }

        public event EventHandler ShowConfiguration;

        protected void OnShowConfiguration()
        {
            if (ShowConfiguration != null)
            {
                ShowConfiguration(this, EventArgs.Empty);
            }
        }

        private void DrawBorder(Graphics g)
        {
            using (Pen pen = new Pen(RalsanexColors.WorkspaceBorderColor))
            {
                if (m_drawUpperBorder)
                {
                    // One pixel is subtracted from width and height so the right and bottom edges
                    // fall inside the client area. At 295x48 the rectangle runs from (0,0) to
                    // (294,47).
                    var rect = new Rectangle(0, 0, Bounds.Width - 1, Bounds.Height - 1);
                    g.DrawRectangle(pen, rect); 
                }
                else
                {
                    using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                    {
                        // An open path from the top-right corner down the right edge, along the
                        // bottom and up the left side. DrawPath does not close it, so no top edge
                        // is drawn.
                        path.AddLines(new[]
                                          {new Point(Bounds.Width - 1, 0),
                                              new Point(Bounds.Width - 1, Bounds.Height - 1),
                                              new Point(0, Bounds.Height - 1),
                                              new Point(0, 0)});
                        g.DrawPath(pen, path);
                    }
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // A vertical gradient from the horizontal centre at the top to the bottom, shading
            // from near-white to a deeper blue. The finally block disposes the brush even if the
            // fill throws.
            Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(Width/2, 0),
                                                                           new Point(Width/2, Height),
                                                                           Color.FromArgb(241, 246, 250),
                                                                           Color.FromArgb(180, 206, 231));
            try
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                    
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is drawn after the base paint, so Paint handlers of the base do not cover
            // it.
            DrawBorder(e.Graphics);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // Each wrap asks the factory for new view items around the current child controls.
            ButtonInjectListViewItem = factory.CreateXButtonButtonViewItem(m_btnInject);
            ButtonExpandListViewItem = factory.CreateXButtonButtonViewItem(m_btnExpand);
            ErrorDescriptionListViewItem = factory.CreateTextViewItem(m_lblInjectionInfo);
            ContinuousInjectionButton = factory.CreateXLedButtonBooleanViewItem(m_btnInjectWithLed);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            ButtonInjectListViewItem = null;
            ButtonExpandListViewItem = null;
            ErrorDescriptionListViewItem = null;
            ContinuousInjectionButton = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout sets m_btnInject and m_btnInjectWithLed on the same bounds. The LED button is
        /// added first, which puts it at the front of the z-order. The label is 161 pixels wide and
        /// the animation sits under it at y 27.
        /// </summary>
        private void InitializeComponent()
        {
            m_lblInjectionInfo = new Label();
            m_btnInject = new XButton();
            m_btnExpand = new XButton();
            m_errorInjectionAnimation = new ErrorInjectionAnimation();
            m_btnInjectWithLed = new XLedButton();
            SuspendLayout();
            // 
            // m_lblInjectionInfo
            // 
            m_lblInjectionInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_lblInjectionInfo.BackColor = Color.Transparent;
            m_lblInjectionInfo.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lblInjectionInfo.ForeColor = SystemColors.WindowText;
            m_lblInjectionInfo.Location = new Point(90, -1);
            m_lblInjectionInfo.Name = "m_lblInjectionInfo";
            m_lblInjectionInfo.Size = new Size(161, 32);
            m_lblInjectionInfo.TabIndex = 2;
            m_lblInjectionInfo.Text = "Defect Summary";
            m_lblInjectionInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_btnInject
            // 
            m_btnInject.AnimationColor = Color.FromArgb(166, 224, 166);
            m_btnInject.AnimationFrameDuration = 100;
            m_btnInject.AnimationOnClick = false;
            m_btnInject.AvsRegistrationName = "OneShotInjectionButton";
            m_btnInject.Font = new Font("Tahoma", 9F);
            m_btnInject.ForeColor = Color.FromArgb(0, 0, 0);
            m_btnInject.Location = new Point(5, 6);
            m_btnInject.Name = "m_btnInject";
            m_btnInject.NumberOfAnimationFrames = 10;
            m_btnInject.RepeatKeyboardClick = false;
            m_btnInject.RepeatMouseClick = false;
            m_btnInject.Size = new Size(81, 35);
            m_btnInject.TabIndex = 4;
            m_btnInject.Text = "Inject";
            m_btnInject.UseVisualStyleBackColor = true;
            // 
            // m_btnExpand
            // 
            m_btnExpand.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_btnExpand.AnimationColor = Color.FromArgb(166, 224, 166);
            m_btnExpand.AnimationFrameDuration = 100;
            m_btnExpand.AnimationOnClick = false;
            m_btnExpand.AvsRegistrationName = "ExpandButton";
            m_btnExpand.BackColor = Color.GhostWhite;
            m_btnExpand.BackgroundImageLayout = ImageLayout.Center;
            m_btnExpand.Font = new Font("Webdings", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            m_btnExpand.ForeColor = Color.FromArgb(0, 0, 0);
            m_btnExpand.Image = Properties.Resources.Collapse_Up;
            m_btnExpand.Location = new Point(254, 6);
            m_btnExpand.Name = "m_btnExpand";
            m_btnExpand.NumberOfAnimationFrames = 10;
            m_btnExpand.RepeatKeyboardClick = false;
            m_btnExpand.RepeatMouseClick = false;
            m_btnExpand.Size = new Size(35, 35);
            m_btnExpand.TabIndex = 3;
            m_btnExpand.UseVisualStyleBackColor = false;
            m_btnExpand.Click += new EventHandler(m_btnExpand_Click);
            // 
            // m_errorInjectionAnimation
            // 
            m_errorInjectionAnimation.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_errorInjectionAnimation.BackColor = Color.Transparent;
            m_errorInjectionAnimation.Location = new Point(92, 27);
            m_errorInjectionAnimation.Name = "m_errorInjectionAnimation";
            m_errorInjectionAnimation.Size = new Size(155, 19);
            m_errorInjectionAnimation.TabIndex = 5;
            m_errorInjectionAnimation.TabStop = false;
            // 
            // m_btnInjectWithLed
            // 
            m_btnInjectWithLed.AnimationColor = Color.FromArgb(166, 224, 166);
            m_btnInjectWithLed.AnimationFrameDuration = 100;
            m_btnInjectWithLed.AnimationOnClick = false;
            m_btnInjectWithLed.AvsRegistrationName = "ContinuousInjectionButton";
            m_btnInjectWithLed.Font = new Font("Tahoma", 9F);
            m_btnInjectWithLed.ForeColor = Color.FromArgb(0, 0, 0);
            m_btnInjectWithLed.LedAutoOnOff = true;
            m_btnInjectWithLed.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            m_btnInjectWithLed.LedPosition = ContentAlignment.MiddleRight;
            m_btnInjectWithLed.LedSize = new Size(16, 16);
            m_btnInjectWithLed.Location = new Point(5, 6);
            m_btnInjectWithLed.Name = "m_btnInjectWithLed";
            m_btnInjectWithLed.NumberOfAnimationFrames = 10;
            m_btnInjectWithLed.RepeatKeyboardClick = false;
            m_btnInjectWithLed.RepeatMouseClick = false;
            m_btnInjectWithLed.Size = new Size(81, 35);
            m_btnInjectWithLed.TabIndex = 6;
            m_btnInjectWithLed.Text = "Inject";
            m_btnInjectWithLed.UseVisualStyleBackColor = true;
            // 
            // ErrorInjectionStripControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.LightSteelBlue;
            Controls.Add(m_btnInjectWithLed);
            Controls.Add(m_errorInjectionAnimation);
            Controls.Add(m_btnInject);
            Controls.Add(m_btnExpand);
            Controls.Add(m_lblInjectionInfo);
            DoubleBuffered = true;
            ForeColor = SystemColors.ControlText;
            Name = "ErrorInjectionStripControl";
            Size = new Size(295, 48);
            ResumeLayout(false);
        }
    }
}
