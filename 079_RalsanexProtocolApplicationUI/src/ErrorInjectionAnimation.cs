using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Indicates a one/two way link that will animate when an error occurs.
    /// </summary>
    public class ErrorInjectionAnimation : UserControl
    {
        #region Components and Controls
        private System.ComponentModel.IContainer components;
        private PictureBox m_picStart;
        private PictureBox m_picEnd;
        #endregion

        #region Private fields
        /// <summary>
        /// Moves the errors every 40 ms while any remain on the list; it stops itself when the list
        /// empties.
        /// </summary>
        private Timer m_animationTimer;

        /// <summary>
        /// Re-adds a fresh group of errors every 500 ms while continuous mode is on.
        /// </summary>
        private Timer m_continuousAnimationTimer;
        /// <summary>
        /// The animation interval, in milliseconds.
        /// </summary>
        private const int AnimationInterval = 40;
        /// <summary>
        /// The continuous animation interval, in milliseconds.
        /// </summary>
        private const int ContinousAnimationInterval = 500;

        /// <summary>
        /// Holds a list of positions of errors (in percent).
        /// </summary>
        private List<float> m_errors;
        #endregion

        #region Free resources properly
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                m_animationTimer.Dispose();
                m_continuousAnimationTimer.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_picEnd = new System.Windows.Forms.PictureBox();
            this.m_picStart = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_picEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picStart)).BeginInit();
            this.SuspendLayout();
            // 
            // m_picEnd
            // 
            this.m_picEnd.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.m_picEnd.BackColor = System.Drawing.Color.Transparent;
            this.m_picEnd.BackgroundImage = global::Ralsanex.Protocol.Application.UI.Properties.Resources.internet_16;
            this.m_picEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_picEnd.Location = new System.Drawing.Point(187, 0);
            this.m_picEnd.Name = "m_picEnd";
            this.m_picEnd.Size = new System.Drawing.Size(23, 21);
            this.m_picEnd.TabIndex = 1;
            this.m_picEnd.TabStop = false;
            // 
            // m_picStart
            // 
            this.m_picStart.BackColor = System.Drawing.Color.Transparent;
            this.m_picStart.BackgroundImage = global::Ralsanex.Protocol.Application.UI.Properties.Resources.Inject_24x24;
            this.m_picStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_picStart.Location = new System.Drawing.Point(0, 0);
            this.m_picStart.Name = "m_picStart";
            this.m_picStart.Size = new System.Drawing.Size(23, 21);
            this.m_picStart.TabIndex = 0;
            this.m_picStart.TabStop = false;
            // 
            // ErrorInjectionAnimation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_picEnd);
            this.Controls.Add(this.m_picStart);
            this.Name = "ErrorInjectionAnimation";
            this.Size = new System.Drawing.Size(212, 21);
            ((System.ComponentModel.ISupportInitialize)(this.m_picEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picStart)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public ErrorInjectionAnimation()
        {
            // User painting with double buffering lets the control be redrawn every 40 ms without
            // flicker, and a transparent back colour lets the parent show through.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            InitializeComponent();

            // Start/Stop errors timer.
            m_animationTimer = new Timer();
            m_animationTimer.Interval = AnimationInterval;
            m_animationTimer.Tick += new EventHandler(m_animationTimer_Tick);
            // Start/Stop continuous animation timer
            m_continuousAnimationTimer = new Timer();
            m_continuousAnimationTimer.Interval = ContinousAnimationInterval;
            m_continuousAnimationTimer.Tick += new EventHandler(m_continuousAnimationTimer_Tick);

            // Error list - initialized empty.
            m_errors = new List<float>();
        }
        #endregion

        /// <summary>
        /// Starts the animation.
        /// </summary>
        public void Start()
        {
            // Add errors that are "off screen"
            m_errors.Add(-15);
            // The three errors start 5 apart below zero, so they enter the line one tick after
            // another and are not drawn until they reach 0.
            m_errors.Add(-10);
            m_errors.Add(-5);

            // Start the timer.
            m_animationTimer.Start();
        }

        /// <summary>
        /// Starts the animation in a continuous manner.
        /// </summary>
        public void StartContinuous()
        {
            // Start adds the first group right away so the line does not wait 500 ms for the first
            // continuous tick.
            Start();
            m_continuousAnimationTimer.Start();
        }

        /// <summary>
        /// Stops the animation.
        /// </summary>
        public void Stop()
        {
            // Only the continuous timer is stopped, so errors already on the line finish their run
            // before the animation timer stops itself.
            m_continuousAnimationTimer.Stop();
        }

        /// <summary>
        /// Removes errors that are past the last displayed position.
        /// </summary>
        private void RemoveFinishedErrorsFromList()
        {
            // Count is read again on every pass and i is decremented after each removal, so the
            // element that shifts into slot i is still checked.
            for (int i = 0; i < m_errors.Count(); i++)
            {
                if (m_errors[i] > 100)
                {
                    m_errors.RemoveAt(i);
                    i--;
                }
            }
        }

        #region Timer ticks
        /// <summary>
        /// Ticks every 40 milliseconds whilst injecting errors.
        /// Moves errors along the line.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_animationTimer_Tick(object sender, EventArgs e)
        {
            // Each tick moves every error 5 percent, so an error starting at -15 needs 24 ticks
            // (about 960 ms) to pass 100 and be removed.
            for (int i = 0; i < m_errors.Count(); i++)
            {
                m_errors[i] = m_errors[i] + 5;
            }

            // Errors are removed only once they are beyond 100, so an error at exactly 100 is
            // still drawn at the end of the line.
            RemoveFinishedErrorsFromList();

            // Stop the timer once all errors are off the indicator.
            if (m_errors.Count == 0)
            {
                m_animationTimer.Stop();
            }

            // Re-draw the control with the new errors.
            Invalidate();
        }

        /// <summary>
        /// Update the animation under a continuous error injection mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_continuousAnimationTimer_Tick(object sender, EventArgs e)
        {
            Start();
        }
        #endregion

        #region Drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            // Let the base class do what it needs to paint.
            base.OnPaint(e);

            // Paint the line.
            DrawLinkLine(e.Graphics);

            // Paint the errors.
            DrawErrors(m_errors, e.Graphics);

        }

        /// <summary>
        /// Draws the line between the two icons.
        /// </summary>
        /// <param name="g"></param>
        private void DrawLinkLine(Graphics g)
        {
            Point startPoint, endPoint;
            GetLinkLineStartAndEndPositions(out startPoint, out endPoint);

            // Draw the line.
            g.DrawLine(Pens.Gray, startPoint, endPoint);
        }


        /// <summary>
        /// Only positions from 0 to 100 inclusive are drawn; negative values are still waiting to
        /// enter the line.
        /// </summary>
        private void DrawErrors(List<float> positionsPrc, Graphics g)
        {
            foreach (var item in positionsPrc)
            {
                float positionPrc = (float)item;

                // Make sure the position is in reach.
                if (positionPrc >= 0 && positionPrc <= 100)
                {
                    // Draw the error.
                    DrawError(positionPrc, g);
                }
            }
        }

        private void DrawError(float positionPrc, Graphics g)
        {
            Point startPoint, endPoint;
            GetLinkLineStartAndEndPositions(out startPoint, out endPoint);

            // Calculate the position.
            Point errorPosition = GetErrorPosition(positionPrc, startPoint, endPoint);

            // draw the "error"
            g.FillRectangle(Brushes.Red, errorPosition.X - 3, errorPosition.Y - 2, 2, 6);
        }
        #endregion

        #region Calculations
        private void GetLinkLineStartAndEndPositions(out Point startPoint, out Point endPoint)
        {
            // The line starts and ends 4 pixels clear of each icon at its vertical centre; with
            // the designer layout it runs from (27, 10) to (183, 10).
            startPoint = new Point(m_picStart.Right + 4, m_picStart.Top + (m_picStart.Height / 2));
            endPoint = new Point(m_picEnd.Left - 4, m_picEnd.Top + (m_picEnd.Height / 2));
        }

        /// <summary>
        /// Returns the point of an error based on its percentage along the line.
        /// </summary>
        /// <param name="positionPrc"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        private Point GetErrorPosition(float positionPrc, Point startPoint, Point endPoint)
        {
            // Interpolates between the two points by percentage, e.g. 50 on a line from x 27 to x
            // 183 gives x 27 + 50 * 156 / 100 = 105.
            return new Point(
                            (int)(startPoint.X + positionPrc * Math.Abs(startPoint.X - endPoint.X) / 100f),
                            (int)(startPoint.Y + positionPrc * Math.Abs(startPoint.Y - endPoint.Y) / 100f)
                );
        }
        #endregion
    }
}
