#pragma warning disable 1591

namespace Ralsanex.Protocol.Application.UI
{
    partial class ParentConfigurationAppControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.m_gb = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_leftFlowLayoutPanel = new NavigableFlowLayoutPanel();
            this.m_rightFlowLayoutPanel = new NavigableFlowLayoutPanel();
            this.m_gb.SuspendLayout();
            this.SuspendLayout();

            //
            // m_leftFlowLayoutPanel
            //
            this.m_leftFlowLayoutPanel.FlowDirection = global::System.Windows.Forms.FlowDirection.TopDown;
            this.m_leftFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_leftFlowLayoutPanel.AutoSize = true;
            this.m_leftFlowLayoutPanel.Location = new System.Drawing.Point(5, 13);
            this.m_leftFlowLayoutPanel.Name = "m_leftFlowLayoutPanel";
            this.m_leftFlowLayoutPanel.TabIndex = 1;
            this.m_leftFlowLayoutPanel.Margin = new global::System.Windows.Forms.Padding(5);
            this.m_leftFlowLayoutPanel.Padding = new global::System.Windows.Forms.Padding(0);


            //
            // m_rightFlowLayoutPanel
            //
            this.m_rightFlowLayoutPanel.FlowDirection = global::System.Windows.Forms.FlowDirection.TopDown;
            this.m_rightFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_rightFlowLayoutPanel.AutoSize = true;
            this.m_rightFlowLayoutPanel.Location = new System.Drawing.Point(this.m_rightFlowLayoutPanel.Right, 13);
            this.m_rightFlowLayoutPanel.Name = "m_rightFlowLayoutPanel";
            this.m_rightFlowLayoutPanel.TabIndex = 1;
            this.m_rightFlowLayoutPanel.Margin = new global::System.Windows.Forms.Padding(5);
            this.m_rightFlowLayoutPanel.Padding = new global::System.Windows.Forms.Padding(0);


            // 
            // m_gb
            // 
            this.m_gb.AvsRegistrationName = "m_gb";
            this.m_gb.Controls.Add(this.m_leftFlowLayoutPanel);
            this.m_gb.Location = new global::System.Drawing.Point(3, 3);
            this.m_gb.Name = "m_gb";
            this.m_gb.AutoSize = true;
            this.m_gb.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gb.Padding = new global::System.Windows.Forms.Padding(10, 10, 10, 10);
            this.m_gb.TabIndex = 1;
            this.m_gb.TabStop = false;
            this.m_gb.Font = new global::System.Drawing.Font("Tahoma", 9.0f);
            //
            // ParentConfigurationAppControl
            //
            this.Controls.Add(this.m_gb);
            this.BackColor = global::System.Drawing.Color.Transparent;
            this.Size = new global::System.Drawing.Size(255, 110);
            this.m_gb.ResumeLayout(false);
            this.ResumeLayout(false);
            this.ResumeLayout(false);
            this.Margin = new global::System.Windows.Forms.Padding(1);

        }

        #endregion

        #region data

        private Selnerix.Windows.Controls.XGroupBox m_gb;
        private global::System.Windows.Forms.FlowLayoutPanel m_leftFlowLayoutPanel;
        private global::System.Windows.Forms.FlowLayoutPanel m_rightFlowLayoutPanel;
        private bool m_useMultiColumns = false;
        private bool useMultiColumnsSet = false;
        private int m_maxCaptionRightPosition = 0;
        private int m_maxCaptionWidth = 0;
        #endregion
    }
}
#pragma warning restore 1591
