/*
 * Base row for a configuration form: a caption label on the left, with an input control supplied
 * by a derived class placed to its right. It seals the wrap and unwrap hooks of ApplicationControl
 * and forwards them to its own virtual hooks, so a subclass only has to wrap its input.
 * RepositionCaption takes a shared right edge and a caption width. It right-aligns the label
 * against that edge, lets the subclass place its input after it, and sizes the row to the input's
 * right edge.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core.Control;
using Ralsanex.Kernos.Framework.Core;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.Application.UI
{
    public class GenericInterfaceConfigurationAppControl : ApplicationControl
    {
        private System.ComponentModel.IContainer components;
        private XLabel m_lblCaption;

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
            this.SuspendLayout();
            this.m_lblCaption = new XLabel();
            this.SuspendLayout();
            //
            // m_lblCaption
            //
            this.m_lblCaption.AvsRegistrationName = "m_lblCaption";
            this.m_lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCaption.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCaption.Location = new System.Drawing.Point(0, 3);
            this.m_lblCaption.Name = "m_lblCaption";
            this.m_lblCaption.AutoSize = true;
            this.m_lblCaption.TabIndex = 1;
            this.m_lblCaption.Text = string.Empty;
            this.m_lblCaption.TabStop = false;
            this.m_lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblCaption.Font = new System.Drawing.Font("Tahoma", 9F);
            //
            // GenericInterfaceConfigurationAppControl
            //
            this.AutoSize = true;
            this.Padding = new Padding(0, 1, 0, 1);
            this.Margin = new Padding(0, 0, 0, 0);
            this.Controls.Add(this.m_lblCaption);
            this.Size = new System.Drawing.Size(240, 24);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected XLabel Label
        {
            get
            {
                return m_lblCaption;
            }
        }

        protected GenericInterfaceConfigurationAppControl()
        {
            InitializeComponent();
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            OnBaseWrapControlsInViewItems(applicationUIFactory);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            OnBaseUnwrapControlsFromViewItems();
        }

        public int CaptionRightPosition
        {
            get 
            {
                return m_lblCaption.Right; 
            }
        }

        public int CaptionWidth
        {
            get
            { 
                return GetCaptionWidth();
            }
        }

        public string Caption
        {
            set
            {
                m_lblCaption.Text = value;
            }
        }

        public string Unit
        {
            set
            {
                // Appends to whatever text the label holds, so Unit must be set after Caption, and
                // setting it twice appends twice. For example, Caption "Speed" followed by Unit
                // "mm/s" shows "Speed (mm/s)".
                m_lblCaption.Text = m_lblCaption.Text + string.Format(" ({0})", value);
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="Parent is child's owner")]
        public void RepositionCaption(int rightPosition, int captionWidth)
        {
            // Example: rightPosition 150 and captionWidth 80 put the label's left edge at 70 and
            // the input's left edge at 155, leaving a 5 pixel gap. The label ends exactly at 150
            // only if captionWidth equals the label's own width.
            m_lblCaption.Left = rightPosition - captionWidth;
            int leftPosition = rightPosition + 5;
            int width = OnRepositionControl(leftPosition);

            // The row's width is the right edge returned by the subclass plus the right padding.
            // With the default OnRepositionControl and this class's zero right padding, that is 0.
            Width = width + Padding.Right;
        }

        /// <summary>
        /// Feeds CaptionWidth; a subclass may report a width other than the label's own.
        /// </summary>
        protected virtual int GetCaptionWidth()
        {
            return m_lblCaption.Width;
        }

        protected virtual void OnBaseWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
        }

        protected virtual void OnBaseUnwrapControlsFromViewItems()
        {
        }

        /// <summary>
        /// Receives the left edge where the input should start and must return the right edge it
        /// ends at. RepositionCaption turns that return value into the row's width.
        /// </summary>
        protected virtual int OnRepositionControl(int leftPosition)
        {
            return 0;
        }

        /// <summary>
        /// A GrowOnly row (a user control's default) is not made smaller than it is. Mono's flow layout shrinks it to
        /// the children visible at the time, and its own layout stays suspended, so an input hidden while its data was
        /// unavailable stayed clipped off once shown again.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            // In GrowOnly mode each dimension is the larger of the layout's preferred size and the
            // current size. For example, preferred 200x20 with current 240x24 yields 240x24.
            System.Drawing.Size size = base.GetPreferredSize(proposedSize);
            if (AutoSizeMode == AutoSizeMode.GrowOnly)
            {
                size = new System.Drawing.Size(System.Math.Max(size.Width, Width), System.Math.Max(size.Height, Height));
            }
            return size;
        }
    }
}
