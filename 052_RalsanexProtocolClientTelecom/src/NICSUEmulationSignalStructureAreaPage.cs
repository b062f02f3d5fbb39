/*
 * Windows Forms view that draws the NICSU signal structure as TX and RX connector buttons, an RX
 * rate button and a loopback control button, joined by arrow images. InitializeComponent builds
 * and places every control. The constructor then swaps the designer placeholder captions for
 * localized text and takes three buttons out of the tab order. The page only receives data: its
 * setter-only properties are written by the presenter in this document, which puts the same
 * connector string into both connector buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    /*
     * Type: FixedType
     * Kind: Class
     * Version: 0.1
     * Responsibility: The view implementation responsible for presenting the NICSU signal structure.
     */
    public class NICSUEmulationSignalStructureAreaPage : SignalStructureAreaPage, INICSUEmulationSignalStructureAreaView
    {
        /*
         * Constructor:  NICSUEmulationSignalStructureAreaPage
         * Version: 0.1
         * Purpose: Initializes a new NICSUEmulationSignalStructureAreaPage instance
         */
        public NICSUEmulationSignalStructureAreaPage()
        {
            // Must run first, because LoadStrings and the TabStop lines below use controls that
            // stay null until InitializeComponent creates them.
            InitializeComponent();
            // Replaces the designer captions "TX" and "RX" with localized resource text.
            LoadStrings();

            // InitializeComponent sets TabStop to true on these buttons, so clearing it only after
            // that call makes it stick; the loopback button keeps its tab stop.
            m_btnConnectorTx.TabStop = false;
            m_btnConnectorRx.TabStop = false;
            m_btnRateRx.TabStop = false;
        }

        /*
         * Procedure: LoadStrings
         * Version: 0.1
         * Purpose: This procedure loads language dependant strings to the UI elements.
         */
        private void LoadStrings()
        {
            m_lblTx.Text = Properties.LanguageResources.TransmissionDirection_Tx;
            m_lblRx.Text = Properties.LanguageResources.TransmissionDirection_Rx;

            // The topology icon and text are set on the base page even though ShowTopology is then
            // set to false.
            TopologyIcon = Properties.Resources.Decoupled32x32;
            Topology = Properties.LanguageResources.Decoupled;
            ShowTopology = false;
        }

        /*
        * Property: ConnectorTxText
        * Version: 0.1
        * Purpose: Sets the specified Connector selection in the signal structure button.
        */
        public string ConnectorTxText
        {
            // Setter only, so the shown caption cannot be read back through this property.
            set { this.m_btnConnectorTx.Text = value; }
        }

        /*
        * Property: ConnectorRxText
        * Version: 0.1
        * Purpose: Sets the specified Connector selection in the signal structure button.
        */
        public string ConnectorRxText
        {
            set { this.m_btnConnectorRx.Text = value; }
        }

        /*
        * Property: RateRxText
        * Version: 0.1
        * Purpose: Sets the specified rate selection in the signal structure button.
        */
        public string RateRxText
        {
            // Overwrites the designer placeholder "STM-160" once the presenter receives an
            // interface setup.
            set { this.m_btnRateRx.Text = value; }
        }

        /*
        * Property: LoopBackControlRxText
        * Version: 0.1
        * Purpose: Sets the loopback control caption in the signal structure button.
        */
        public string LoopBackControlRxText
        {
            set { this.m_btnLoopbackControl.Text = value; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose, not on the
            // finalizer path.
            if (disposing)
            {
                // InitializeComponent never assigns components, so it can still be null here.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called in both cases so the base page always releases its own resources.
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox4 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.pictureBox3 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_lblRx = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_lblTx = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_btnConnectorTx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnRateRx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.xPictureBox4 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.xPictureBox5 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_btnConnectorRx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnLoopbackControl = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.xPictureBox1 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.xPictureBox2 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.LeftArrowLine;
            this.pictureBox4.Location = new System.Drawing.Point(82, 10);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(9, 10);
            this.pictureBox4.TabIndex = 41;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RightArrowLine;
            this.pictureBox3.Location = new System.Drawing.Point(114, 32);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(9, 10);
            this.pictureBox3.TabIndex = 40;
            this.pictureBox3.TabStop = false;
            // 
            // m_lblRx
            // 
            this.m_lblRx.AvsRegistrationName = null;
            this.m_lblRx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))));
            this.m_lblRx.CustomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(139)))), ((int)(((byte)(178)))));
            this.m_lblRx.DrawCustomBorder = true;
            this.m_lblRx.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblRx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRx.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRx.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))));
            this.m_lblRx.Location = new System.Drawing.Point(92, 30);
            this.m_lblRx.Name = "m_lblRx";
            this.m_lblRx.Size = new System.Drawing.Size(22, 15);
            this.m_lblRx.TabIndex = 36;
            this.m_lblRx.Text = "RX";
            this.m_lblRx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTx
            // 
            this.m_lblTx.AvsRegistrationName = null;
            this.m_lblTx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))));
            this.m_lblTx.CustomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(139)))), ((int)(((byte)(178)))));
            this.m_lblTx.DrawCustomBorder = true;
            this.m_lblTx.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblTx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTx.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTx.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))));
            this.m_lblTx.Location = new System.Drawing.Point(92, 8);
            this.m_lblTx.Name = "m_lblTx";
            this.m_lblTx.Size = new System.Drawing.Size(22, 15);
            this.m_lblTx.TabIndex = 35;
            this.m_lblTx.Text = "TX";
            this.m_lblTx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btnConnectorTx
            // 
            this.m_btnConnectorTx.BackColor = System.Drawing.Color.Transparent;
            this.m_btnConnectorTx.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnConnectorTx.Checked = true;
            this.m_btnConnectorTx.CheckedBackColor = System.Drawing.Color.Black;
            this.m_btnConnectorTx.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnConnectorTx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnConnectorTx.ForeColor = System.Drawing.Color.White;
            this.m_btnConnectorTx.Location = new System.Drawing.Point(6, 5);
            this.m_btnConnectorTx.Name = "m_btnConnectorTx";
            this.m_btnConnectorTx.Size = new System.Drawing.Size(78, 20);
            this.m_btnConnectorTx.TabIndex = 30;
            this.m_btnConnectorTx.TabStop = true;
            this.m_btnConnectorTx.Text = "-Connector-";
            this.m_btnConnectorTx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btnRateRx
            // 
            this.m_btnRateRx.BackColor = System.Drawing.Color.Transparent;
            this.m_btnRateRx.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnRateRx.Checked = true;
            this.m_btnRateRx.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnRateRx.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnRateRx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnRateRx.ForeColor = System.Drawing.Color.Black;
            this.m_btnRateRx.Location = new System.Drawing.Point(122, 27);
            this.m_btnRateRx.Name = "m_btnRateRx";
            this.m_btnRateRx.Size = new System.Drawing.Size(66, 20);
            this.m_btnRateRx.TabIndex = 42;
            this.m_btnRateRx.TabStop = true;
            this.m_btnRateRx.Text = "STM-160";
            this.m_btnRateRx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xPictureBox4
            // 
            this.xPictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox4.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RightArrowLine;
            this.xPictureBox4.Location = new System.Drawing.Point(82, 32);
            this.xPictureBox4.Name = "xPictureBox4";
            this.xPictureBox4.Size = new System.Drawing.Size(10, 10);
            this.xPictureBox4.TabIndex = 50;
            this.xPictureBox4.TabStop = false;
            // 
            // xPictureBox5
            // 
            this.xPictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox5.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RXArrow;
            this.xPictureBox5.Location = new System.Drawing.Point(185, 32);
            this.xPictureBox5.Name = "xPictureBox5";
            this.xPictureBox5.Size = new System.Drawing.Size(20, 10);
            this.xPictureBox5.TabIndex = 51;
            this.xPictureBox5.TabStop = false;
            // 
            // m_btnConnectorRx
            // 
            this.m_btnConnectorRx.BackColor = System.Drawing.Color.Transparent;
            this.m_btnConnectorRx.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnConnectorRx.Checked = true;
            this.m_btnConnectorRx.CheckedBackColor = System.Drawing.Color.Black;
            this.m_btnConnectorRx.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnConnectorRx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnConnectorRx.ForeColor = System.Drawing.Color.White;
            this.m_btnConnectorRx.Location = new System.Drawing.Point(6, 27);
            this.m_btnConnectorRx.Name = "m_btnConnectorRx";
            this.m_btnConnectorRx.Size = new System.Drawing.Size(78, 20);
            this.m_btnConnectorRx.TabIndex = 54;
            this.m_btnConnectorRx.TabStop = true;
            this.m_btnConnectorRx.Text = "-Connector-";
            this.m_btnConnectorRx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btnLoopbackControl
            // 
            this.m_btnLoopbackControl.BackColor = System.Drawing.Color.Transparent;
            this.m_btnLoopbackControl.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnLoopbackControl.Checked = true;
            this.m_btnLoopbackControl.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnLoopbackControl.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnLoopbackControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnLoopbackControl.ForeColor = System.Drawing.Color.Black;
            this.m_btnLoopbackControl.Location = new System.Drawing.Point(203, 27);
            this.m_btnLoopbackControl.Name = "m_btnLoopbackControl";
            this.m_btnLoopbackControl.Size = new System.Drawing.Size(140, 20);
            this.m_btnLoopbackControl.TabIndex = 43;
            this.m_btnLoopbackControl.TabStop = true;
            this.m_btnLoopbackControl.Text = "Loopback Control";
            this.m_btnLoopbackControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xPictureBox1
            // 
            this.xPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox1.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.LoopBackArrows;
            this.xPictureBox1.Location = new System.Drawing.Point(340, 15);
            this.xPictureBox1.Name = "xPictureBox1";
            this.xPictureBox1.Size = new System.Drawing.Size(20, 35);
            this.xPictureBox1.TabIndex = 55;
            this.xPictureBox1.TabStop = false;
            // 
            // xPictureBox2
            // 
            this.xPictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox2.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.TXLongArrow;
            this.xPictureBox2.Location = new System.Drawing.Point(114, 12);
            this.xPictureBox2.Name = "xPictureBox2";
            this.xPictureBox2.Size = new System.Drawing.Size(229, 13);
            this.xPictureBox2.TabIndex = 56;
            this.xPictureBox2.TabStop = false;
            // 
            // NICSUEmulationSignalStructureAreaPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xPictureBox2);
            this.Controls.Add(this.xPictureBox1);
            this.Controls.Add(this.m_btnConnectorRx);
            this.Controls.Add(this.xPictureBox5);
            this.Controls.Add(this.xPictureBox4);
            this.Controls.Add(this.m_btnLoopbackControl);
            this.Controls.Add(this.m_btnRateRx);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.m_lblRx);
            this.Controls.Add(this.m_lblTx);
            this.Controls.Add(this.m_btnConnectorTx);
            this.Name = "NICSUEmulationSignalStructureAreaPage";
            this.Controls.SetChildIndex(this.m_btnConnectorTx, 0);
            this.Controls.SetChildIndex(this.m_lblTx, 0);
            this.Controls.SetChildIndex(this.m_lblRx, 0);
            this.Controls.SetChildIndex(this.pictureBox3, 0);
            this.Controls.SetChildIndex(this.pictureBox4, 0);
            this.Controls.SetChildIndex(this.m_btnRateRx, 0);
            this.Controls.SetChildIndex(this.m_btnLoopbackControl, 0);
            this.Controls.SetChildIndex(this.xPictureBox4, 0);
            this.Controls.SetChildIndex(this.xPictureBox5, 0);
            this.Controls.SetChildIndex(this.m_btnConnectorRx, 0);
            this.Controls.SetChildIndex(this.xPictureBox1, 0);
            this.Controls.SetChildIndex(this.xPictureBox2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Assigned only in InitializeComponent; the picture boxes show static arrow images and are
        /// never changed after construction.
        /// </summary>
        private Ralsanex.Protocol.Application.UI.XPictureBox pictureBox4;
        private Ralsanex.Protocol.Application.UI.XPictureBox pictureBox3;
        private Ralsanex.Protocol.Application.UI.GradientLabel m_lblRx;
        private Ralsanex.Protocol.Application.UI.GradientLabel m_lblTx;
        private Ralsanex.Protocol.Application.UI.PushdownButton m_btnConnectorTx;
        private Ralsanex.Protocol.Application.UI.PushdownButton m_btnRateRx;
        private Ralsanex.Protocol.Application.UI.XPictureBox xPictureBox4;
        private Ralsanex.Protocol.Application.UI.XPictureBox xPictureBox5;
        private Ralsanex.Protocol.Application.UI.PushdownButton m_btnConnectorRx;
        private Ralsanex.Protocol.Application.UI.PushdownButton m_btnLoopbackControl;
        private Ralsanex.Protocol.Application.UI.XPictureBox xPictureBox1;
        private Ralsanex.Protocol.Application.UI.XPictureBox xPictureBox2;
    }
}
