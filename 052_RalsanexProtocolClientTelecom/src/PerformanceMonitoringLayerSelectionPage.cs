/*
 * Builds a page with six layer buttons placed left to right in a gradient strip and exposes them
 * to the presenter as an array indexed by position. All six buttons are registered as application
 * controls, and their checkable parts are handed to a CheckableRadioGroup in the same order as the
 * array. The wrap and unwrap hooks and LoadStrings have empty bodies, so the page's behaviour
 * comes from the constructor and the designer layout.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.PerformanceMonitoring;

    /// <summary>
    /// This is the generated page.
    /// </summary>
    public class PerformanceMonitoringLayerSelectionPage : ApplicationPage, IPerformanceMonitoringLayerSelectionView
    {
        private IEpmsLayerButtonView[] m_availableButtons;
        private CheckableRadioGroup m_checkableRadioGroup;

        private System.ComponentModel.IContainer components;
        private EpmsLayerButtonAppControl m_layerButton1;
        private GradientStrip m_category1Strip;
        private EpmsLayerButtonAppControl m_layerButton2;
        private EpmsLayerButtonAppControl m_layerButton5;
        private EpmsLayerButtonAppControl m_layerButton6;
        private EpmsLayerButtonAppControl m_layerButton3;
        private EpmsLayerButtonAppControl m_layerButton4;

        public PerformanceMonitoringLayerSelectionPage()
        {
            // The array is sized to six slots here but can only be filled after
            // InitializeComponent, because that method is what creates the buttons.
            m_availableButtons = new IEpmsLayerButtonView[] { null, null, null, null, null, null };
            m_checkableRadioGroup = new CheckableRadioGroup();
            // Must precede the slot assignments and the CheckableControl reads below; otherwise
            // those steps would see null buttons.
            InitializeComponent();
            // Slot i holds m_layerButton(i+1), which also matches the buttons' left-to-right X
            // positions (4, 114, 224, 334, 444, 554). An array index is therefore a visual
            // position, whatever order the designer added them to the strip.
            m_availableButtons[0] = m_layerButton1;
            m_availableButtons[1] = m_layerButton2;            
            m_availableButtons[2] = m_layerButton3;
            m_availableButtons[3] = m_layerButton4;
            m_availableButtons[4] = m_layerButton5;
            m_availableButtons[5] = m_layerButton6;
            
            LoadStrings();

            RegisterApplicationControl(m_layerButton1);

            RegisterApplicationControl(m_layerButton2);

            RegisterApplicationControl(m_layerButton3);

            RegisterApplicationControl(m_layerButton4);

            RegisterApplicationControl(m_layerButton5);

            RegisterApplicationControl(m_layerButton6);

            // The list is built in the same order as the array, so the radio group's order lines
            // up with the presenter's indices.
            List<ICheckableControl> checkableControls = new List<ICheckableControl>();
            checkableControls.Add(m_layerButton1.CheckableControl);
            checkableControls.Add(m_layerButton2.CheckableControl);
            checkableControls.Add(m_layerButton3.CheckableControl);
            checkableControls.Add(m_layerButton4.CheckableControl);
            checkableControls.Add(m_layerButton5.CheckableControl);
            checkableControls.Add(m_layerButton6.CheckableControl);

            m_checkableRadioGroup.SetControls(checkableControls);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {            

        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            
        }
 
        private void LoadStrings()
        {
           
        }

        /// <summary>
        /// Returns the live array, not a copy. The presenter indexes it by the selected layer and
        /// sets Visible on its entries.
        /// </summary>
        public IEpmsLayerButtonView[] AvailableButtons
        {
            get
            {
                return m_availableButtons;
            }
        }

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
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons are 108 pixels wide and spaced 110 apart, so button k sits at X = 4 +
        /// 110·(k−1). For example, button 5 is at 4 + 440 = 444.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_layerButton1 = new EpmsLayerButtonAppControl();
            this.m_category1Strip = new GradientStrip();
            this.m_layerButton5 = new EpmsLayerButtonAppControl();
            this.m_layerButton6 = new EpmsLayerButtonAppControl();
            this.m_layerButton3 = new EpmsLayerButtonAppControl();
            this.m_layerButton4 = new EpmsLayerButtonAppControl();
            this.m_layerButton2 = new EpmsLayerButtonAppControl();
            this.m_category1Strip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_layerButton1
            // 
            this.m_layerButton1.BackColor = Color.Transparent;
            this.m_layerButton1.Location = new Point(4, 4);
            this.m_layerButton1.Name = "m_layerButton1";
            this.m_layerButton1.Size = new Size(108, 66);
            this.m_layerButton1.TabIndex = 3;
            // 
            // m_category1Strip
            // 
            this.m_category1Strip.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.m_category1Strip.Controls.Add(this.m_layerButton5);
            this.m_category1Strip.Controls.Add(this.m_layerButton6);
            this.m_category1Strip.Controls.Add(this.m_layerButton3);
            this.m_category1Strip.Controls.Add(this.m_layerButton4);
            this.m_category1Strip.Controls.Add(this.m_layerButton1);
            this.m_category1Strip.Controls.Add(this.m_layerButton2);
            this.m_category1Strip.GradientEndColor = Color.FromArgb(228, 234, 239);
            this.m_category1Strip.GradientStartColor = Color.FromArgb(205, 220, 235);
            this.m_category1Strip.Location = new Point(0, 0);
            this.m_category1Strip.Name = "m_category1Strip";
            this.m_category1Strip.Size = new Size(791, 74);
            this.m_category1Strip.TabIndex = 12;
            // 
            // m_layerButton5
            // 
            this.m_layerButton5.BackColor = Color.Transparent;
            this.m_layerButton5.Location = new Point(444, 4);
            this.m_layerButton5.Name = "m_layerButton5";
            this.m_layerButton5.Size = new Size(108, 66);
            this.m_layerButton5.TabIndex = 7;
            // 
            // m_layerButton6
            // 
            this.m_layerButton6.BackColor = Color.Transparent;
            this.m_layerButton6.Location = new Point(554, 4);
            this.m_layerButton6.Name = "m_layerButton6";
            this.m_layerButton6.Size = new Size(108, 66);
            this.m_layerButton6.TabIndex = 8;
            // 
            // m_layerButton3
            // 
            this.m_layerButton3.BackColor = Color.Transparent;
            this.m_layerButton3.Location = new Point(224, 4);
            this.m_layerButton3.Name = "m_layerButton3";
            this.m_layerButton3.Size = new Size(108, 66);
            this.m_layerButton3.TabIndex = 5;
            // 
            // m_layerButton4
            // 
            this.m_layerButton4.BackColor = Color.Transparent;
            this.m_layerButton4.Location = new Point(334, 4);
            this.m_layerButton4.Name = "m_layerButton4";
            this.m_layerButton4.Size = new Size(108, 66);
            this.m_layerButton4.TabIndex = 6;
            // 
            // m_layerButton2
            // 
            this.m_layerButton2.BackColor = Color.Transparent;
            this.m_layerButton2.Location = new Point(114, 4);
            this.m_layerButton2.Name = "m_layerButton2";
            this.m_layerButton2.Size = new Size(108, 66);
            this.m_layerButton2.TabIndex = 4;
            // 
            // PerformanceMonitoringLayerSelectionPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_category1Strip);
            this.Name = "PerformanceMonitoringLayerSelectionPage";
            this.Size = new Size(791, 79);
            this.m_category1Strip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
