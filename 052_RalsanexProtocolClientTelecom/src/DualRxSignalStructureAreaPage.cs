/*
 * A Windows Forms page that draws a two-row signal structure diagram. The top row holds the Tx
 * connector, rate and up to three mapping buttons joined by arrow images, and the bottom row holds
 * the matching Rx buttons; the TX1, RX1 and RX2 labels sit between the connectors and the rates.
 * The constructor builds the layout, replaces the label texts with localized ones, sets the
 * inherited topology icon and name, and then takes every button out of the tab order. Callers set
 * the button texts through write-only properties and show or hide the second and third mapping
 * stages of each row.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// <see cref="SignalStructureAreaPage"/> for Dual Rx signal structure
    /// </summary>
    public class DualRxSignalStructureAreaPage : SignalStructureAreaPage, IDualRxSignalStructureAreaView
    {

        /// <summary>
        /// Dispose releases this container only when it is non-null, and InitializeComponent does
        /// not assign it.
        /// </summary>
        private IContainer components;

        #region gui
        private XPictureBox pictureBox4;
        private XPictureBox pictureBox3;
        private GradientLabel m_lblRx2;
        private GradientLabel m_lblTx1;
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
        private GradientLabel m_lblRx1;
        #endregion gui

        #region  constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DualRxSignalStructureAreaPage()
        {
            // This must run before LoadStrings and the TabStop assignments, because the controls
            // they touch are created here and are null until then.
            InitializeComponent();

            // This overwrites the designer texts "TX1", "RX1" and "RX2" with text built from
            // localized resources.
            LoadStrings();

            // focus
            m_btnConnectorTx.TabStop = m_btnMapping1Tx.TabStop = m_btnMapping2Tx.TabStop = m_btnMapping3Tx.TabStop
                = m_btnRateTx.TabStop = m_btnConnectorRx.TabStop = m_btnMapping1Rx.TabStop = m_btnMapping2Rx.TabStop
                = m_btnMapping3Rx.TabStop = m_btnRateRx.TabStop = false;
        }

        #endregion constructor

        #region methods

        #region public methods

        #region private methods


        /// <summary>
        /// Each label is the localized direction word followed by its row number. For example, if
        /// TransmissionDirection_Rx were "Rx", the two Rx labels would read "Rx1" and "Rx2".
        /// </summary>
        private void LoadStrings()
        {
            m_lblTx1.Text = string.Format("{0}1", Client.Telecom.Properties.LanguageResources.TransmissionDirection_Tx);

            m_lblRx1.Text = string.Format("{0}1", Client.Telecom.Properties.LanguageResources.TransmissionDirection_Rx);

            m_lblRx2.Text = string.Format("{0}2", Client.Telecom.Properties.LanguageResources.TransmissionDirection_Rx);

            // TopologyIcon and Topology are members inherited from the base page, and they
            // identify this page as the dual Rx layout.
            TopologyIcon = Properties.Resources.DualRX32x32;
            Topology = Client.Telecom.Properties.LanguageResources.DualRx;

        }
        #endregion private methods

        #region  disposing

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not when the method is
            // called with disposing set to false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class cleans up in both cases.
            base.Dispose(disposing);
        }
        #endregion disposing

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox4 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.pictureBox3 = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_lblRx2 = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_lblTx1 = new Ralsanex.Protocol.Application.UI.GradientLabel();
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
            this.m_lblRx1 = new Ralsanex.Protocol.Application.UI.GradientLabel();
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
            this.pictureBox4.Location = new System.Drawing.Point(83, 10);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(9, 10);
            this.pictureBox4.TabIndex = 41;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RightArrowLine;
            this.pictureBox3.Location = new System.Drawing.Point(114, 34);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(9, 10);
            this.pictureBox3.TabIndex = 40;
            this.pictureBox3.TabStop = false;
            // 
            // m_lblRx2
            // 
            this.m_lblRx2.AvsRegistrationName = null;
            this.m_lblRx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))));
            this.m_lblRx2.CustomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(139)))), ((int)(((byte)(178)))));
            this.m_lblRx2.DrawCustomBorder = true;
            this.m_lblRx2.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblRx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRx2.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRx2.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))));
            this.m_lblRx2.Location = new System.Drawing.Point(92, 31);
            this.m_lblRx2.Name = "m_lblRx2";
            this.m_lblRx2.Size = new System.Drawing.Size(22, 15);
            this.m_lblRx2.TabIndex = 36;
            this.m_lblRx2.Text = "RX2";
            this.m_lblRx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTx1
            // 
            this.m_lblTx1.AvsRegistrationName = null;
            this.m_lblTx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))));
            this.m_lblTx1.CustomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(139)))), ((int)(((byte)(178)))));
            this.m_lblTx1.DrawCustomBorder = true;
            this.m_lblTx1.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblTx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTx1.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTx1.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))));
            this.m_lblTx1.Location = new System.Drawing.Point(92, 0);
            this.m_lblTx1.Name = "m_lblTx1";
            this.m_lblTx1.Size = new System.Drawing.Size(22, 15);
            this.m_lblTx1.TabIndex = 35;
            this.m_lblTx1.Text = "TX1";
            this.m_lblTx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_btnMapping3Tx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_btnMapping2Tx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_btnMapping1Tx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_btnRateTx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_btnConnectorTx.Location = new System.Drawing.Point(7, 5);
            this.m_btnConnectorTx.Name = "m_btnConnectorTx";
            this.m_btnConnectorTx.Size = new System.Drawing.Size(78, 20);
            this.m_btnConnectorTx.TabIndex = 30;
            this.m_btnConnectorTx.TabStop = true;
            this.m_btnConnectorTx.Text = "-Connector-";
            this.m_btnConnectorTx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_btnMapping3Rx.Location = new System.Drawing.Point(419, 29);
            this.m_btnMapping3Rx.Name = "m_btnMapping3Rx";
            this.m_btnMapping3Rx.Size = new System.Drawing.Size(78, 20);
            this.m_btnMapping3Rx.TabIndex = 45;
            this.m_btnMapping3Rx.TabStop = true;
            this.m_btnMapping3Rx.Text = "-Mapping-";
            this.m_btnMapping3Rx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_btnMapping2Rx.Location = new System.Drawing.Point(298, 29);
            this.m_btnMapping2Rx.Name = "m_btnMapping2Rx";
            this.m_btnMapping2Rx.Size = new System.Drawing.Size(104, 20);
            this.m_btnMapping2Rx.TabIndex = 44;
            this.m_btnMapping2Rx.TabStop = true;
            this.m_btnMapping2Rx.Text = "140M/34M/8M/2M";
            this.m_btnMapping2Rx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_btnMapping1Rx.Location = new System.Drawing.Point(203, 29);
            this.m_btnMapping1Rx.Name = "m_btnMapping1Rx";
            this.m_btnMapping1Rx.Size = new System.Drawing.Size(78, 20);
            this.m_btnMapping1Rx.TabIndex = 43;
            this.m_btnMapping1Rx.TabStop = true;
            this.m_btnMapping1Rx.Text = "STS-1/VT1.5";
            this.m_btnMapping1Rx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_btnRateRx.Location = new System.Drawing.Point(122, 29);
            this.m_btnRateRx.Name = "m_btnRateRx";
            this.m_btnRateRx.Size = new System.Drawing.Size(66, 20);
            this.m_btnRateRx.TabIndex = 42;
            this.m_btnRateRx.TabStop = true;
            this.m_btnRateRx.Text = "STM-160";
            this.m_btnRateRx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_arrow1
            // 
            this.m_arrow1.BackColor = System.Drawing.Color.Transparent;
            this.m_arrow1.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.CoupledArrows;
            this.m_arrow1.Location = new System.Drawing.Point(185, 10);
            this.m_arrow1.Name = "m_arrow1";
            this.m_arrow1.Size = new System.Drawing.Size(20, 10);
            this.m_arrow1.TabIndex = 46;
            this.m_arrow1.TabStop = false;
            // 
            // m_arrow2Tx
            // 
            this.m_arrow2Tx.BackColor = System.Drawing.Color.Transparent;
            this.m_arrow2Tx.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.CoupledArrows;
            this.m_arrow2Tx.Location = new System.Drawing.Point(279, 10);
            this.m_arrow2Tx.Name = "m_arrow2Tx";
            this.m_arrow2Tx.Size = new System.Drawing.Size(20, 10);
            this.m_arrow2Tx.TabIndex = 47;
            this.m_arrow2Tx.TabStop = false;
            // 
            // m_lastArrowTx
            // 
            this.m_lastArrowTx.BackColor = System.Drawing.Color.Transparent;
            this.m_lastArrowTx.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.CoupledArrows;
            this.m_lastArrowTx.Location = new System.Drawing.Point(400, 10);
            this.m_lastArrowTx.Name = "m_lastArrowTx";
            this.m_lastArrowTx.Size = new System.Drawing.Size(20, 10);
            this.m_lastArrowTx.TabIndex = 48;
            this.m_lastArrowTx.TabStop = false;
            // 
            // xPictureBox3
            // 
            this.xPictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox3.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RightArrowLine;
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
            this.xPictureBox4.Location = new System.Drawing.Point(83, 34);
            this.xPictureBox4.Name = "xPictureBox4";
            this.xPictureBox4.Size = new System.Drawing.Size(9, 10);
            this.xPictureBox4.TabIndex = 50;
            this.xPictureBox4.TabStop = false;
            // 
            // xPictureBox5
            // 
            this.xPictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.xPictureBox5.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RXArrow;
            this.xPictureBox5.Location = new System.Drawing.Point(185, 34);
            this.xPictureBox5.Name = "xPictureBox5";
            this.xPictureBox5.Size = new System.Drawing.Size(20, 10);
            this.xPictureBox5.TabIndex = 51;
            this.xPictureBox5.TabStop = false;
            // 
            // m_arrow2Rx
            // 
            this.m_arrow2Rx.BackColor = System.Drawing.Color.Transparent;
            this.m_arrow2Rx.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RXArrow;
            this.m_arrow2Rx.Location = new System.Drawing.Point(279, 34);
            this.m_arrow2Rx.Name = "m_arrow2Rx";
            this.m_arrow2Rx.Size = new System.Drawing.Size(20, 10);
            this.m_arrow2Rx.TabIndex = 52;
            this.m_arrow2Rx.TabStop = false;
            // 
            // m_lastArrowRx
            // 
            this.m_lastArrowRx.BackColor = System.Drawing.Color.Transparent;
            this.m_lastArrowRx.Image = global::Ralsanex.Protocol.Client.Telecom.Properties.Resources.RXArrow;
            this.m_lastArrowRx.Location = new System.Drawing.Point(400, 34);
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
            this.m_btnConnectorRx.Location = new System.Drawing.Point(7, 29);
            this.m_btnConnectorRx.Name = "m_btnConnectorRx";
            this.m_btnConnectorRx.Size = new System.Drawing.Size(78, 20);
            this.m_btnConnectorRx.TabIndex = 54;
            this.m_btnConnectorRx.TabStop = true;
            this.m_btnConnectorRx.Text = "-Connector-";
            this.m_btnConnectorRx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRx1
            // 
            this.m_lblRx1.AvsRegistrationName = null;
            this.m_lblRx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))));
            this.m_lblRx1.CustomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(139)))), ((int)(((byte)(178)))));
            this.m_lblRx1.DrawCustomBorder = true;
            this.m_lblRx1.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblRx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRx1.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRx1.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))));
            this.m_lblRx1.Location = new System.Drawing.Point(92, 14);
            this.m_lblRx1.Name = "m_lblRx1";
            this.m_lblRx1.Size = new System.Drawing.Size(22, 15);
            this.m_lblRx1.TabIndex = 55;
            this.m_lblRx1.Text = "RX1";
            this.m_lblRx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DualRxSignalStructureAreaPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.xPictureBox4);
            this.Controls.Add(this.m_lblRx1);
            this.Controls.Add(this.m_btnConnectorRx);
            this.Controls.Add(this.m_lastArrowRx);
            this.Controls.Add(this.m_arrow2Rx);
            this.Controls.Add(this.xPictureBox5);
            this.Controls.Add(this.xPictureBox3);
            this.Controls.Add(this.m_lastArrowTx);
            this.Controls.Add(this.m_arrow2Tx);
            this.Controls.Add(this.m_arrow1);
            this.Controls.Add(this.m_btnMapping3Rx);
            this.Controls.Add(this.m_btnMapping2Rx);
            this.Controls.Add(this.m_btnMapping1Rx);
            this.Controls.Add(this.m_btnRateRx);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.m_lblRx2);
            this.Controls.Add(this.m_lblTx1);
            this.Controls.Add(this.m_btnMapping3Tx);
            this.Controls.Add(this.m_btnMapping2Tx);
            this.Controls.Add(this.m_btnMapping1Tx);
            this.Controls.Add(this.m_btnRateTx);
            this.Controls.Add(this.m_btnConnectorTx);
            this.Name = "DualRxSignalStructureAreaPage";
            this.Controls.SetChildIndex(this.m_btnConnectorTx, 0);
            this.Controls.SetChildIndex(this.m_btnRateTx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping1Tx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping2Tx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping3Tx, 0);
            this.Controls.SetChildIndex(this.m_lblTx1, 0);
            this.Controls.SetChildIndex(this.m_lblRx2, 0);
            this.Controls.SetChildIndex(this.pictureBox4, 0);
            this.Controls.SetChildIndex(this.m_btnRateRx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping1Rx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping2Rx, 0);
            this.Controls.SetChildIndex(this.m_btnMapping3Rx, 0);
            this.Controls.SetChildIndex(this.m_arrow1, 0);
            this.Controls.SetChildIndex(this.m_arrow2Tx, 0);
            this.Controls.SetChildIndex(this.m_lastArrowTx, 0);
            this.Controls.SetChildIndex(this.xPictureBox3, 0);
            this.Controls.SetChildIndex(this.xPictureBox5, 0);
            this.Controls.SetChildIndex(this.m_arrow2Rx, 0);
            this.Controls.SetChildIndex(this.m_lastArrowRx, 0);
            this.Controls.SetChildIndex(this.m_btnConnectorRx, 0);
            this.Controls.SetChildIndex(this.m_lblRx1, 0);
            this.Controls.SetChildIndex(this.xPictureBox4, 0);
            this.Controls.SetChildIndex(this.pictureBox3, 0);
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
        #endregion Component Designer generated code

        #endregion public methods

        #endregion methods

        #region Properties

        /// <summary>
        /// Set the text for the Tx1/Rx1 Connector
        /// </summary>
        public string ConnectorTx1Rx1Text
        {
            // This is write-only and sets the top-row connector button, replacing the
            // "-Connector-" text from the designer.
            set { m_btnConnectorTx.Text = value; }
        }

        /// <summary>
        /// Set the text for the Tx1/Rx1 Rate
        /// </summary>
        public string RateTx1Rx1Text
        {
            set { m_btnRateTx.Text = value; }
        }

        /// <summary>
        /// Set the text for the Tx1/Rx1 Mapping1
        /// </summary>
        public string Mapping1Tx1Rx1Text
        {
            set { m_btnMapping1Tx.Text = value; }
        }

        /// <summary>
        /// Set the text for the Tx1/Rx1 Mapping2
        /// </summary>
        public string Mapping2Tx1Rx1Text
        {
            set { m_btnMapping2Tx.Text = value; }
        }

        /// <summary>
        /// Set the text for the Tx1/Rx1 Mapping3
        /// </summary>
        public string Mapping3Tx1Rx1Text
        {
            set { m_btnMapping3Tx.Text = value; }
        }

        /// <summary>
        /// Set the value to enable Mapping3 for Tx1/Rx1
        /// </summary>
        public bool UseMapping3Tx1Rx1
        {
            set
            {
                // The third stage and the arrow leading into it are shown or hidden together.
                m_btnMapping3Tx.Visible = value;
                m_lastArrowTx.Visible = value;

                // The second-stage button is 104 pixels wide while stage 3 is shown and 78 pixels
                // wide while it is hidden. Its left edge stays at x=298 either way.
                m_btnMapping2Tx.Size = value ? new Size(104, 20) : new Size(78, 20);
            }
        }

        /// <summary>
        /// Set the value to enable Mapping2 for Tx1/Rx1
        /// </summary>
        public bool UseMapping2Tx1Rx1
        {
            set
            {
                m_btnMapping2Tx.Visible = value;
                m_arrow2Tx.Visible = value;
                // Hiding stage 2 also hides stage 3 and shrinks the stage 2 button. Showing stage
                // 2 does not bring stage 3 back, so set UseMapping2Tx1Rx1 before
                // UseMapping3Tx1Rx1.
                if (value == false)
                {
                    UseMapping3Tx1Rx1 = false;
                }
            }
        }

        /// <summary>
        /// Set the text for the Rx2 Connector
        /// </summary>
        public string ConnectorRx2Text
        {
            // This is write-only and sets the bottom-row connector button.
            set { m_btnConnectorRx.Text = value; }
        }

        /// <summary>
        /// Set the text for the Rx2 Rate
        /// </summary>
        public string RateRx2Text
        {
            set { m_btnRateRx.Text = value; }
        }

        /// <summary>
        /// Set the text for the Rx2 Mapping1
        /// </summary>
        public string Mapping1Rx2Text
        {
            set { m_btnMapping1Rx.Text = value; }
        }

        /// <summary>
        /// Set the text for the Rx2 Mapping2
        /// </summary>
        public string Mapping2Rx2Text
        {
            set { m_btnMapping2Rx.Text = value; }
        }

        /// <summary>
        /// Set the text for the Rx2 Mapping3
        /// </summary>
        public string Mapping3Rx2Text
        {
            set { m_btnMapping3Rx.Text = value; }
        }

        /// <summary>
        /// Set the value to enable Mapping3 for Rx2
        /// </summary>
        public bool UseMapping3Rx2
        {
            set
            {
                m_btnMapping3Rx.Visible = value;
                m_lastArrowRx.Visible = value;
                // This mirrors the top row: 104 pixels wide with stage 3 shown and 78 pixels wide
                // without it.
                m_btnMapping2Rx.Size = value ? new Size(104, 20) : new Size(78, 20);
            }
        }

        /// <summary>
        /// Set the value to enable Mapping2 for Rx2
        /// </summary>
        public bool UseMapping2Rx2
        {
            set
            {
                m_btnMapping2Rx.Visible = value;
                m_arrow2Rx.Visible = value;
                // The same cascade applies to the bottom row. Hiding stage 2 forces stage 3 off
                // through UseMapping3Rx2, so set UseMapping2Rx2 before UseMapping3Rx2.
                if (value == false)
                {
                    UseMapping3Rx2 = false;
                }
            }
        }

        #endregion Properties


    }

}
