/*
 * Hosts child controls in a single-line flow panel and keeps its own size matched to them. The
 * width is the sum of the visible children's widths plus their left and right margins, and the
 * height is fixed at ITEM_HEIGHT. Subclasses add and remove children through AddContent and
 * RemoveContent, which also hook each child's SizeChanged, so any resize of a hosted child
 * recomputes the width. Disposal frees the panel and then calls OnFlowToolStripControlDispose once
 * for subclass cleanup.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;

#endregion

namespace Ralsanex.Protocol.Application.UI
{
    public abstract class FlowToolStripControl : System.Windows.Forms.Control
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanel;
        private bool m_isDisposed;

        /// <summary>
        /// Fixed strip height in pixels. The hosted indicator boxes and the clock mode label are
        /// built 16 pixels high to match.
        /// </summary>
        protected const int ITEM_HEIGHT = 16;
        private const int MARGIN = 0;

        #endregion

        #region Constructors

        protected FlowToolStripControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public & Protected Methods

        protected void AddContent(System.Windows.Forms.Control control)
        {
            AddContent(control, -1);
        }

        /// <summary>
        /// Adding a control that is already hosted does nothing: its position and the strip width
        /// stay the same, and its SizeChanged handler is not attached twice. A negative index
        /// leaves the control where the panel's Add put it.
        /// </summary>
        protected void AddContent(System.Windows.Forms.Control control, int index)
        {
            SuspendLayout();

            // Add the control to the flow control
            bool needsAdjustment = false;
            if (!m_flowLayoutPanel.Controls.Contains(control))
            {
                needsAdjustment = true;

                m_flowLayoutPanel.Controls.Add(control);
                
                // Set the proper index
                if (index >= 0)
                {
                    m_flowLayoutPanel.Controls.SetChildIndex(control, index);
                }

                control.SizeChanged += OnControlSizeChanged;
            }

            if (needsAdjustment)
            {
                AdjustMainControlWidth();
            }

            ResumeLayout();
        }

        protected void RemoveContent(System.Windows.Forms.Control control)
        {
            SuspendLayout();

            // Remove the control from the flow control
            bool needsAdjustment = false;
            if (m_flowLayoutPanel.Controls.Contains(control))
            {
                needsAdjustment = true;

                // Detached before removal so a removed control no longer drives this strip's
                // width.
                control.SizeChanged -= OnControlSizeChanged;
                m_flowLayoutPanel.Controls.Remove(control);
            }

            if (needsAdjustment)
            {
                AdjustMainControlWidth();
            }

            ResumeLayout();
        }

        protected void SetPanelFlowDirection(System.Windows.Forms.FlowDirection flowDirection)
        {
            m_flowLayoutPanel.FlowDirection = flowDirection;
            // Kept off so the children stay on one line whatever direction is chosen, which the
            // width sum relies on.
            m_flowLayoutPanel.WrapContents = false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Example: two visible 16-pixel boxes with 3-pixel left and right margins give 2 × (16 + 3
        /// + 3) = 44, so the size becomes 44 × 16. Hidden children add nothing, and with none
        /// visible the width is 0.
        /// </summary>
        private void AdjustMainControlWidth()
        {
            int totalWidth = 0;

            foreach (System.Windows.Forms.Control control in m_flowLayoutPanel.Controls)
            {
                if (control.Visible)
                {
                    totalWidth += control.Width + control.Margin.Left + control.Margin.Right;
                }
            }

            Size = new Size(totalWidth, ITEM_HEIGHT);
        }

        #endregion

        #region Event Handlers

        private void OnControlSizeChanged(object sender, EventArgs e)
        {
            AdjustMainControlWidth();
        }

        #endregion

        #region Overridden & Virtual Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Call the base class
            base.Dispose(disposing);

            // Call when disposing
            if (!m_isDisposed)
            {
                // Runs once. The panel is freed and its field nulled before the subclass hook, so
                // overrides of OnFlowToolStripControlDispose must not call AddContent or
                // RemoveContent.
                m_flowLayoutPanel.Dispose();
                m_flowLayoutPanel = null;
                OnFlowToolStripControlDispose();
                m_isDisposed = true;
            }
        }

        protected virtual void OnFlowToolStripControlDispose()
        {
        }

        #endregion

        #region InitializeComponent

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected void InitializeComponent()
        {
            this.m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();

            // FlowLayoutPanel for the tools side bar
            this.m_flowLayoutPanel.AutoSize = true;
            this.m_flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            this.m_flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_flowLayoutPanel.WrapContents = false;

            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.Color.Transparent;

            this.AutoSize = true;

            this.Controls.Add(this.m_flowLayoutPanel);
            this.Name = "UserControl1";

            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
