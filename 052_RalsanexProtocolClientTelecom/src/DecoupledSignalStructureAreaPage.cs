/*
 * Draws a two-row Windows Forms diagram of a decoupled signal chain: the upper row (y = 5) is
 * transmit and the lower row (y = 25) is receive, and each row runs connector, rate, then up to
 * three mapping buttons joined by arrow images. Whatever holds the
 * IDecoupledSignalStructureAreaView fills the button captions through write-only properties and
 * shows or hides the trailing mapping stages through the UseMapping flags. Hiding the second
 * mapping stage of a direction also hides its third stage.
 */
#region Using Statements

using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Telecom.Properties;

#endregion Using Statements

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DecoupledSignalStructureAreaPage : SignalStructureAreaPage, IDecoupledSignalStructureAreaView
    {
        private IContainer components = null;
        private XPictureBox pictureBox4;
        private XPictureBox pictureBox3;
        private GradientLabel m_lblRx;
        private GradientLabel m_lblTx;
        private PushdownButton m_btnMapping3Tx;
        private PushdownButton m_btnMapping2Tx;
        private PushdownButton m_btnMapping1Tx;
        private PushdownButton m_btnRateTx;
        private PushdownButton m_btnConnectorTx;
        private PushdownButton m_btnMapping3Rx;
        private PushdownButton m_btnMapping2Rx;
        private PushdownButton m_btnMapping1Rx;
        private PushdownButton m_btnRateRx;
        private XPictureBox m_arrow1;
        private XPictureBox m_arrow2Tx;
        private XPictureBox m_lastArrowTx;
        private XPictureBox xPictureBox3;
        private XPictureBox xPictureBox4;
        private XPictureBox xPictureBox5;
        private XPictureBox m_arrow2Rx;
        private XPictureBox m_lastArrowRx;
        private PushdownButton m_btnConnectorRx;

        public DecoupledSignalStructureAreaPage()
        {
            // InitializeComponent must run first, because LoadStrings and the TabStop lines use
            // controls that exist only after it.
            InitializeComponent();
            LoadStrings();

            // The layout code sets TabStop true on every button; these lines reset it so keyboard
            // focus skips all ten buttons.
            m_btnConnectorTx.TabStop = false;
            m_btnMapping1Tx.TabStop = false;
            m_btnMapping2Tx.TabStop = false;
            m_btnMapping3Tx.TabStop = false;
            m_btnRateTx.TabStop = false;
            m_btnConnectorRx.TabStop = false;
            m_btnMapping1Rx.TabStop = false;
            m_btnMapping2Rx.TabStop = false;
            m_btnMapping3Rx.TabStop = false;
            m_btnRateRx.TabStop = false;
        }

        private void LoadStrings()
        {
            // Replaces the "TX"/"RX" captions from the layout code with localized text;
            // TopologyIcon and Topology are inherited from the base page.
            m_lblTx.Text = LanguageResources.TransmissionDirection_Tx;
            m_lblRx.Text = LanguageResources.TransmissionDirection_Rx;

            TopologyIcon = Properties.Resources.Decoupled32x32;
            Topology = LanguageResources.Decoupled;
        }

        /// <summary>
        /// Write-only with no checks: the value goes straight into the button caption, and this
        /// holds for every text property below.
        /// </summary>
        public string ConnectorTxText
        {
            set
            {
                m_btnConnectorTx.Text = value;
            }
        }

        public string RateTxText
        {
            set
            {
                m_btnRateTx.Text = value;
            }
        }

        public string Mapping1TxText
        {
            set
            {
                m_btnMapping1Tx.Text = value;
            }
        }

        public string Mapping2TxText
        {
            set
            {
                m_btnMapping2Tx.Text = value;
            }
        }

        public string Mapping3TxText
        {
            set
            {
                m_btnMapping3Tx.Text = value;
            }
        }

        /// <summary>
        /// Shown, the second mapping button is 104 px wide and spans x 298 to 402, reaching the
        /// last arrow at x 400; hidden, it shrinks to 78 px (298 to 376), so the row ends without a
        /// gap.
        /// </summary>
        public bool UseMapping3Tx
        {
            set
            {
                m_btnMapping3Tx.Visible = value;
                m_lastArrowTx.Visible = value;

                
                if(value)
                {
                    m_btnMapping2Tx.Size = new Size(104, 20);
                }
                else
                {
                    m_btnMapping2Tx.Size = new Size(78, 20);
                }
            }
        }

        /// <summary>
        /// False also forces UseMapping3Tx false, but true does not restore it, so set this flag
        /// before UseMapping3Tx or a later false will clear the third stage.
        /// </summary>
        public bool UseMapping2Tx
        {
            set
            {
                m_btnMapping2Tx.Visible = value;
                m_arrow2Tx.Visible = value;

                if (!value)
                {
                    UseMapping3Tx = false;
                }
            }
        }

        public string ConnectorRxText
        {
            set
            {
                m_btnConnectorRx.Text = value;
            }
        }

        public string RateRxText
        {
            set
            {
                m_btnRateRx.Text = value;
            }
        }

        public string Mapping1RxText
        {
            set
            {
                m_btnMapping1Rx.Text = value;
            }
        }

        public string Mapping2RxText
        {
            set
            {
                m_btnMapping2Rx.Text = value;
            }
        }

        public string Mapping3RxText
        {
            set
            {
                m_btnMapping3Rx.Text = value;
            }
        }

        /// <summary>
        /// Same sizing rule as the transmit row, applied to the receive buttons at y = 25.
        /// </summary>
        public bool UseMapping3Rx
        {
            set
            {
                m_btnMapping3Rx.Visible = value;
                m_lastArrowRx.Visible = value;


                if (value)
                {
                    m_btnMapping2Rx.Size = new Size(104, 20);
                }
                else
                {
                    m_btnMapping2Rx.Size = new Size(78, 20);
                }
            }
        }

        /// <summary>
        /// Same cascade as UseMapping2Tx: false also hides the third receive stage.
        /// </summary>
        public bool UseMapping2Rx
        {
            set
            {
                m_btnMapping2Rx.Visible = value;
                m_arrow2Rx.Visible = value;

                if (!value)
                {
                    UseMapping3Rx = false;
                }
            }
        }


        /// <summary>
        /// Disposes the components container only when called from Dispose() and the container
        /// exists, then lets the base page dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout code: transmit controls sit at y 5–10 and receive controls at y 25–30; each
        /// SetChildIndex(…, 0) call brings its control to the front, so the last one called,
        /// m_btnConnectorRx, ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox4 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.pictureBox3 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_lblRx = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_lblTx = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_btnMapping3Tx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnMapping2Tx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnMapping1Tx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnRateTx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnConnectorTx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnMapping3Rx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnMapping2Rx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnMapping1Rx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_btnRateRx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_arrow1 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_arrow2Tx = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_lastArrowTx = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.xPictureBox3 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.xPictureBox4 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.xPictureBox5 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_arrow2Rx = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_lastArrowRx = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_btnConnectorRx = new Ralsanex.Protocol.Application.UI.PushdownButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_arrow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_arrow2Tx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lastArrowTx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_arrow2Rx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lastArrowRx)).BeginInit();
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
            this.pictureBox3.Location = new System.Drawing.Point(114, 30);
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
            this.m_lblRx.Location = new System.Drawing.Point(92, 28);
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
            // m_btnMapping3Tx
            // 
            this.m_btnMapping3Tx.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMapping3Tx.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnMapping3Tx.Checked = true;
            this.m_btnMapping3Tx.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnMapping3Tx.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnMapping3Tx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnMapping3Tx.ForeColor = System.Drawing.Color.Black;
            this.m_btnMapping3Tx.Location = new System.Drawing.Point(419, 5);
            this.m_btnMapping3Tx.Name = "m_btnMapping3Tx";
            this.m_btnMapping3Tx.Size = new System.Drawing.Size(78, 20);
            this.m_btnMapping3Tx.TabIndex = 34;
            this.m_btnMapping3Tx.TabStop = true;
            this.m_btnMapping3Tx.Text = "-Mapping-";
            // 
            // m_btnMapping2Tx
            // 
            this.m_btnMapping2Tx.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMapping2Tx.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnMapping2Tx.Checked = true;
            this.m_btnMapping2Tx.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnMapping2Tx.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnMapping2Tx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnMapping2Tx.ForeColor = System.Drawing.Color.Black;
            this.m_btnMapping2Tx.Location = new System.Drawing.Point(298, 5);
            this.m_btnMapping2Tx.Name = "m_btnMapping2Tx";
            this.m_btnMapping2Tx.Size = new System.Drawing.Size(104, 20);
            this.m_btnMapping2Tx.TabIndex = 33;
            this.m_btnMapping2Tx.TabStop = true;
            this.m_btnMapping2Tx.Text = "140M/34M/8M/2M";
            // 
            // m_btnMapping1Tx
            // 
            this.m_btnMapping1Tx.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMapping1Tx.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnMapping1Tx.Checked = true;
            this.m_btnMapping1Tx.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnMapping1Tx.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnMapping1Tx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnMapping1Tx.ForeColor = System.Drawing.Color.Black;
            this.m_btnMapping1Tx.Location = new System.Drawing.Point(203, 5);
            this.m_btnMapping1Tx.Name = "m_btnMapping1Tx";
            this.m_btnMapping1Tx.Size = new System.Drawing.Size(78, 20);
            this.m_btnMapping1Tx.TabIndex = 32;
            this.m_btnMapping1Tx.TabStop = true;
            this.m_btnMapping1Tx.Text = "STS-1/VT1.5";
            // 
            // m_btnRateTx
            // 
            this.m_btnRateTx.BackColor = System.Drawing.Color.Transparent;
            this.m_btnRateTx.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnRateTx.Checked = true;
            this.m_btnRateTx.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnRateTx.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnRateTx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnRateTx.ForeColor = System.Drawing.Color.Black;
            this.m_btnRateTx.Location = new System.Drawing.Point(122, 5);
            this.m_btnRateTx.Name = "m_btnRateTx";
            this.m_btnRateTx.Size = new System.Drawing.Size(66, 20);
            this.m_btnRateTx.TabIndex = 31;
            this.m_btnRateTx.TabStop = true;
            this.m_btnRateTx.Text = "STM-160";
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
            // 
            // m_btnMapping3Rx
            // 
            this.m_btnMapping3Rx.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMapping3Rx.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnMapping3Rx.Checked = true;
            this.m_btnMapping3Rx.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnMapping3Rx.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnMapping3Rx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnMapping3Rx.ForeColor = System.Drawing.Color.Black;
            this.m_btnMapping3Rx.Location = new System.Drawing.Point(419, 25);
            this.m_btnMapping3Rx.Name = "m_btnMapping3Rx";
            this.m_btnMapping3Rx.Size = new System.Drawing.Size(78, 20);
            this.m_btnMapping3Rx.TabIndex = 45;
            this.m_btnMapping3Rx.TabStop = true;
            this.m_btnMapping3Rx.Text = "-Mapping-";
            // 
            // m_btnMapping2Rx
            // 
            this.m_btnMapping2Rx.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMapping2Rx.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnMapping2Rx.Checked = true;
            this.m_btnMapping2Rx.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnMapping2Rx.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnMapping2Rx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnMapping2Rx.ForeColor = System.Drawing.Color.Black;
            this.m_btnMapping2Rx.Location = new System.Drawing.Point(298, 25);
            this.m_btnMapping2Rx.Name = "m_btnMapping2Rx";
            this.m_btnMapping2Rx.Size = new System.Drawing.Size(104, 20);
            this.m_btnMapping2Rx.TabIndex = 44;
            this.m_btnMapping2Rx.TabStop = true;
            this.m_btnMapping2Rx.Text = "140M/34M/8M/2M";
            // 
            // m_btnMapping1Rx
            // 
            this.m_btnMapping1Rx.BackColor = System.Drawing.Color.Transparent;
            this.m_btnMapping1Rx.ButtonBackColor = System.Drawing.Color.Black;
            this.m_btnMapping1Rx.Checked = true;
            this.m_btnMapping1Rx.CheckedBackColor = System.Drawing.Color.Silver;
            this.m_btnMapping1Rx.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_btnMapping1Rx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnMapping1Rx.ForeColor = System.Drawing.Color.Black;
            this.m_btnMapping1Rx.Location = new System.Drawing.Point(203, 25);
            this.m_btnMapping1Rx.Name = "m_btnMapping1Rx";
            this.m_btnMapping1Rx.Size = new System.Drawing.Size(78, 20);
            this.m_btnMapping1Rx.TabIndex = 43;
            this.m_btnMapping1Rx.TabStop = true;
            this.m_btnMapping1Rx.Text = "STS-1/VT1.5";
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
            this.m_btnRateRx.Location = new System.Drawing.Point(122, 25);
            this.m_btnRateRx.Name = "m_btnRateRx";
            this.m_btnRateRx.Size = new System.Drawing.Size(66, 20);
            this.m_btnRateRx.TabIndex = 42;
            this.m_btnRateRx.TabStop = true;
            this.m_btnRateRx.Text = "STM-160";
            // 
            // m_arrow1
            // 
            this.m_arrow1.BackColor = System.Drawing.Color.Transparent;
            this.m_arrow1.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.TXArrow;
            this.m_arrow1.Location = new System.Drawing.Point(185, 10);
            this.m_arrow1.Name = "m_arrow1";
            this.m_arrow1.Size = new System.Drawing.Size(20, 10);
            this.m_arrow1.TabIndex = 46;
            this.m_arrow1.TabStop = false;
            // 
            // m_arrow2Tx
            // 
            this.m_arrow2Tx.BackColor = System.Drawing.Color.Transparent;
            this.m_arrow2Tx.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.TXArrow;
            this.m_arrow2Tx.Location = new System.Drawing.Point(279, 10);
            this.m_arrow2Tx.Name = "m_arrow2Tx";
            this.m_arrow2Tx.Size = new System.Drawing.Size(20, 10);
            this.m_arrow2Tx.TabIndex = 47;
            this.m_arrow2Tx.TabStop = false;
            // 
            // m_lastArrowTx
            // 
            this.m_lastArrowTx.BackColor = System.Drawing.Color.Transparent;
            this.m_lastArrowTx.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.TXArrow;
            this.m_lastArrowTx.Location = new System.Drawing.Point(400, 10);
            this.m_lastArrowTx.Name = "m_lastArrowTx";
            this.m_lastArrowTx.Size = new System.Drawing.Size(20, 10);
            this.m_lastArrowTx.TabIndex = 48;
            this.m_lastArrowTx.TabStop = false;
            // 
            // xPictureBox3
            // 
            this.xPictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox3.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.LeftArrowLine;
            this.xPictureBox3.Location = new System.Drawing.Point(114, 10);
            this.xPictureBox3.Name = "xPictureBox3";
            this.xPictureBox3.Size = new System.Drawing.Size(9, 10);
            this.xPictureBox3.TabIndex = 49;
            this.xPictureBox3.TabStop = false;
            // 
            // xPictureBox4
            // 
            this.xPictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox4.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RightArrowLine;
            this.xPictureBox4.Location = new System.Drawing.Point(82, 30);
            this.xPictureBox4.Name = "xPictureBox4";
            this.xPictureBox4.Size = new System.Drawing.Size(9, 10);
            this.xPictureBox4.TabIndex = 50;
            this.xPictureBox4.TabStop = false;
            // 
            // xPictureBox5
            // 
            this.xPictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox5.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RXArrow;
            this.xPictureBox5.Location = new System.Drawing.Point(185, 30);
            this.xPictureBox5.Name = "xPictureBox5";
            this.xPictureBox5.Size = new System.Drawing.Size(20, 10);
            this.xPictureBox5.TabIndex = 51;
            this.xPictureBox5.TabStop = false;
            // 
            // m_arrow2Rx
            // 
            this.m_arrow2Rx.BackColor = System.Drawing.Color.Transparent;
            this.m_arrow2Rx.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RXArrow;
            this.m_arrow2Rx.Location = new System.Drawing.Point(279, 30);
            this.m_arrow2Rx.Name = "m_arrow2Rx";
            this.m_arrow2Rx.Size = new System.Drawing.Size(20, 10);
            this.m_arrow2Rx.TabIndex = 52;
            this.m_arrow2Rx.TabStop = false;
            // 
            // m_lastArrowRx
            // 
            this.m_lastArrowRx.BackColor = System.Drawing.Color.Transparent;
            this.m_lastArrowRx.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RXArrow;
            this.m_lastArrowRx.Location = new System.Drawing.Point(400, 30);
            this.m_lastArrowRx.Name = "m_lastArrowRx";
            this.m_lastArrowRx.Size = new System.Drawing.Size(20, 10);
            this.m_lastArrowRx.TabIndex = 53;
            this.m_lastArrowRx.TabStop = false;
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
            this.m_btnConnectorRx.Location = new System.Drawing.Point(6, 25);
            this.m_btnConnectorRx.Name = "m_btnConnectorRx";
            this.m_btnConnectorRx.Size = new System.Drawing.Size(78, 20);
            this.m_btnConnectorRx.TabIndex = 54;
            this.m_btnConnectorRx.TabStop = true;
            this.m_btnConnectorRx.Text = "-Connector-";
            // 
            // DecoupledSignalStructureAreaPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_btnConnectorRx);
            this.Controls.Add(this.m_lastArrowRx);
            this.Controls.Add(this.m_arrow2Rx);
            this.Controls.Add(this.xPictureBox5);
            this.Controls.Add(this.xPictureBox4);
            this.Controls.Add(this.xPictureBox3);
            this.Controls.Add(this.m_lastArrowTx);
            this.Controls.Add(this.m_arrow2Tx);
            this.Controls.Add(this.m_arrow1);
            this.Controls.Add(this.m_btnMapping3Rx);
            this.Controls.Add(this.m_btnMapping2Rx);
            this.Controls.Add(this.m_btnMapping1Rx);
            this.Controls.Add(this.m_btnRateRx);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.m_lblRx);
            this.Controls.Add(this.m_lblTx);
            this.Controls.Add(this.m_btnMapping3Tx);
            this.Controls.Add(this.m_btnMapping2Tx);
            this.Controls.Add(this.m_btnMapping1Tx);
            this.Controls.Add(this.m_btnRateTx);
            this.Controls.Add(this.m_btnConnectorTx);
            this.Name = "DecoupledSignalStructureAreaPage";
            this.Controls.SetChildIndex(this.m_btnConnectorTx, 0);
            this.Controls.SetChildIndex(this.m_btnRateTx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping1Tx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping2Tx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping3Tx, 0);
            this.Controls.SetChildIndex(this.m_lblTx, 0);
            this.Controls.SetChildIndex(this.m_lblRx, 0);
            this.Controls.SetChildIndex(this.pictureBox3, 0);
            this.Controls.SetChildIndex(this.pictureBox4, 0);
            this.Controls.SetChildIndex(this.m_btnRateRx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping1Rx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping2Rx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping3Rx, 0);
            this.Controls.SetChildIndex(this.m_arrow1, 0);
            this.Controls.SetChildIndex(this.m_arrow2Tx, 0);
            this.Controls.SetChildIndex(this.m_lastArrowTx, 0);
            this.Controls.SetChildIndex(this.xPictureBox3, 0);
            this.Controls.SetChildIndex(this.xPictureBox4, 0);
            this.Controls.SetChildIndex(this.xPictureBox5, 0);
            this.Controls.SetChildIndex(this.m_arrow2Rx, 0);
            this.Controls.SetChildIndex(this.m_lastArrowRx, 0);
            this.Controls.SetChildIndex(this.m_btnConnectorRx, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_arrow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_arrow2Tx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lastArrowTx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_arrow2Rx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lastArrowRx)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
