/*
 * Builds a fixed WinForms strip for a through signal path. It shows a connector button, TX and RX
 * labels with arrows, a rate button and up to three mapping buttons joined by right arrows. The
 * constructor lays out the controls, loads localized text and the topology icon, and drops the
 * buttons from the tab order. Callers then set the button texts and choose how many mapping stages
 * appear.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the control that will be injected into the signal structure area.  This
    /// implements a common presentation used by many different applications.
    /// </summary>
    public class ThroughSignalStructureAreaPage
        : Ralsanex.Protocol.Application.Framework.SignalStructureAreaPage, IThroughSignalStructureAreaView
    {
        #region Private Fields

        private IContainer components;
        private XPictureBox pictureBox4;
        private XPictureBox pictureBox3;
        private GradientLabel m_lblRx;
        private GradientLabel m_lblTx;
        private PushdownButton m_btnMapping3;
        private PushdownButton m_btnMapping2;
        private PushdownButton m_btnMapping1;
        private PushdownButton m_btnRate;
        private PushdownButton m_btnConnector;
        /// <summary>
        /// The arrow just before the third mapping button, shown and hidden together with it by
        /// UseMapping3.
        /// </summary>
        private XPictureBox m_arrow3;
        private XPictureBox xPictureBox2;
        private XPictureBox xPictureBox3;
        private XPictureBox xPictureBox4;

        #endregion Private Fields

        #region Public Constructors

        public ThroughSignalStructureAreaPage()
        {
            // Must run first, because LoadStrings and the TabStop lines below use the fields it
            // creates.
            InitializeComponent();

            /*
             * Fill up the labels and the topology title with words
             * (that could be in a different language than English) loaded from the language resources.
             */
            LoadStrings();
            
            /*
             * The buttons are not to be tabbed into.
             */
            m_btnConnector.TabStop = false;
            // InitializeComponent sets TabStop to true on every button, so these lines must come
            // after it to take effect.
            m_btnMapping1.TabStop = false;
            m_btnMapping2.TabStop = false;
            m_btnMapping3.TabStop = false;
            m_btnRate.TabStop = false;
        }

        #endregion Public Constructors

        #region Private Methods

        /*
         * Load labels with words from the language resources.
         */

        private void LoadStrings()
        {
            m_lblTx.Text = LanguageResources.TransmissionDirection_Tx;

            m_lblRx.Text = LanguageResources.TransmissionDirection_Rx;
            
            // Sets the icon and localized name shown for the through topology.
            TopologyIcon = Resources.Through32x32;

            Topology = LanguageResources.Through;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Set-only: the text goes straight to the button and is not kept anywhere to read back.
        /// </summary>
        public string ConnectorText
        {
            set
            {
                m_btnConnector.Text = value;

            }

        }

        public string RateText
        {
            set
            {
                m_btnRate.Text = value;

            }

        }

        public string Mapping1Text
        {
            set
            {
                m_btnMapping1.Text = value;

            }

        }

        public string Mapping2Text
        {
            set
            {
                m_btnMapping2.Text = value;

            }

        }

        public string Mapping3Text
        {
            set
            {
                m_btnMapping3.Text = value;

            }

        }

        /// <summary>
        /// Shows or hides the third mapping button together with its arrow, and resizes the second
        /// button. It becomes 104x20 when a third stage follows and 78x20 when it is the last
        /// stage.
        /// </summary>
        public bool UseMapping3
        {
            set
            {
                m_btnMapping3.Visible = value;
                m_arrow3.Visible = value;

                if (value)
                {
                    m_btnMapping2.Size = new Size(104, 20);
                }
                else
                {
                    m_btnMapping2.Size = new Size(78, 20);
                }
            }
        }

        /// <summary>
        /// Hiding the second stage also sets UseMapping3 to false, which hides the third stage and
        /// shrinks the second button to 78x20. Showing it leaves the third stage as it was.
        /// </summary>
        public bool UseMapping2
        {
            set
            {
                m_btnMapping2.Visible = value;
                xPictureBox2.Visible = value;

                if (false == value)
                {
                    UseMapping3 = false;
                }
            }
        }

        #endregion Public Properties

        #region Dispose

        /// <summary>
        /// Disposes the components container only when disposing is true and it is non-null, then
        /// always calls the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates each control and sets its position and image. It adds them all to Controls, then
        /// moves each to index 0 in turn, so xPictureBox4, the last one moved, ends up in front.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox4 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.pictureBox3 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_lblRx = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_lblTx = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_btnMapping3 = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnMapping2 = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnMapping1 = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnRate = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnConnector = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_arrow3 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.xPictureBox2 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.xPictureBox3 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.xPictureBox4 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_arrow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.LeftArrowLine;
            this.pictureBox4.Location = new System.Drawing.Point(82, 11);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(9, 10);
            this.pictureBox4.TabIndex = 41;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RightArrowLine;
            this.pictureBox3.Location = new System.Drawing.Point(82, 29);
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
            this.m_lblRx.Location = new System.Drawing.Point(92, 27);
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
            this.m_lblTx.Location = new System.Drawing.Point(92, 9);
            this.m_lblTx.Name = "m_lblTx";
            this.m_lblTx.Size = new System.Drawing.Size(22, 15);
            this.m_lblTx.TabIndex = 35;
            this.m_lblTx.Text = "TX";
            this.m_lblTx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btnMapping3
            // 
            this.m_btnMapping3.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMapping3.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnMapping3.Checked = true;
            this.m_btnMapping3.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnMapping3.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnMapping3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnMapping3.ForeColor = System.Drawing.Color.Black;
            this.m_btnMapping3.Location = new System.Drawing.Point(399, 24);
            this.m_btnMapping3.Name = "m_btnMapping3";
            this.m_btnMapping3.Size = new System.Drawing.Size(78, 20);
            this.m_btnMapping3.TabIndex = 34;
            this.m_btnMapping3.TabStop = true;
            this.m_btnMapping3.Text = "-Mapping-";
            // 
            // m_btnMapping2
            // 
            this.m_btnMapping2.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMapping2.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnMapping2.Checked = true;
            this.m_btnMapping2.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnMapping2.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnMapping2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnMapping2.ForeColor = System.Drawing.Color.Black;
            this.m_btnMapping2.Location = new System.Drawing.Point(290, 24);
            this.m_btnMapping2.Name = "m_btnMapping2";
            this.m_btnMapping2.Size = new System.Drawing.Size(104, 20);
            this.m_btnMapping2.TabIndex = 33;
            this.m_btnMapping2.TabStop = true;
            this.m_btnMapping2.Text = "140M/34M/8M/2M";
            // 
            // m_btnMapping1
            // 
            this.m_btnMapping1.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMapping1.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnMapping1.Checked = true;
            this.m_btnMapping1.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnMapping1.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnMapping1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnMapping1.ForeColor = System.Drawing.Color.Black;
            this.m_btnMapping1.Location = new System.Drawing.Point(207, 24);
            this.m_btnMapping1.Name = "m_btnMapping1";
            this.m_btnMapping1.Size = new System.Drawing.Size(78, 20);
            this.m_btnMapping1.TabIndex = 32;
            this.m_btnMapping1.TabStop = true;
            this.m_btnMapping1.Text = "STS-1/VT1.5";
            // 
            // m_btnRate
            // 
            this.m_btnRate.BackColor = System.Drawing.Color.Transparent;
            this.m_btnRate.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnRate.Checked = true;
            this.m_btnRate.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnRate.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnRate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnRate.ForeColor = System.Drawing.Color.Black;
            this.m_btnRate.Location = new System.Drawing.Point(137, 24);
            this.m_btnRate.Name = "m_btnRate";
            this.m_btnRate.Size = new System.Drawing.Size(66, 20);
            this.m_btnRate.TabIndex = 31;
            this.m_btnRate.TabStop = true;
            this.m_btnRate.Text = "STM-160";
            // 
            // m_btnConnector
            // 
            this.m_btnConnector.BackColor = System.Drawing.Color.Transparent;
            this.m_btnConnector.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnConnector.Checked = true;
            this.m_btnConnector.CheckedBackColor = System.Drawing.Color.Black;
            this.m_btnConnector.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnConnector.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnConnector.ForeColor = System.Drawing.Color.White;
            this.m_btnConnector.Location = new System.Drawing.Point(6, 5);
            this.m_btnConnector.Name = "m_btnConnector";
            this.m_btnConnector.Size = new System.Drawing.Size(78, 40);
            this.m_btnConnector.TabIndex = 30;
            this.m_btnConnector.TabStop = true;
            this.m_btnConnector.Text = "-Connector-";
            // 
            // m_arrow3
            // 
            this.m_arrow3.BackColor = System.Drawing.Color.Transparent;
            this.m_arrow3.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RightArrowLine;
            this.m_arrow3.Location = new System.Drawing.Point(392, 29);
            this.m_arrow3.Name = "m_arrow3";
            this.m_arrow3.Size = new System.Drawing.Size(9, 10);
            this.m_arrow3.TabIndex = 42;
            this.m_arrow3.TabStop = false;
            // 
            // xPictureBox2
            // 
            this.xPictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox2.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RightArrowLine;
            this.xPictureBox2.Location = new System.Drawing.Point(283, 29);
            this.xPictureBox2.Name = "xPictureBox2";
            this.xPictureBox2.Size = new System.Drawing.Size(9, 10);
            this.xPictureBox2.TabIndex = 43;
            this.xPictureBox2.TabStop = false;
            // 
            // xPictureBox3
            // 
            this.xPictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox3.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RightArrowLine;
            this.xPictureBox3.Location = new System.Drawing.Point(200, 29);
            this.xPictureBox3.Name = "xPictureBox3";
            this.xPictureBox3.Size = new System.Drawing.Size(9, 10);
            this.xPictureBox3.TabIndex = 44;
            this.xPictureBox3.TabStop = false;
            // 
            // xPictureBox4
            // 
            this.xPictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox4.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.ThroughSignalSummaryArrows;
            this.xPictureBox4.Location = new System.Drawing.Point(114, 11);
            this.xPictureBox4.Name = "xPictureBox4";
            this.xPictureBox4.Size = new System.Drawing.Size(26, 28);
            this.xPictureBox4.TabIndex = 45;
            this.xPictureBox4.TabStop = false;
            // 
            // ThroughSignalStructureAreaPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xPictureBox4);
            this.Controls.Add(this.xPictureBox3);
            this.Controls.Add(this.xPictureBox2);
            this.Controls.Add(this.m_arrow3);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.m_lblRx);
            this.Controls.Add(this.m_lblTx);
            this.Controls.Add(this.m_btnMapping3);
            this.Controls.Add(this.m_btnMapping2);
            this.Controls.Add(this.m_btnMapping1);
            this.Controls.Add(this.m_btnRate);
            this.Controls.Add(this.m_btnConnector);
            this.Name = "ThroughSignalStructureAreaPage";
            this.Controls.SetChildIndex(this.m_btnConnector, 0);
            this.Controls.SetChildIndex(this.m_btnRate, 0);
            this.Controls.SetChildIndex(this.m_btnMapping1, 0);
            this.Controls.SetChildIndex(this.m_btnMapping2, 0);
            this.Controls.SetChildIndex(this.m_btnMapping3, 0);
            this.Controls.SetChildIndex(this.m_lblTx, 0);
            this.Controls.SetChildIndex(this.m_lblRx, 0);
            this.Controls.SetChildIndex(this.pictureBox3, 0);
            this.Controls.SetChildIndex(this.pictureBox4, 0);
            this.Controls.SetChildIndex(this.m_arrow3, 0);
            this.Controls.SetChildIndex(this.xPictureBox2, 0);
            this.Controls.SetChildIndex(this.xPictureBox3, 0);
            this.Controls.SetChildIndex(this.xPictureBox4, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_arrow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
