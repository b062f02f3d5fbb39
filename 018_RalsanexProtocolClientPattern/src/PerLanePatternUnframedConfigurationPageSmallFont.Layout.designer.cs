namespace Ralsanex.Protocol.Client.Pattern
{
    public partial class PerLanePatternUnframedConfigurationPageSmallFont : Ralsanex.Protocol.Application.UI.ApplicationPage, IPerLanePatternUnframedConfigurationPageView, Ralsanex.Protocol.Application.FrameworkTypes.IApplicationViewContent
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerLanePatternUnframedConfigurationPageSmallFont));
            this.m_gbPattern = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_cbRxPattern = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxPattern = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_chkPatternRxInvert = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_chkPatternTxInvert = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_tbPatternRxPatternValue = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbPatternTxPatternValue = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblPatternRxPattern = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblPatternTxPattern = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_chkPatternCoupledRxToTx = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_chkPatternAllLanes = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_plLabels1 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblLanesLabel1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTxPattern1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblRxPattern1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSync1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblInvert1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblInvert2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbTxInvertLane0 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane0 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane0 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_PlpcLane0 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbRxInvertLane0 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane0 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane0 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane1 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane1 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane1 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane1 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane1 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane3 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane3 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane3 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane3 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane3 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane2 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane2 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane2 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane2 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane2 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane7 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane7 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane7 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane7 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane7 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane7 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane7 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane6 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane6 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane6 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane6 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane6 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane6 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane6 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane5 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane5 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane5 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane5 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane5 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane5 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane5 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane4 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane4 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane4 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane4 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane4 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane9 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane9 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane9 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane9 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane9 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane9 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane9 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane8 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane8 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane8 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane8 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane8 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane8 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane8 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane19 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane19 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane19 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane19 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane19 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane19 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane19 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane18 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane18 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane18 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane18 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane18 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane18 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane18 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane17 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane17 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane17 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane17 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane17 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane17 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane17 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane16 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane16 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane16 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane16 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane16 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane16 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane16 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane15 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane15 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane15 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane15 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane15 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane15 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane15 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane14 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane14 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane14 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane14 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane14 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane14 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane14 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane13 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane13 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane13 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane13 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane13 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane13 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane13 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane12 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane12 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane12 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane12 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane12 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane12 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane12 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane11 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane11 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane11 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane11 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane11 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane11 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane11 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_PlpcLane10 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_ckbTxInvertLane10 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane10 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSyncPassLane10 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbRxInvertLane10 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbTxPatternLane10 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxPatternLane10 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_plLabels2 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblLanesLabel2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTxPattern2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblRxPattern2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSync2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblInvert3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblInvert4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbPattern.SuspendLayout();
            this.m_plLabels1.SuspendLayout();
            this.m_PlpcLane0.SuspendLayout();
            this.m_PlpcLane1.SuspendLayout();
            this.m_PlpcLane3.SuspendLayout();
            this.m_PlpcLane2.SuspendLayout();
            this.m_PlpcLane7.SuspendLayout();
            this.m_PlpcLane6.SuspendLayout();
            this.m_PlpcLane5.SuspendLayout();
            this.m_PlpcLane4.SuspendLayout();
            this.m_PlpcLane9.SuspendLayout();
            this.m_PlpcLane8.SuspendLayout();
            this.m_PlpcLane19.SuspendLayout();
            this.m_PlpcLane18.SuspendLayout();
            this.m_PlpcLane17.SuspendLayout();
            this.m_PlpcLane16.SuspendLayout();
            this.m_PlpcLane15.SuspendLayout();
            this.m_PlpcLane14.SuspendLayout();
            this.m_PlpcLane13.SuspendLayout();
            this.m_PlpcLane12.SuspendLayout();
            this.m_PlpcLane11.SuspendLayout();
            this.m_PlpcLane10.SuspendLayout();
            this.m_plLabels2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbPattern
            // 
            this.m_gbPattern.AvsRegistrationName = null;
            this.m_gbPattern.Controls.Add(this.m_cbRxPattern);
            this.m_gbPattern.Controls.Add(this.m_cbTxPattern);
            this.m_gbPattern.Controls.Add(this.m_chkPatternRxInvert);
            this.m_gbPattern.Controls.Add(this.m_chkPatternTxInvert);
            this.m_gbPattern.Controls.Add(this.m_tbPatternRxPatternValue);
            this.m_gbPattern.Controls.Add(this.m_tbPatternTxPatternValue);
            this.m_gbPattern.Controls.Add(this.m_lblPatternRxPattern);
            this.m_gbPattern.Controls.Add(this.m_lblPatternTxPattern);
            this.m_gbPattern.Controls.Add(this.m_chkPatternCoupledRxToTx);
            this.m_gbPattern.Controls.Add(this.m_chkPatternAllLanes);
            this.m_gbPattern.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_gbPattern.Location = new System.Drawing.Point(3, 2);
            this.m_gbPattern.Name = "m_gbPattern";
            this.m_gbPattern.Size = new System.Drawing.Size(646, 62);
            this.m_gbPattern.TabIndex = 0;
            this.m_gbPattern.TabStop = false;
            this.m_gbPattern.Text = "Pattern";
            // 
            // m_cbRxPattern
            // 
            this.m_cbRxPattern.AvsRegistrationName = null;
            this.m_cbRxPattern.DropDownHeight = 243;
            this.m_cbRxPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPattern.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPattern.Location = new System.Drawing.Point(324, 37);
            this.m_cbRxPattern.Name = "m_cbRxPattern";
            this.m_cbRxPattern.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPattern.ReadOnly = false;
            this.m_cbRxPattern.Size = new System.Drawing.Size(107, 23);
            this.m_cbRxPattern.TabIndex = 12;
            // 
            // m_cbTxPattern
            // 
            this.m_cbTxPattern.AvsRegistrationName = null;
            this.m_cbTxPattern.DropDownHeight = 243;
            this.m_cbTxPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPattern.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPattern.Location = new System.Drawing.Point(324, 9);
            this.m_cbTxPattern.Name = "m_cbTxPattern";
            this.m_cbTxPattern.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPattern.ReadOnly = false;
            this.m_cbTxPattern.Size = new System.Drawing.Size(107, 23);
            this.m_cbTxPattern.TabIndex = 11;
            // 
            // m_chkPatternRxInvert
            // 
            this.m_chkPatternRxInvert.AvsRegistrationName = null;
            this.m_chkPatternRxInvert.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_chkPatternRxInvert.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_chkPatternRxInvert.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_chkPatternRxInvert.Location = new System.Drawing.Point(553, 36);
            this.m_chkPatternRxInvert.Name = "m_chkPatternRxInvert";
            this.m_chkPatternRxInvert.PaintSelection = false;
            this.m_chkPatternRxInvert.Size = new System.Drawing.Size(59, 24);
            this.m_chkPatternRxInvert.TabIndex = 10;
            this.m_chkPatternRxInvert.Text = "Invert";
            this.m_chkPatternRxInvert.UseVisualStyleBackColor = true;
            // 
            // m_chkPatternTxInvert
            // 
            this.m_chkPatternTxInvert.AvsRegistrationName = null;
            this.m_chkPatternTxInvert.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_chkPatternTxInvert.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_chkPatternTxInvert.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_chkPatternTxInvert.Location = new System.Drawing.Point(553, 8);
            this.m_chkPatternTxInvert.Name = "m_chkPatternTxInvert";
            this.m_chkPatternTxInvert.PaintSelection = false;
            this.m_chkPatternTxInvert.Size = new System.Drawing.Size(59, 24);
            this.m_chkPatternTxInvert.TabIndex = 9;
            this.m_chkPatternTxInvert.Text = "Invert";
            this.m_chkPatternTxInvert.UseVisualStyleBackColor = true;
            // 
            // m_tbPatternRxPatternValue
            // 
            this.m_tbPatternRxPatternValue.AvsRegistrationName = null;
            this.m_tbPatternRxPatternValue.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_tbPatternRxPatternValue.Location = new System.Drawing.Point(443, 34);
            this.m_tbPatternRxPatternValue.Name = "m_tbPatternRxPatternValue";
            this.m_tbPatternRxPatternValue.Size = new System.Drawing.Size(80, 22);
            this.m_tbPatternRxPatternValue.TabIndex = 8;
            this.m_tbPatternRxPatternValue.TextInputManager = null;
            // 
            // m_tbPatternTxPatternValue
            // 
            this.m_tbPatternTxPatternValue.AvsRegistrationName = null;
            this.m_tbPatternTxPatternValue.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_tbPatternTxPatternValue.Location = new System.Drawing.Point(443, 9);
            this.m_tbPatternTxPatternValue.Name = "m_tbPatternTxPatternValue";
            this.m_tbPatternTxPatternValue.Size = new System.Drawing.Size(80, 22);
            this.m_tbPatternTxPatternValue.TabIndex = 6;
            this.m_tbPatternTxPatternValue.TextInputManager = null;
            // 
            // m_lblPatternRxPattern
            // 
            this.m_lblPatternRxPattern.AvsRegistrationName = null;
            this.m_lblPatternRxPattern.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_lblPatternRxPattern.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblPatternRxPattern.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblPatternRxPattern.Location = new System.Drawing.Point(232, 35);
            this.m_lblPatternRxPattern.Name = "m_lblPatternRxPattern";
            this.m_lblPatternRxPattern.Size = new System.Drawing.Size(76, 23);
            this.m_lblPatternRxPattern.TabIndex = 5;
            this.m_lblPatternRxPattern.Text = "RX Pattern";
            this.m_lblPatternRxPattern.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblPatternTxPattern
            // 
            this.m_lblPatternTxPattern.AvsRegistrationName = null;
            this.m_lblPatternTxPattern.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_lblPatternTxPattern.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblPatternTxPattern.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblPatternTxPattern.Location = new System.Drawing.Point(235, 8);
            this.m_lblPatternTxPattern.Name = "m_lblPatternTxPattern";
            this.m_lblPatternTxPattern.Size = new System.Drawing.Size(69, 23);
            this.m_lblPatternTxPattern.TabIndex = 1;
            this.m_lblPatternTxPattern.Text = "TX Pattern";
            this.m_lblPatternTxPattern.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkPatternCoupledRxToTx
            // 
            this.m_chkPatternCoupledRxToTx.AvsRegistrationName = null;
            this.m_chkPatternCoupledRxToTx.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_chkPatternCoupledRxToTx.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_chkPatternCoupledRxToTx.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_chkPatternCoupledRxToTx.Location = new System.Drawing.Point(72, 37);
            this.m_chkPatternCoupledRxToTx.Name = "m_chkPatternCoupledRxToTx";
            this.m_chkPatternCoupledRxToTx.PaintSelection = false;
            this.m_chkPatternCoupledRxToTx.Size = new System.Drawing.Size(130, 20);
            this.m_chkPatternCoupledRxToTx.TabIndex = 2;
            this.m_chkPatternCoupledRxToTx.Text = "Coupled RX to TX";
            this.m_chkPatternCoupledRxToTx.UseVisualStyleBackColor = true;
            // 
            // m_chkPatternAllLanes
            // 
            this.m_chkPatternAllLanes.AvsRegistrationName = null;
            this.m_chkPatternAllLanes.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_chkPatternAllLanes.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_chkPatternAllLanes.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_chkPatternAllLanes.Location = new System.Drawing.Point(72, 8);
            this.m_chkPatternAllLanes.Name = "m_chkPatternAllLanes";
            this.m_chkPatternAllLanes.PaintSelection = false;
            this.m_chkPatternAllLanes.Size = new System.Drawing.Size(104, 24);
            this.m_chkPatternAllLanes.TabIndex = 1;
            this.m_chkPatternAllLanes.Text = "All Lanes";
            this.m_chkPatternAllLanes.UseVisualStyleBackColor = true;
            // 
            // m_plLabels1
            // 
            this.m_plLabels1.Controls.Add(this.m_lblLanesLabel1);
            this.m_plLabels1.Controls.Add(this.m_lblTxPattern1);
            this.m_plLabels1.Controls.Add(this.m_lblRxPattern1);
            this.m_plLabels1.Controls.Add(this.m_lblSync1);
            this.m_plLabels1.Controls.Add(this.m_lblInvert1);
            this.m_plLabels1.Controls.Add(this.m_lblInvert2);
            this.m_plLabels1.Location = new System.Drawing.Point(4, 69);
            this.m_plLabels1.Name = "m_plLabels1";
            this.m_plLabels1.Size = new System.Drawing.Size(318, 34);
            this.m_plLabels1.TabIndex = 1248;
            // 
            // m_lblLanesLabel1
            // 
            this.m_lblLanesLabel1.AvsRegistrationName = null;
            this.m_lblLanesLabel1.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblLanesLabel1.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLanesLabel1.ForeColor = System.Drawing.Color.White;
            this.m_lblLanesLabel1.Location = new System.Drawing.Point(2, 1);
            this.m_lblLanesLabel1.Name = "m_lblLanesLabel1";
            this.m_lblLanesLabel1.Size = new System.Drawing.Size(33, 34);
            this.m_lblLanesLabel1.TabIndex = 1249;
            this.m_lblLanesLabel1.Text = "Lane";
            this.m_lblLanesLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTxPattern1
            // 
            this.m_lblTxPattern1.AvsRegistrationName = null;
            this.m_lblTxPattern1.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblTxPattern1.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblTxPattern1.ForeColor = System.Drawing.Color.White;
            this.m_lblTxPattern1.Location = new System.Drawing.Point(36, 1);
            this.m_lblTxPattern1.Name = "m_lblTxPattern1";
            this.m_lblTxPattern1.Size = new System.Drawing.Size(99, 33);
            this.m_lblTxPattern1.TabIndex = 1244;
            this.m_lblTxPattern1.Text = "TX Pattern";
            this.m_lblTxPattern1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRxPattern1
            // 
            this.m_lblRxPattern1.AvsRegistrationName = null;
            this.m_lblRxPattern1.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblRxPattern1.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblRxPattern1.ForeColor = System.Drawing.Color.White;
            this.m_lblRxPattern1.Location = new System.Drawing.Point(161, 1);
            this.m_lblRxPattern1.Name = "m_lblRxPattern1";
            this.m_lblRxPattern1.Size = new System.Drawing.Size(99, 33);
            this.m_lblRxPattern1.TabIndex = 1245;
            this.m_lblRxPattern1.Text = "RX Pattern";
            this.m_lblRxPattern1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSync1
            // 
            this.m_lblSync1.AvsRegistrationName = null;
            this.m_lblSync1.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblSync1.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblSync1.ForeColor = System.Drawing.Color.White;
            this.m_lblSync1.Location = new System.Drawing.Point(286, 1);
            this.m_lblSync1.Name = "m_lblSync1";
            this.m_lblSync1.Size = new System.Drawing.Size(33, 33);
            this.m_lblSync1.TabIndex = 1246;
            this.m_lblSync1.Text = "Sync";
            this.m_lblSync1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblInvert1
            // 
            this.m_lblInvert1.AvsRegistrationName = null;
            this.m_lblInvert1.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblInvert1.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblInvert1.ForeColor = System.Drawing.Color.White;
            this.m_lblInvert1.Location = new System.Drawing.Point(136, 1);
            this.m_lblInvert1.Name = "m_lblInvert1";
            this.m_lblInvert1.Size = new System.Drawing.Size(24, 33);
            this.m_lblInvert1.TabIndex = 1247;
            this.m_lblInvert1.Text = "Inv";
            this.m_lblInvert1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblInvert2
            // 
            this.m_lblInvert2.AvsRegistrationName = null;
            this.m_lblInvert2.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblInvert2.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblInvert2.ForeColor = System.Drawing.Color.White;
            this.m_lblInvert2.Location = new System.Drawing.Point(261, 1);
            this.m_lblInvert2.Name = "m_lblInvert2";
            this.m_lblInvert2.Size = new System.Drawing.Size(24, 33);
            this.m_lblInvert2.TabIndex = 1248;
            this.m_lblInvert2.Text = "Inv";
            this.m_lblInvert2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_ckbTxInvertLane0
            // 
            this.m_ckbTxInvertLane0.AvsRegistrationName = null;
            this.m_ckbTxInvertLane0.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane0.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane0.Location = new System.Drawing.Point(137, 6);
            this.m_ckbTxInvertLane0.Name = "m_ckbTxInvertLane0";
            this.m_ckbTxInvertLane0.PaintSelection = false;
            this.m_ckbTxInvertLane0.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane0.TabIndex = 734;
            this.m_ckbTxInvertLane0.UseVisualStyleBackColor = false;
            // 
            // m_lblLane0
            // 
            this.m_lblLane0.AvsRegistrationName = null;
            this.m_lblLane0.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblLane0.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane0.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane0.Location = new System.Drawing.Point(9, 3);
            this.m_lblLane0.Name = "m_lblLane0";
            this.m_lblLane0.Size = new System.Drawing.Size(18, 27);
            this.m_lblLane0.TabIndex = 1075;
            this.m_lblLane0.Text = "0";
            this.m_lblLane0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane0
            // 
            this.m_lblSyncPassLane0.AvsRegistrationName = null;
            this.m_lblSyncPassLane0.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblSyncPassLane0.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane0.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane0.Image")));
            this.m_lblSyncPassLane0.Location = new System.Drawing.Point(293, 6);
            this.m_lblSyncPassLane0.Name = "m_lblSyncPassLane0";
            this.m_lblSyncPassLane0.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane0.TabIndex = 1141;
            // 
            // m_PlpcLane0
            // 
            this.m_PlpcLane0.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_PlpcLane0.Controls.Add(this.m_ckbTxInvertLane0);
            this.m_PlpcLane0.Controls.Add(this.m_lblLane0);
            this.m_PlpcLane0.Controls.Add(this.m_lblSyncPassLane0);
            this.m_PlpcLane0.Controls.Add(this.m_ckbRxInvertLane0);
            this.m_PlpcLane0.Controls.Add(this.m_cbTxPatternLane0);
            this.m_PlpcLane0.Controls.Add(this.m_cbRxPatternLane0);
            this.m_PlpcLane0.Location = new System.Drawing.Point(6, 104);
            this.m_PlpcLane0.Name = "m_PlpcLane0";
            this.m_PlpcLane0.Size = new System.Drawing.Size(320, 33);
            this.m_PlpcLane0.TabIndex = 1250;
            // 
            // m_ckbRxInvertLane0
            // 
            this.m_ckbRxInvertLane0.AvsRegistrationName = null;
            this.m_ckbRxInvertLane0.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane0.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane0.Location = new System.Drawing.Point(263, 7);
            this.m_ckbRxInvertLane0.Name = "m_ckbRxInvertLane0";
            this.m_ckbRxInvertLane0.PaintSelection = false;
            this.m_ckbRxInvertLane0.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane0.TabIndex = 1106;
            this.m_ckbRxInvertLane0.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane0
            // 
            this.m_cbTxPatternLane0.AvsRegistrationName = null;
            this.m_cbTxPatternLane0.DropDownHeight = 243;
            this.m_cbTxPatternLane0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane0.DropDownWidth = 146;
            this.m_cbTxPatternLane0.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane0.FormattingEnabled = true;
            this.m_cbTxPatternLane0.Location = new System.Drawing.Point(34, 5);
            this.m_cbTxPatternLane0.Name = "m_cbTxPatternLane0";
            this.m_cbTxPatternLane0.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane0.ReadOnly = false;
            this.m_cbTxPatternLane0.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane0.TabIndex = 803;
            // 
            // m_cbRxPatternLane0
            // 
            this.m_cbRxPatternLane0.AvsRegistrationName = null;
            this.m_cbRxPatternLane0.DropDownHeight = 243;
            this.m_cbRxPatternLane0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane0.DropDownWidth = 146;
            this.m_cbRxPatternLane0.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane0.FormattingEnabled = true;
            this.m_cbRxPatternLane0.Location = new System.Drawing.Point(160, 5);
            this.m_cbRxPatternLane0.Name = "m_cbRxPatternLane0";
            this.m_cbRxPatternLane0.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane0.ReadOnly = false;
            this.m_cbRxPatternLane0.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane0.TabIndex = 955;
            // 
            // m_PlpcLane1
            // 
            this.m_PlpcLane1.BackColor = System.Drawing.Color.Transparent;
            this.m_PlpcLane1.Controls.Add(this.m_ckbTxInvertLane1);
            this.m_PlpcLane1.Controls.Add(this.m_lblLane1);
            this.m_PlpcLane1.Controls.Add(this.m_lblSyncPassLane1);
            this.m_PlpcLane1.Controls.Add(this.m_ckbRxInvertLane1);
            this.m_PlpcLane1.Controls.Add(this.m_cbTxPatternLane1);
            this.m_PlpcLane1.Controls.Add(this.m_cbRxPatternLane1);
            this.m_PlpcLane1.Location = new System.Drawing.Point(1, 138);
            this.m_PlpcLane1.Name = "m_PlpcLane1";
            this.m_PlpcLane1.Size = new System.Drawing.Size(327, 34);
            this.m_PlpcLane1.TabIndex = 1254;
            // 
            // m_ckbTxInvertLane1
            // 
            this.m_ckbTxInvertLane1.AvsRegistrationName = null;
            this.m_ckbTxInvertLane1.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane1.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane1.Location = new System.Drawing.Point(142, 6);
            this.m_ckbTxInvertLane1.Name = "m_ckbTxInvertLane1";
            this.m_ckbTxInvertLane1.PaintSelection = false;
            this.m_ckbTxInvertLane1.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane1.TabIndex = 734;
            this.m_ckbTxInvertLane1.UseVisualStyleBackColor = false;
            // 
            // m_lblLane1
            // 
            this.m_lblLane1.AvsRegistrationName = null;
            this.m_lblLane1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane1.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane1.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane1.Location = new System.Drawing.Point(6, 3);
            this.m_lblLane1.Name = "m_lblLane1";
            this.m_lblLane1.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane1.TabIndex = 1075;
            this.m_lblLane1.Text = "1";
            this.m_lblLane1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane1
            // 
            this.m_lblSyncPassLane1.AvsRegistrationName = null;
            this.m_lblSyncPassLane1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane1.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane1.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane1.Image")));
            this.m_lblSyncPassLane1.Location = new System.Drawing.Point(299, 6);
            this.m_lblSyncPassLane1.Name = "m_lblSyncPassLane1";
            this.m_lblSyncPassLane1.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane1.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane1
            // 
            this.m_ckbRxInvertLane1.AvsRegistrationName = null;
            this.m_ckbRxInvertLane1.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane1.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane1.Location = new System.Drawing.Point(268, 7);
            this.m_ckbRxInvertLane1.Name = "m_ckbRxInvertLane1";
            this.m_ckbRxInvertLane1.PaintSelection = false;
            this.m_ckbRxInvertLane1.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane1.TabIndex = 1106;
            this.m_ckbRxInvertLane1.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane1
            // 
            this.m_cbTxPatternLane1.AvsRegistrationName = null;
            this.m_cbTxPatternLane1.DropDownHeight = 243;
            this.m_cbTxPatternLane1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane1.DropDownWidth = 146;
            this.m_cbTxPatternLane1.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane1.FormattingEnabled = true;
            this.m_cbTxPatternLane1.Location = new System.Drawing.Point(39, 5);
            this.m_cbTxPatternLane1.Name = "m_cbTxPatternLane1";
            this.m_cbTxPatternLane1.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane1.ReadOnly = false;
            this.m_cbTxPatternLane1.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane1.TabIndex = 803;
            // 
            // m_cbRxPatternLane1
            // 
            this.m_cbRxPatternLane1.AvsRegistrationName = null;
            this.m_cbRxPatternLane1.DropDownHeight = 243;
            this.m_cbRxPatternLane1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane1.DropDownWidth = 146;
            this.m_cbRxPatternLane1.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane1.FormattingEnabled = true;
            this.m_cbRxPatternLane1.Location = new System.Drawing.Point(165, 5);
            this.m_cbRxPatternLane1.Name = "m_cbRxPatternLane1";
            this.m_cbRxPatternLane1.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane1.ReadOnly = false;
            this.m_cbRxPatternLane1.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane1.TabIndex = 955;
            // 
            // m_PlpcLane3
            // 
            this.m_PlpcLane3.BackColor = System.Drawing.Color.Transparent;
            this.m_PlpcLane3.Controls.Add(this.m_ckbTxInvertLane3);
            this.m_PlpcLane3.Controls.Add(this.m_lblLane3);
            this.m_PlpcLane3.Controls.Add(this.m_lblSyncPassLane3);
            this.m_PlpcLane3.Controls.Add(this.m_ckbRxInvertLane3);
            this.m_PlpcLane3.Controls.Add(this.m_cbTxPatternLane3);
            this.m_PlpcLane3.Controls.Add(this.m_cbRxPatternLane3);
            this.m_PlpcLane3.Location = new System.Drawing.Point(6, 207);
            this.m_PlpcLane3.Name = "m_PlpcLane3";
            this.m_PlpcLane3.Size = new System.Drawing.Size(313, 33);
            this.m_PlpcLane3.TabIndex = 1256;
            // 
            // m_ckbTxInvertLane3
            // 
            this.m_ckbTxInvertLane3.AvsRegistrationName = null;
            this.m_ckbTxInvertLane3.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane3.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane3.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane3.Name = "m_ckbTxInvertLane3";
            this.m_ckbTxInvertLane3.PaintSelection = false;
            this.m_ckbTxInvertLane3.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane3.TabIndex = 734;
            this.m_ckbTxInvertLane3.UseVisualStyleBackColor = false;
            // 
            // m_lblLane3
            // 
            this.m_lblLane3.AvsRegistrationName = null;
            this.m_lblLane3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane3.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane3.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane3.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane3.Name = "m_lblLane3";
            this.m_lblLane3.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane3.TabIndex = 1075;
            this.m_lblLane3.Text = "3";
            this.m_lblLane3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane3
            // 
            this.m_lblSyncPassLane3.AvsRegistrationName = null;
            this.m_lblSyncPassLane3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane3.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane3.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane3.Image")));
            this.m_lblSyncPassLane3.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane3.Name = "m_lblSyncPassLane3";
            this.m_lblSyncPassLane3.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane3.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane3
            // 
            this.m_ckbRxInvertLane3.AvsRegistrationName = null;
            this.m_ckbRxInvertLane3.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane3.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane3.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane3.Name = "m_ckbRxInvertLane3";
            this.m_ckbRxInvertLane3.PaintSelection = false;
            this.m_ckbRxInvertLane3.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane3.TabIndex = 1106;
            this.m_ckbRxInvertLane3.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane3
            // 
            this.m_cbTxPatternLane3.AvsRegistrationName = null;
            this.m_cbTxPatternLane3.DropDownHeight = 243;
            this.m_cbTxPatternLane3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane3.DropDownWidth = 146;
            this.m_cbTxPatternLane3.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane3.FormattingEnabled = true;
            this.m_cbTxPatternLane3.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane3.Name = "m_cbTxPatternLane3";
            this.m_cbTxPatternLane3.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane3.ReadOnly = false;
            this.m_cbTxPatternLane3.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane3.TabIndex = 803;
            // 
            // m_cbRxPatternLane3
            // 
            this.m_cbRxPatternLane3.AvsRegistrationName = null;
            this.m_cbRxPatternLane3.DropDownHeight = 243;
            this.m_cbRxPatternLane3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane3.DropDownWidth = 146;
            this.m_cbRxPatternLane3.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane3.FormattingEnabled = true;
            this.m_cbRxPatternLane3.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane3.Name = "m_cbRxPatternLane3";
            this.m_cbRxPatternLane3.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane3.ReadOnly = false;
            this.m_cbRxPatternLane3.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane3.TabIndex = 955;
            // 
            // m_PlpcLane2
            // 
            this.m_PlpcLane2.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_PlpcLane2.Controls.Add(this.m_ckbTxInvertLane2);
            this.m_PlpcLane2.Controls.Add(this.m_lblLane2);
            this.m_PlpcLane2.Controls.Add(this.m_lblSyncPassLane2);
            this.m_PlpcLane2.Controls.Add(this.m_ckbRxInvertLane2);
            this.m_PlpcLane2.Controls.Add(this.m_cbTxPatternLane2);
            this.m_PlpcLane2.Controls.Add(this.m_cbRxPatternLane2);
            this.m_PlpcLane2.Location = new System.Drawing.Point(6, 173);
            this.m_PlpcLane2.Name = "m_PlpcLane2";
            this.m_PlpcLane2.Size = new System.Drawing.Size(313, 33);
            this.m_PlpcLane2.TabIndex = 1255;
            // 
            // m_ckbTxInvertLane2
            // 
            this.m_ckbTxInvertLane2.AvsRegistrationName = null;
            this.m_ckbTxInvertLane2.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane2.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane2.Location = new System.Drawing.Point(241, 6);
            this.m_ckbTxInvertLane2.Name = "m_ckbTxInvertLane2";
            this.m_ckbTxInvertLane2.PaintSelection = false;
            this.m_ckbTxInvertLane2.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane2.TabIndex = 734;
            this.m_ckbTxInvertLane2.UseVisualStyleBackColor = false;
            // 
            // m_lblLane2
            // 
            this.m_lblLane2.AvsRegistrationName = null;
            this.m_lblLane2.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblLane2.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane2.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane2.Location = new System.Drawing.Point(35, 3);
            this.m_lblLane2.Name = "m_lblLane2";
            this.m_lblLane2.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane2.TabIndex = 1075;
            this.m_lblLane2.Text = "2";
            this.m_lblLane2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane2
            // 
            this.m_lblSyncPassLane2.AvsRegistrationName = null;
            this.m_lblSyncPassLane2.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblSyncPassLane2.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane2.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane2.Image")));
            this.m_lblSyncPassLane2.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane2.Name = "m_lblSyncPassLane2";
            this.m_lblSyncPassLane2.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane2.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane2
            // 
            this.m_ckbRxInvertLane2.AvsRegistrationName = null;
            this.m_ckbRxInvertLane2.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane2.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane2.Location = new System.Drawing.Point(449, 6);
            this.m_ckbRxInvertLane2.Name = "m_ckbRxInvertLane2";
            this.m_ckbRxInvertLane2.PaintSelection = false;
            this.m_ckbRxInvertLane2.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane2.TabIndex = 1106;
            this.m_ckbRxInvertLane2.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane2
            // 
            this.m_cbTxPatternLane2.AvsRegistrationName = null;
            this.m_cbTxPatternLane2.DropDownHeight = 243;
            this.m_cbTxPatternLane2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane2.DropDownWidth = 146;
            this.m_cbTxPatternLane2.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane2.FormattingEnabled = true;
            this.m_cbTxPatternLane2.Location = new System.Drawing.Point(93, 5);
            this.m_cbTxPatternLane2.Name = "m_cbTxPatternLane2";
            this.m_cbTxPatternLane2.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane2.ReadOnly = false;
            this.m_cbTxPatternLane2.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane2.TabIndex = 803;
            // 
            // m_cbRxPatternLane2
            // 
            this.m_cbRxPatternLane2.AvsRegistrationName = null;
            this.m_cbRxPatternLane2.DropDownHeight = 243;
            this.m_cbRxPatternLane2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane2.DropDownWidth = 146;
            this.m_cbRxPatternLane2.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane2.FormattingEnabled = true;
            this.m_cbRxPatternLane2.Location = new System.Drawing.Point(304, 5);
            this.m_cbRxPatternLane2.Name = "m_cbRxPatternLane2";
            this.m_cbRxPatternLane2.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane2.ReadOnly = false;
            this.m_cbRxPatternLane2.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane2.TabIndex = 955;
            // 
            // m_PlpcLane7
            // 
            this.m_PlpcLane7.BackColor = System.Drawing.Color.Transparent;
            this.m_PlpcLane7.Controls.Add(this.m_ckbTxInvertLane7);
            this.m_PlpcLane7.Controls.Add(this.m_lblLane7);
            this.m_PlpcLane7.Controls.Add(this.m_lblSyncPassLane7);
            this.m_PlpcLane7.Controls.Add(this.m_ckbRxInvertLane7);
            this.m_PlpcLane7.Controls.Add(this.m_cbTxPatternLane7);
            this.m_PlpcLane7.Controls.Add(this.m_cbRxPatternLane7);
            this.m_PlpcLane7.Location = new System.Drawing.Point(6, 343);
            this.m_PlpcLane7.Name = "m_PlpcLane7";
            this.m_PlpcLane7.Size = new System.Drawing.Size(313, 33);
            this.m_PlpcLane7.TabIndex = 1260;
            // 
            // m_ckbTxInvertLane7
            // 
            this.m_ckbTxInvertLane7.AvsRegistrationName = null;
            this.m_ckbTxInvertLane7.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane7.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane7.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane7.Name = "m_ckbTxInvertLane7";
            this.m_ckbTxInvertLane7.PaintSelection = false;
            this.m_ckbTxInvertLane7.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane7.TabIndex = 734;
            this.m_ckbTxInvertLane7.UseVisualStyleBackColor = false;
            // 
            // m_lblLane7
            // 
            this.m_lblLane7.AvsRegistrationName = null;
            this.m_lblLane7.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane7.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane7.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane7.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane7.Name = "m_lblLane7";
            this.m_lblLane7.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane7.TabIndex = 1075;
            this.m_lblLane7.Text = "7";
            this.m_lblLane7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane7
            // 
            this.m_lblSyncPassLane7.AvsRegistrationName = null;
            this.m_lblSyncPassLane7.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane7.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane7.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane7.Image")));
            this.m_lblSyncPassLane7.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane7.Name = "m_lblSyncPassLane7";
            this.m_lblSyncPassLane7.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane7.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane7
            // 
            this.m_ckbRxInvertLane7.AvsRegistrationName = null;
            this.m_ckbRxInvertLane7.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane7.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane7.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane7.Name = "m_ckbRxInvertLane7";
            this.m_ckbRxInvertLane7.PaintSelection = false;
            this.m_ckbRxInvertLane7.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane7.TabIndex = 1106;
            this.m_ckbRxInvertLane7.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane7
            // 
            this.m_cbTxPatternLane7.AvsRegistrationName = null;
            this.m_cbTxPatternLane7.DropDownHeight = 243;
            this.m_cbTxPatternLane7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane7.DropDownWidth = 146;
            this.m_cbTxPatternLane7.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane7.FormattingEnabled = true;
            this.m_cbTxPatternLane7.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane7.Name = "m_cbTxPatternLane7";
            this.m_cbTxPatternLane7.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane7.ReadOnly = false;
            this.m_cbTxPatternLane7.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane7.TabIndex = 803;
            // 
            // m_cbRxPatternLane7
            // 
            this.m_cbRxPatternLane7.AvsRegistrationName = null;
            this.m_cbRxPatternLane7.DropDownHeight = 243;
            this.m_cbRxPatternLane7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane7.DropDownWidth = 146;
            this.m_cbRxPatternLane7.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane7.FormattingEnabled = true;
            this.m_cbRxPatternLane7.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane7.Name = "m_cbRxPatternLane7";
            this.m_cbRxPatternLane7.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane7.ReadOnly = false;
            this.m_cbRxPatternLane7.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane7.TabIndex = 955;
            // 
            // m_PlpcLane6
            // 
            this.m_PlpcLane6.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_PlpcLane6.Controls.Add(this.m_ckbTxInvertLane6);
            this.m_PlpcLane6.Controls.Add(this.m_lblLane6);
            this.m_PlpcLane6.Controls.Add(this.m_lblSyncPassLane6);
            this.m_PlpcLane6.Controls.Add(this.m_ckbRxInvertLane6);
            this.m_PlpcLane6.Controls.Add(this.m_cbTxPatternLane6);
            this.m_PlpcLane6.Controls.Add(this.m_cbRxPatternLane6);
            this.m_PlpcLane6.Location = new System.Drawing.Point(6, 309);
            this.m_PlpcLane6.Name = "m_PlpcLane6";
            this.m_PlpcLane6.Size = new System.Drawing.Size(313, 33);
            this.m_PlpcLane6.TabIndex = 1259;
            // 
            // m_ckbTxInvertLane6
            // 
            this.m_ckbTxInvertLane6.AvsRegistrationName = null;
            this.m_ckbTxInvertLane6.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane6.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane6.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane6.Name = "m_ckbTxInvertLane6";
            this.m_ckbTxInvertLane6.PaintSelection = false;
            this.m_ckbTxInvertLane6.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane6.TabIndex = 734;
            this.m_ckbTxInvertLane6.UseVisualStyleBackColor = false;
            // 
            // m_lblLane6
            // 
            this.m_lblLane6.AvsRegistrationName = null;
            this.m_lblLane6.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblLane6.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane6.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane6.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane6.Name = "m_lblLane6";
            this.m_lblLane6.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane6.TabIndex = 1075;
            this.m_lblLane6.Text = "6";
            this.m_lblLane6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane6
            // 
            this.m_lblSyncPassLane6.AvsRegistrationName = null;
            this.m_lblSyncPassLane6.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblSyncPassLane6.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane6.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane6.Image")));
            this.m_lblSyncPassLane6.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane6.Name = "m_lblSyncPassLane6";
            this.m_lblSyncPassLane6.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane6.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane6
            // 
            this.m_ckbRxInvertLane6.AvsRegistrationName = null;
            this.m_ckbRxInvertLane6.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane6.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane6.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane6.Name = "m_ckbRxInvertLane6";
            this.m_ckbRxInvertLane6.PaintSelection = false;
            this.m_ckbRxInvertLane6.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane6.TabIndex = 1106;
            this.m_ckbRxInvertLane6.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane6
            // 
            this.m_cbTxPatternLane6.AvsRegistrationName = null;
            this.m_cbTxPatternLane6.DropDownHeight = 243;
            this.m_cbTxPatternLane6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane6.DropDownWidth = 146;
            this.m_cbTxPatternLane6.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane6.FormattingEnabled = true;
            this.m_cbTxPatternLane6.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane6.Name = "m_cbTxPatternLane6";
            this.m_cbTxPatternLane6.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane6.ReadOnly = false;
            this.m_cbTxPatternLane6.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane6.TabIndex = 803;
            // 
            // m_cbRxPatternLane6
            // 
            this.m_cbRxPatternLane6.AvsRegistrationName = null;
            this.m_cbRxPatternLane6.DropDownHeight = 243;
            this.m_cbRxPatternLane6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane6.DropDownWidth = 146;
            this.m_cbRxPatternLane6.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane6.FormattingEnabled = true;
            this.m_cbRxPatternLane6.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane6.Name = "m_cbRxPatternLane6";
            this.m_cbRxPatternLane6.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane6.ReadOnly = false;
            this.m_cbRxPatternLane6.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane6.TabIndex = 955;
            // 
            // m_PlpcLane5
            // 
            this.m_PlpcLane5.BackColor = System.Drawing.Color.Transparent;
            this.m_PlpcLane5.Controls.Add(this.m_ckbTxInvertLane5);
            this.m_PlpcLane5.Controls.Add(this.m_lblLane5);
            this.m_PlpcLane5.Controls.Add(this.m_lblSyncPassLane5);
            this.m_PlpcLane5.Controls.Add(this.m_ckbRxInvertLane5);
            this.m_PlpcLane5.Controls.Add(this.m_cbTxPatternLane5);
            this.m_PlpcLane5.Controls.Add(this.m_cbRxPatternLane5);
            this.m_PlpcLane5.Location = new System.Drawing.Point(6, 275);
            this.m_PlpcLane5.Name = "m_PlpcLane5";
            this.m_PlpcLane5.Size = new System.Drawing.Size(313, 33);
            this.m_PlpcLane5.TabIndex = 1258;
            // 
            // m_ckbTxInvertLane5
            // 
            this.m_ckbTxInvertLane5.AvsRegistrationName = null;
            this.m_ckbTxInvertLane5.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane5.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane5.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane5.Name = "m_ckbTxInvertLane5";
            this.m_ckbTxInvertLane5.PaintSelection = false;
            this.m_ckbTxInvertLane5.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane5.TabIndex = 734;
            this.m_ckbTxInvertLane5.UseVisualStyleBackColor = false;
            // 
            // m_lblLane5
            // 
            this.m_lblLane5.AvsRegistrationName = null;
            this.m_lblLane5.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane5.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane5.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane5.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane5.Name = "m_lblLane5";
            this.m_lblLane5.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane5.TabIndex = 1075;
            this.m_lblLane5.Text = "5";
            this.m_lblLane5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane5
            // 
            this.m_lblSyncPassLane5.AvsRegistrationName = null;
            this.m_lblSyncPassLane5.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane5.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane5.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane5.Image")));
            this.m_lblSyncPassLane5.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane5.Name = "m_lblSyncPassLane5";
            this.m_lblSyncPassLane5.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane5.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane5
            // 
            this.m_ckbRxInvertLane5.AvsRegistrationName = null;
            this.m_ckbRxInvertLane5.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane5.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane5.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane5.Name = "m_ckbRxInvertLane5";
            this.m_ckbRxInvertLane5.PaintSelection = false;
            this.m_ckbRxInvertLane5.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane5.TabIndex = 1106;
            this.m_ckbRxInvertLane5.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane5
            // 
            this.m_cbTxPatternLane5.AvsRegistrationName = null;
            this.m_cbTxPatternLane5.DropDownHeight = 243;
            this.m_cbTxPatternLane5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane5.DropDownWidth = 146;
            this.m_cbTxPatternLane5.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane5.FormattingEnabled = true;
            this.m_cbTxPatternLane5.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane5.Name = "m_cbTxPatternLane5";
            this.m_cbTxPatternLane5.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane5.ReadOnly = false;
            this.m_cbTxPatternLane5.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane5.TabIndex = 803;
            // 
            // m_cbRxPatternLane5
            // 
            this.m_cbRxPatternLane5.AvsRegistrationName = null;
            this.m_cbRxPatternLane5.DropDownHeight = 243;
            this.m_cbRxPatternLane5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane5.DropDownWidth = 146;
            this.m_cbRxPatternLane5.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane5.FormattingEnabled = true;
            this.m_cbRxPatternLane5.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane5.Name = "m_cbRxPatternLane5";
            this.m_cbRxPatternLane5.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane5.ReadOnly = false;
            this.m_cbRxPatternLane5.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane5.TabIndex = 955;
            // 
            // m_PlpcLane4
            // 
            this.m_PlpcLane4.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_PlpcLane4.Controls.Add(this.m_ckbTxInvertLane4);
            this.m_PlpcLane4.Controls.Add(this.m_lblLane4);
            this.m_PlpcLane4.Controls.Add(this.m_lblSyncPassLane4);
            this.m_PlpcLane4.Controls.Add(this.m_ckbRxInvertLane4);
            this.m_PlpcLane4.Controls.Add(this.m_cbTxPatternLane4);
            this.m_PlpcLane4.Controls.Add(this.m_cbRxPatternLane4);
            this.m_PlpcLane4.Location = new System.Drawing.Point(6, 241);
            this.m_PlpcLane4.Name = "m_PlpcLane4";
            this.m_PlpcLane4.Size = new System.Drawing.Size(313, 33);
            this.m_PlpcLane4.TabIndex = 1257;
            // 
            // m_ckbTxInvertLane4
            // 
            this.m_ckbTxInvertLane4.AvsRegistrationName = null;
            this.m_ckbTxInvertLane4.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane4.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane4.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane4.Name = "m_ckbTxInvertLane4";
            this.m_ckbTxInvertLane4.PaintSelection = false;
            this.m_ckbTxInvertLane4.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane4.TabIndex = 734;
            this.m_ckbTxInvertLane4.UseVisualStyleBackColor = false;
            // 
            // m_lblLane4
            // 
            this.m_lblLane4.AvsRegistrationName = null;
            this.m_lblLane4.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblLane4.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane4.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane4.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane4.Name = "m_lblLane4";
            this.m_lblLane4.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane4.TabIndex = 1075;
            this.m_lblLane4.Text = "4";
            this.m_lblLane4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane4
            // 
            this.m_lblSyncPassLane4.AvsRegistrationName = null;
            this.m_lblSyncPassLane4.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblSyncPassLane4.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane4.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane4.Image")));
            this.m_lblSyncPassLane4.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane4.Name = "m_lblSyncPassLane4";
            this.m_lblSyncPassLane4.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane4.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane4
            // 
            this.m_ckbRxInvertLane4.AvsRegistrationName = null;
            this.m_ckbRxInvertLane4.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane4.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane4.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane4.Name = "m_ckbRxInvertLane4";
            this.m_ckbRxInvertLane4.PaintSelection = false;
            this.m_ckbRxInvertLane4.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane4.TabIndex = 1106;
            this.m_ckbRxInvertLane4.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane4
            // 
            this.m_cbTxPatternLane4.AvsRegistrationName = null;
            this.m_cbTxPatternLane4.DropDownHeight = 243;
            this.m_cbTxPatternLane4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane4.DropDownWidth = 146;
            this.m_cbTxPatternLane4.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane4.FormattingEnabled = true;
            this.m_cbTxPatternLane4.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane4.Name = "m_cbTxPatternLane4";
            this.m_cbTxPatternLane4.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane4.ReadOnly = false;
            this.m_cbTxPatternLane4.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane4.TabIndex = 803;
            // 
            // m_cbRxPatternLane4
            // 
            this.m_cbRxPatternLane4.AvsRegistrationName = null;
            this.m_cbRxPatternLane4.DropDownHeight = 243;
            this.m_cbRxPatternLane4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane4.DropDownWidth = 146;
            this.m_cbRxPatternLane4.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane4.FormattingEnabled = true;
            this.m_cbRxPatternLane4.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane4.Name = "m_cbRxPatternLane4";
            this.m_cbRxPatternLane4.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane4.ReadOnly = false;
            this.m_cbRxPatternLane4.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane4.TabIndex = 955;
            // 
            // m_PlpcLane9
            // 
            this.m_PlpcLane9.BackColor = System.Drawing.Color.Transparent;
            this.m_PlpcLane9.Controls.Add(this.m_ckbTxInvertLane9);
            this.m_PlpcLane9.Controls.Add(this.m_lblLane9);
            this.m_PlpcLane9.Controls.Add(this.m_lblSyncPassLane9);
            this.m_PlpcLane9.Controls.Add(this.m_ckbRxInvertLane9);
            this.m_PlpcLane9.Controls.Add(this.m_cbTxPatternLane9);
            this.m_PlpcLane9.Controls.Add(this.m_cbRxPatternLane9);
            this.m_PlpcLane9.Location = new System.Drawing.Point(6, 411);
            this.m_PlpcLane9.Name = "m_PlpcLane9";
            this.m_PlpcLane9.Size = new System.Drawing.Size(313, 33);
            this.m_PlpcLane9.TabIndex = 1262;
            // 
            // m_ckbTxInvertLane9
            // 
            this.m_ckbTxInvertLane9.AvsRegistrationName = null;
            this.m_ckbTxInvertLane9.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane9.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane9.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane9.Name = "m_ckbTxInvertLane9";
            this.m_ckbTxInvertLane9.PaintSelection = false;
            this.m_ckbTxInvertLane9.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane9.TabIndex = 734;
            this.m_ckbTxInvertLane9.UseVisualStyleBackColor = false;
            // 
            // m_lblLane9
            // 
            this.m_lblLane9.AvsRegistrationName = null;
            this.m_lblLane9.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane9.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane9.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane9.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane9.Name = "m_lblLane9";
            this.m_lblLane9.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane9.TabIndex = 1075;
            this.m_lblLane9.Text = "9";
            this.m_lblLane9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane9
            // 
            this.m_lblSyncPassLane9.AvsRegistrationName = null;
            this.m_lblSyncPassLane9.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane9.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane9.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane9.Image")));
            this.m_lblSyncPassLane9.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane9.Name = "m_lblSyncPassLane9";
            this.m_lblSyncPassLane9.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane9.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane9
            // 
            this.m_ckbRxInvertLane9.AvsRegistrationName = null;
            this.m_ckbRxInvertLane9.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane9.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane9.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane9.Name = "m_ckbRxInvertLane9";
            this.m_ckbRxInvertLane9.PaintSelection = false;
            this.m_ckbRxInvertLane9.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane9.TabIndex = 1106;
            this.m_ckbRxInvertLane9.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane9
            // 
            this.m_cbTxPatternLane9.AvsRegistrationName = null;
            this.m_cbTxPatternLane9.DropDownHeight = 243;
            this.m_cbTxPatternLane9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane9.DropDownWidth = 146;
            this.m_cbTxPatternLane9.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane9.FormattingEnabled = true;
            this.m_cbTxPatternLane9.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane9.Name = "m_cbTxPatternLane9";
            this.m_cbTxPatternLane9.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane9.ReadOnly = false;
            this.m_cbTxPatternLane9.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane9.TabIndex = 803;
            // 
            // m_cbRxPatternLane9
            // 
            this.m_cbRxPatternLane9.AvsRegistrationName = null;
            this.m_cbRxPatternLane9.DropDownHeight = 243;
            this.m_cbRxPatternLane9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane9.DropDownWidth = 146;
            this.m_cbRxPatternLane9.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane9.FormattingEnabled = true;
            this.m_cbRxPatternLane9.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane9.Name = "m_cbRxPatternLane9";
            this.m_cbRxPatternLane9.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane9.ReadOnly = false;
            this.m_cbRxPatternLane9.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane9.TabIndex = 955;
            // 
            // m_PlpcLane8
            // 
            this.m_PlpcLane8.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_PlpcLane8.Controls.Add(this.m_ckbTxInvertLane8);
            this.m_PlpcLane8.Controls.Add(this.m_lblLane8);
            this.m_PlpcLane8.Controls.Add(this.m_lblSyncPassLane8);
            this.m_PlpcLane8.Controls.Add(this.m_ckbRxInvertLane8);
            this.m_PlpcLane8.Controls.Add(this.m_cbTxPatternLane8);
            this.m_PlpcLane8.Controls.Add(this.m_cbRxPatternLane8);
            this.m_PlpcLane8.Location = new System.Drawing.Point(6, 377);
            this.m_PlpcLane8.Name = "m_PlpcLane8";
            this.m_PlpcLane8.Size = new System.Drawing.Size(313, 33);
            this.m_PlpcLane8.TabIndex = 1261;
            // 
            // m_ckbTxInvertLane8
            // 
            this.m_ckbTxInvertLane8.AvsRegistrationName = null;
            this.m_ckbTxInvertLane8.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane8.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane8.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane8.Name = "m_ckbTxInvertLane8";
            this.m_ckbTxInvertLane8.PaintSelection = false;
            this.m_ckbTxInvertLane8.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane8.TabIndex = 734;
            this.m_ckbTxInvertLane8.UseVisualStyleBackColor = false;
            // 
            // m_lblLane8
            // 
            this.m_lblLane8.AvsRegistrationName = null;
            this.m_lblLane8.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane8.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane8.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane8.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane8.Name = "m_lblLane8";
            this.m_lblLane8.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane8.TabIndex = 1075;
            this.m_lblLane8.Text = "8";
            this.m_lblLane8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane8
            // 
            this.m_lblSyncPassLane8.AvsRegistrationName = null;
            this.m_lblSyncPassLane8.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane8.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane8.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane8.Image")));
            this.m_lblSyncPassLane8.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane8.Name = "m_lblSyncPassLane8";
            this.m_lblSyncPassLane8.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane8.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane8
            // 
            this.m_ckbRxInvertLane8.AvsRegistrationName = null;
            this.m_ckbRxInvertLane8.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane8.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane8.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane8.Name = "m_ckbRxInvertLane8";
            this.m_ckbRxInvertLane8.PaintSelection = false;
            this.m_ckbRxInvertLane8.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane8.TabIndex = 1106;
            this.m_ckbRxInvertLane8.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane8
            // 
            this.m_cbTxPatternLane8.AvsRegistrationName = null;
            this.m_cbTxPatternLane8.DropDownHeight = 243;
            this.m_cbTxPatternLane8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane8.DropDownWidth = 146;
            this.m_cbTxPatternLane8.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane8.FormattingEnabled = true;
            this.m_cbTxPatternLane8.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane8.Name = "m_cbTxPatternLane8";
            this.m_cbTxPatternLane8.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane8.ReadOnly = false;
            this.m_cbTxPatternLane8.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane8.TabIndex = 803;
            // 
            // m_cbRxPatternLane8
            // 
            this.m_cbRxPatternLane8.AvsRegistrationName = null;
            this.m_cbRxPatternLane8.DropDownHeight = 243;
            this.m_cbRxPatternLane8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane8.DropDownWidth = 146;
            this.m_cbRxPatternLane8.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane8.FormattingEnabled = true;
            this.m_cbRxPatternLane8.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane8.Name = "m_cbRxPatternLane8";
            this.m_cbRxPatternLane8.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane8.ReadOnly = false;
            this.m_cbRxPatternLane8.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane8.TabIndex = 955;
            // 
            // m_PlpcLane19
            // 
            this.m_PlpcLane19.BackColor = System.Drawing.Color.Transparent;
            this.m_PlpcLane19.Controls.Add(this.m_ckbTxInvertLane19);
            this.m_PlpcLane19.Controls.Add(this.m_lblLane19);
            this.m_PlpcLane19.Controls.Add(this.m_lblSyncPassLane19);
            this.m_PlpcLane19.Controls.Add(this.m_ckbRxInvertLane19);
            this.m_PlpcLane19.Controls.Add(this.m_cbTxPatternLane19);
            this.m_PlpcLane19.Controls.Add(this.m_cbRxPatternLane19);
            this.m_PlpcLane19.Location = new System.Drawing.Point(332, 439);
            this.m_PlpcLane19.Name = "m_PlpcLane19";
            this.m_PlpcLane19.Size = new System.Drawing.Size(315, 36);
            this.m_PlpcLane19.TabIndex = 1272;
            // 
            // m_ckbTxInvertLane19
            // 
            this.m_ckbTxInvertLane19.AvsRegistrationName = null;
            this.m_ckbTxInvertLane19.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane19.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane19.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane19.Name = "m_ckbTxInvertLane19";
            this.m_ckbTxInvertLane19.PaintSelection = false;
            this.m_ckbTxInvertLane19.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane19.TabIndex = 734;
            this.m_ckbTxInvertLane19.UseVisualStyleBackColor = false;
            // 
            // m_lblLane19
            // 
            this.m_lblLane19.AvsRegistrationName = null;
            this.m_lblLane19.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane19.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane19.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane19.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane19.Name = "m_lblLane19";
            this.m_lblLane19.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane19.TabIndex = 1075;
            this.m_lblLane19.Text = "19";
            this.m_lblLane19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane19
            // 
            this.m_lblSyncPassLane19.AvsRegistrationName = null;
            this.m_lblSyncPassLane19.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblSyncPassLane19.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane19.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane19.Image")));
            this.m_lblSyncPassLane19.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane19.Name = "m_lblSyncPassLane19";
            this.m_lblSyncPassLane19.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane19.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane19
            // 
            this.m_ckbRxInvertLane19.AvsRegistrationName = null;
            this.m_ckbRxInvertLane19.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane19.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane19.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane19.Name = "m_ckbRxInvertLane19";
            this.m_ckbRxInvertLane19.PaintSelection = false;
            this.m_ckbRxInvertLane19.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane19.TabIndex = 1106;
            this.m_ckbRxInvertLane19.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane19
            // 
            this.m_cbTxPatternLane19.AvsRegistrationName = null;
            this.m_cbTxPatternLane19.DropDownHeight = 243;
            this.m_cbTxPatternLane19.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane19.DropDownWidth = 146;
            this.m_cbTxPatternLane19.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane19.FormattingEnabled = true;
            this.m_cbTxPatternLane19.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane19.Name = "m_cbTxPatternLane19";
            this.m_cbTxPatternLane19.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane19.ReadOnly = false;
            this.m_cbTxPatternLane19.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane19.TabIndex = 803;
            // 
            // m_cbRxPatternLane19
            // 
            this.m_cbRxPatternLane19.AvsRegistrationName = null;
            this.m_cbRxPatternLane19.DropDownHeight = 243;
            this.m_cbRxPatternLane19.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane19.DropDownWidth = 146;
            this.m_cbRxPatternLane19.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane19.FormattingEnabled = true;
            this.m_cbRxPatternLane19.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane19.Name = "m_cbRxPatternLane19";
            this.m_cbRxPatternLane19.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane19.ReadOnly = false;
            this.m_cbRxPatternLane19.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane19.TabIndex = 955;
            // 
            // m_PlpcLane18
            // 
            this.m_PlpcLane18.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_PlpcLane18.Controls.Add(this.m_ckbTxInvertLane18);
            this.m_PlpcLane18.Controls.Add(this.m_lblLane18);
            this.m_PlpcLane18.Controls.Add(this.m_lblSyncPassLane18);
            this.m_PlpcLane18.Controls.Add(this.m_ckbRxInvertLane18);
            this.m_PlpcLane18.Controls.Add(this.m_cbTxPatternLane18);
            this.m_PlpcLane18.Controls.Add(this.m_cbRxPatternLane18);
            this.m_PlpcLane18.Location = new System.Drawing.Point(332, 402);
            this.m_PlpcLane18.Name = "m_PlpcLane18";
            this.m_PlpcLane18.Size = new System.Drawing.Size(315, 36);
            this.m_PlpcLane18.TabIndex = 1271;
            // 
            // m_ckbTxInvertLane18
            // 
            this.m_ckbTxInvertLane18.AvsRegistrationName = null;
            this.m_ckbTxInvertLane18.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane18.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane18.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane18.Name = "m_ckbTxInvertLane18";
            this.m_ckbTxInvertLane18.PaintSelection = false;
            this.m_ckbTxInvertLane18.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane18.TabIndex = 734;
            this.m_ckbTxInvertLane18.UseVisualStyleBackColor = false;
            // 
            // m_lblLane18
            // 
            this.m_lblLane18.AvsRegistrationName = null;
            this.m_lblLane18.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane18.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane18.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane18.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane18.Name = "m_lblLane18";
            this.m_lblLane18.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane18.TabIndex = 1075;
            this.m_lblLane18.Text = "18";
            this.m_lblLane18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane18
            // 
            this.m_lblSyncPassLane18.AvsRegistrationName = null;
            this.m_lblSyncPassLane18.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane18.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane18.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane18.Image")));
            this.m_lblSyncPassLane18.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane18.Name = "m_lblSyncPassLane18";
            this.m_lblSyncPassLane18.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane18.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane18
            // 
            this.m_ckbRxInvertLane18.AvsRegistrationName = null;
            this.m_ckbRxInvertLane18.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane18.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane18.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane18.Name = "m_ckbRxInvertLane18";
            this.m_ckbRxInvertLane18.PaintSelection = false;
            this.m_ckbRxInvertLane18.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane18.TabIndex = 1106;
            this.m_ckbRxInvertLane18.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane18
            // 
            this.m_cbTxPatternLane18.AvsRegistrationName = null;
            this.m_cbTxPatternLane18.DropDownHeight = 243;
            this.m_cbTxPatternLane18.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane18.DropDownWidth = 146;
            this.m_cbTxPatternLane18.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane18.FormattingEnabled = true;
            this.m_cbTxPatternLane18.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane18.Name = "m_cbTxPatternLane18";
            this.m_cbTxPatternLane18.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane18.ReadOnly = false;
            this.m_cbTxPatternLane18.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane18.TabIndex = 803;
            // 
            // m_cbRxPatternLane18
            // 
            this.m_cbRxPatternLane18.AvsRegistrationName = null;
            this.m_cbRxPatternLane18.DropDownHeight = 243;
            this.m_cbRxPatternLane18.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane18.DropDownWidth = 146;
            this.m_cbRxPatternLane18.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane18.FormattingEnabled = true;
            this.m_cbRxPatternLane18.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane18.Name = "m_cbRxPatternLane18";
            this.m_cbRxPatternLane18.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane18.ReadOnly = false;
            this.m_cbRxPatternLane18.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane18.TabIndex = 955;
            // 
            // m_PlpcLane17
            // 
            this.m_PlpcLane17.BackColor = System.Drawing.Color.Transparent;
            this.m_PlpcLane17.Controls.Add(this.m_ckbTxInvertLane17);
            this.m_PlpcLane17.Controls.Add(this.m_lblLane17);
            this.m_PlpcLane17.Controls.Add(this.m_lblSyncPassLane17);
            this.m_PlpcLane17.Controls.Add(this.m_ckbRxInvertLane17);
            this.m_PlpcLane17.Controls.Add(this.m_cbTxPatternLane17);
            this.m_PlpcLane17.Controls.Add(this.m_cbRxPatternLane17);
            this.m_PlpcLane17.Location = new System.Drawing.Point(332, 365);
            this.m_PlpcLane17.Name = "m_PlpcLane17";
            this.m_PlpcLane17.Size = new System.Drawing.Size(315, 36);
            this.m_PlpcLane17.TabIndex = 1270;
            // 
            // m_ckbTxInvertLane17
            // 
            this.m_ckbTxInvertLane17.AvsRegistrationName = null;
            this.m_ckbTxInvertLane17.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane17.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane17.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane17.Name = "m_ckbTxInvertLane17";
            this.m_ckbTxInvertLane17.PaintSelection = false;
            this.m_ckbTxInvertLane17.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane17.TabIndex = 734;
            this.m_ckbTxInvertLane17.UseVisualStyleBackColor = false;
            // 
            // m_lblLane17
            // 
            this.m_lblLane17.AvsRegistrationName = null;
            this.m_lblLane17.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane17.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane17.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane17.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane17.Name = "m_lblLane17";
            this.m_lblLane17.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane17.TabIndex = 1075;
            this.m_lblLane17.Text = "17";
            this.m_lblLane17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane17
            // 
            this.m_lblSyncPassLane17.AvsRegistrationName = null;
            this.m_lblSyncPassLane17.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane17.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane17.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane17.Image")));
            this.m_lblSyncPassLane17.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane17.Name = "m_lblSyncPassLane17";
            this.m_lblSyncPassLane17.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane17.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane17
            // 
            this.m_ckbRxInvertLane17.AvsRegistrationName = null;
            this.m_ckbRxInvertLane17.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane17.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane17.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane17.Name = "m_ckbRxInvertLane17";
            this.m_ckbRxInvertLane17.PaintSelection = false;
            this.m_ckbRxInvertLane17.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane17.TabIndex = 1106;
            this.m_ckbRxInvertLane17.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane17
            // 
            this.m_cbTxPatternLane17.AvsRegistrationName = null;
            this.m_cbTxPatternLane17.DropDownHeight = 243;
            this.m_cbTxPatternLane17.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane17.DropDownWidth = 146;
            this.m_cbTxPatternLane17.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane17.FormattingEnabled = true;
            this.m_cbTxPatternLane17.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane17.Name = "m_cbTxPatternLane17";
            this.m_cbTxPatternLane17.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane17.ReadOnly = false;
            this.m_cbTxPatternLane17.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane17.TabIndex = 803;
            // 
            // m_cbRxPatternLane17
            // 
            this.m_cbRxPatternLane17.AvsRegistrationName = null;
            this.m_cbRxPatternLane17.DropDownHeight = 243;
            this.m_cbRxPatternLane17.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane17.DropDownWidth = 146;
            this.m_cbRxPatternLane17.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane17.FormattingEnabled = true;
            this.m_cbRxPatternLane17.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane17.Name = "m_cbRxPatternLane17";
            this.m_cbRxPatternLane17.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane17.ReadOnly = false;
            this.m_cbRxPatternLane17.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane17.TabIndex = 955;
            // 
            // m_PlpcLane16
            // 
            this.m_PlpcLane16.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_PlpcLane16.Controls.Add(this.m_ckbTxInvertLane16);
            this.m_PlpcLane16.Controls.Add(this.m_lblLane16);
            this.m_PlpcLane16.Controls.Add(this.m_lblSyncPassLane16);
            this.m_PlpcLane16.Controls.Add(this.m_ckbRxInvertLane16);
            this.m_PlpcLane16.Controls.Add(this.m_cbTxPatternLane16);
            this.m_PlpcLane16.Controls.Add(this.m_cbRxPatternLane16);
            this.m_PlpcLane16.Location = new System.Drawing.Point(332, 328);
            this.m_PlpcLane16.Name = "m_PlpcLane16";
            this.m_PlpcLane16.Size = new System.Drawing.Size(315, 36);
            this.m_PlpcLane16.TabIndex = 1269;
            // 
            // m_ckbTxInvertLane16
            // 
            this.m_ckbTxInvertLane16.AvsRegistrationName = null;
            this.m_ckbTxInvertLane16.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane16.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane16.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane16.Name = "m_ckbTxInvertLane16";
            this.m_ckbTxInvertLane16.PaintSelection = false;
            this.m_ckbTxInvertLane16.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane16.TabIndex = 734;
            this.m_ckbTxInvertLane16.UseVisualStyleBackColor = false;
            // 
            // m_lblLane16
            // 
            this.m_lblLane16.AvsRegistrationName = null;
            this.m_lblLane16.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblLane16.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane16.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane16.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane16.Name = "m_lblLane16";
            this.m_lblLane16.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane16.TabIndex = 1075;
            this.m_lblLane16.Text = "16";
            this.m_lblLane16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane16
            // 
            this.m_lblSyncPassLane16.AvsRegistrationName = null;
            this.m_lblSyncPassLane16.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblSyncPassLane16.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane16.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane16.Image")));
            this.m_lblSyncPassLane16.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane16.Name = "m_lblSyncPassLane16";
            this.m_lblSyncPassLane16.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane16.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane16
            // 
            this.m_ckbRxInvertLane16.AvsRegistrationName = null;
            this.m_ckbRxInvertLane16.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane16.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane16.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane16.Name = "m_ckbRxInvertLane16";
            this.m_ckbRxInvertLane16.PaintSelection = false;
            this.m_ckbRxInvertLane16.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane16.TabIndex = 1106;
            this.m_ckbRxInvertLane16.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane16
            // 
            this.m_cbTxPatternLane16.AvsRegistrationName = null;
            this.m_cbTxPatternLane16.DropDownHeight = 243;
            this.m_cbTxPatternLane16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane16.DropDownWidth = 146;
            this.m_cbTxPatternLane16.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane16.FormattingEnabled = true;
            this.m_cbTxPatternLane16.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane16.Name = "m_cbTxPatternLane16";
            this.m_cbTxPatternLane16.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane16.ReadOnly = false;
            this.m_cbTxPatternLane16.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane16.TabIndex = 803;
            // 
            // m_cbRxPatternLane16
            // 
            this.m_cbRxPatternLane16.AvsRegistrationName = null;
            this.m_cbRxPatternLane16.DropDownHeight = 243;
            this.m_cbRxPatternLane16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane16.DropDownWidth = 146;
            this.m_cbRxPatternLane16.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane16.FormattingEnabled = true;
            this.m_cbRxPatternLane16.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane16.Name = "m_cbRxPatternLane16";
            this.m_cbRxPatternLane16.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane16.ReadOnly = false;
            this.m_cbRxPatternLane16.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane16.TabIndex = 955;
            // 
            // m_PlpcLane15
            // 
            this.m_PlpcLane15.BackColor = System.Drawing.Color.Transparent;
            this.m_PlpcLane15.Controls.Add(this.m_ckbTxInvertLane15);
            this.m_PlpcLane15.Controls.Add(this.m_lblLane15);
            this.m_PlpcLane15.Controls.Add(this.m_lblSyncPassLane15);
            this.m_PlpcLane15.Controls.Add(this.m_ckbRxInvertLane15);
            this.m_PlpcLane15.Controls.Add(this.m_cbTxPatternLane15);
            this.m_PlpcLane15.Controls.Add(this.m_cbRxPatternLane15);
            this.m_PlpcLane15.Location = new System.Drawing.Point(332, 291);
            this.m_PlpcLane15.Name = "m_PlpcLane15";
            this.m_PlpcLane15.Size = new System.Drawing.Size(315, 36);
            this.m_PlpcLane15.TabIndex = 1268;
            // 
            // m_ckbTxInvertLane15
            // 
            this.m_ckbTxInvertLane15.AvsRegistrationName = null;
            this.m_ckbTxInvertLane15.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane15.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane15.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane15.Name = "m_ckbTxInvertLane15";
            this.m_ckbTxInvertLane15.PaintSelection = false;
            this.m_ckbTxInvertLane15.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane15.TabIndex = 734;
            this.m_ckbTxInvertLane15.UseVisualStyleBackColor = false;
            // 
            // m_lblLane15
            // 
            this.m_lblLane15.AvsRegistrationName = null;
            this.m_lblLane15.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane15.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane15.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane15.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane15.Name = "m_lblLane15";
            this.m_lblLane15.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane15.TabIndex = 1075;
            this.m_lblLane15.Text = "15";
            this.m_lblLane15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane15
            // 
            this.m_lblSyncPassLane15.AvsRegistrationName = null;
            this.m_lblSyncPassLane15.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane15.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane15.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane15.Image")));
            this.m_lblSyncPassLane15.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane15.Name = "m_lblSyncPassLane15";
            this.m_lblSyncPassLane15.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane15.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane15
            // 
            this.m_ckbRxInvertLane15.AvsRegistrationName = null;
            this.m_ckbRxInvertLane15.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane15.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane15.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane15.Name = "m_ckbRxInvertLane15";
            this.m_ckbRxInvertLane15.PaintSelection = false;
            this.m_ckbRxInvertLane15.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane15.TabIndex = 1106;
            this.m_ckbRxInvertLane15.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane15
            // 
            this.m_cbTxPatternLane15.AvsRegistrationName = null;
            this.m_cbTxPatternLane15.DropDownHeight = 243;
            this.m_cbTxPatternLane15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane15.DropDownWidth = 146;
            this.m_cbTxPatternLane15.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane15.FormattingEnabled = true;
            this.m_cbTxPatternLane15.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane15.Name = "m_cbTxPatternLane15";
            this.m_cbTxPatternLane15.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane15.ReadOnly = false;
            this.m_cbTxPatternLane15.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane15.TabIndex = 803;
            // 
            // m_cbRxPatternLane15
            // 
            this.m_cbRxPatternLane15.AvsRegistrationName = null;
            this.m_cbRxPatternLane15.DropDownHeight = 243;
            this.m_cbRxPatternLane15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane15.DropDownWidth = 146;
            this.m_cbRxPatternLane15.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane15.FormattingEnabled = true;
            this.m_cbRxPatternLane15.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane15.Name = "m_cbRxPatternLane15";
            this.m_cbRxPatternLane15.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane15.ReadOnly = false;
            this.m_cbRxPatternLane15.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane15.TabIndex = 955;
            // 
            // m_PlpcLane14
            // 
            this.m_PlpcLane14.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_PlpcLane14.Controls.Add(this.m_ckbTxInvertLane14);
            this.m_PlpcLane14.Controls.Add(this.m_lblLane14);
            this.m_PlpcLane14.Controls.Add(this.m_lblSyncPassLane14);
            this.m_PlpcLane14.Controls.Add(this.m_ckbRxInvertLane14);
            this.m_PlpcLane14.Controls.Add(this.m_cbTxPatternLane14);
            this.m_PlpcLane14.Controls.Add(this.m_cbRxPatternLane14);
            this.m_PlpcLane14.Location = new System.Drawing.Point(332, 254);
            this.m_PlpcLane14.Name = "m_PlpcLane14";
            this.m_PlpcLane14.Size = new System.Drawing.Size(315, 36);
            this.m_PlpcLane14.TabIndex = 1267;
            // 
            // m_ckbTxInvertLane14
            // 
            this.m_ckbTxInvertLane14.AvsRegistrationName = null;
            this.m_ckbTxInvertLane14.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane14.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane14.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane14.Name = "m_ckbTxInvertLane14";
            this.m_ckbTxInvertLane14.PaintSelection = false;
            this.m_ckbTxInvertLane14.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane14.TabIndex = 734;
            this.m_ckbTxInvertLane14.UseVisualStyleBackColor = false;
            // 
            // m_lblLane14
            // 
            this.m_lblLane14.AvsRegistrationName = null;
            this.m_lblLane14.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblLane14.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane14.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane14.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane14.Name = "m_lblLane14";
            this.m_lblLane14.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane14.TabIndex = 1075;
            this.m_lblLane14.Text = "14";
            this.m_lblLane14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane14
            // 
            this.m_lblSyncPassLane14.AvsRegistrationName = null;
            this.m_lblSyncPassLane14.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblSyncPassLane14.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane14.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane14.Image")));
            this.m_lblSyncPassLane14.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane14.Name = "m_lblSyncPassLane14";
            this.m_lblSyncPassLane14.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane14.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane14
            // 
            this.m_ckbRxInvertLane14.AvsRegistrationName = null;
            this.m_ckbRxInvertLane14.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane14.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane14.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane14.Name = "m_ckbRxInvertLane14";
            this.m_ckbRxInvertLane14.PaintSelection = false;
            this.m_ckbRxInvertLane14.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane14.TabIndex = 1106;
            this.m_ckbRxInvertLane14.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane14
            // 
            this.m_cbTxPatternLane14.AvsRegistrationName = null;
            this.m_cbTxPatternLane14.DropDownHeight = 243;
            this.m_cbTxPatternLane14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane14.DropDownWidth = 146;
            this.m_cbTxPatternLane14.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane14.FormattingEnabled = true;
            this.m_cbTxPatternLane14.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane14.Name = "m_cbTxPatternLane14";
            this.m_cbTxPatternLane14.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane14.ReadOnly = false;
            this.m_cbTxPatternLane14.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane14.TabIndex = 803;
            // 
            // m_cbRxPatternLane14
            // 
            this.m_cbRxPatternLane14.AvsRegistrationName = null;
            this.m_cbRxPatternLane14.DropDownHeight = 243;
            this.m_cbRxPatternLane14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane14.DropDownWidth = 146;
            this.m_cbRxPatternLane14.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane14.FormattingEnabled = true;
            this.m_cbRxPatternLane14.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane14.Name = "m_cbRxPatternLane14";
            this.m_cbRxPatternLane14.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane14.ReadOnly = false;
            this.m_cbRxPatternLane14.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane14.TabIndex = 955;
            // 
            // m_PlpcLane13
            // 
            this.m_PlpcLane13.BackColor = System.Drawing.Color.Transparent;
            this.m_PlpcLane13.Controls.Add(this.m_ckbTxInvertLane13);
            this.m_PlpcLane13.Controls.Add(this.m_lblLane13);
            this.m_PlpcLane13.Controls.Add(this.m_lblSyncPassLane13);
            this.m_PlpcLane13.Controls.Add(this.m_ckbRxInvertLane13);
            this.m_PlpcLane13.Controls.Add(this.m_cbTxPatternLane13);
            this.m_PlpcLane13.Controls.Add(this.m_cbRxPatternLane13);
            this.m_PlpcLane13.Location = new System.Drawing.Point(332, 217);
            this.m_PlpcLane13.Name = "m_PlpcLane13";
            this.m_PlpcLane13.Size = new System.Drawing.Size(315, 36);
            this.m_PlpcLane13.TabIndex = 1266;
            // 
            // m_ckbTxInvertLane13
            // 
            this.m_ckbTxInvertLane13.AvsRegistrationName = null;
            this.m_ckbTxInvertLane13.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane13.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane13.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane13.Name = "m_ckbTxInvertLane13";
            this.m_ckbTxInvertLane13.PaintSelection = false;
            this.m_ckbTxInvertLane13.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane13.TabIndex = 734;
            this.m_ckbTxInvertLane13.UseVisualStyleBackColor = false;
            // 
            // m_lblLane13
            // 
            this.m_lblLane13.AvsRegistrationName = null;
            this.m_lblLane13.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane13.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane13.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane13.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane13.Name = "m_lblLane13";
            this.m_lblLane13.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane13.TabIndex = 1075;
            this.m_lblLane13.Text = "13";
            this.m_lblLane13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane13
            // 
            this.m_lblSyncPassLane13.AvsRegistrationName = null;
            this.m_lblSyncPassLane13.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane13.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane13.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane13.Image")));
            this.m_lblSyncPassLane13.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane13.Name = "m_lblSyncPassLane13";
            this.m_lblSyncPassLane13.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane13.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane13
            // 
            this.m_ckbRxInvertLane13.AvsRegistrationName = null;
            this.m_ckbRxInvertLane13.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane13.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane13.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane13.Name = "m_ckbRxInvertLane13";
            this.m_ckbRxInvertLane13.PaintSelection = false;
            this.m_ckbRxInvertLane13.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane13.TabIndex = 1106;
            this.m_ckbRxInvertLane13.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane13
            // 
            this.m_cbTxPatternLane13.AvsRegistrationName = null;
            this.m_cbTxPatternLane13.DropDownHeight = 243;
            this.m_cbTxPatternLane13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane13.DropDownWidth = 146;
            this.m_cbTxPatternLane13.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane13.FormattingEnabled = true;
            this.m_cbTxPatternLane13.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane13.Name = "m_cbTxPatternLane13";
            this.m_cbTxPatternLane13.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane13.ReadOnly = false;
            this.m_cbTxPatternLane13.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane13.TabIndex = 803;
            // 
            // m_cbRxPatternLane13
            // 
            this.m_cbRxPatternLane13.AvsRegistrationName = null;
            this.m_cbRxPatternLane13.DropDownHeight = 243;
            this.m_cbRxPatternLane13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane13.DropDownWidth = 146;
            this.m_cbRxPatternLane13.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane13.FormattingEnabled = true;
            this.m_cbRxPatternLane13.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane13.Name = "m_cbRxPatternLane13";
            this.m_cbRxPatternLane13.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane13.ReadOnly = false;
            this.m_cbRxPatternLane13.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane13.TabIndex = 955;
            // 
            // m_PlpcLane12
            // 
            this.m_PlpcLane12.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_PlpcLane12.Controls.Add(this.m_ckbTxInvertLane12);
            this.m_PlpcLane12.Controls.Add(this.m_lblLane12);
            this.m_PlpcLane12.Controls.Add(this.m_lblSyncPassLane12);
            this.m_PlpcLane12.Controls.Add(this.m_ckbRxInvertLane12);
            this.m_PlpcLane12.Controls.Add(this.m_cbTxPatternLane12);
            this.m_PlpcLane12.Controls.Add(this.m_cbRxPatternLane12);
            this.m_PlpcLane12.Location = new System.Drawing.Point(332, 180);
            this.m_PlpcLane12.Name = "m_PlpcLane12";
            this.m_PlpcLane12.Size = new System.Drawing.Size(315, 36);
            this.m_PlpcLane12.TabIndex = 1265;
            // 
            // m_ckbTxInvertLane12
            // 
            this.m_ckbTxInvertLane12.AvsRegistrationName = null;
            this.m_ckbTxInvertLane12.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane12.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane12.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane12.Name = "m_ckbTxInvertLane12";
            this.m_ckbTxInvertLane12.PaintSelection = false;
            this.m_ckbTxInvertLane12.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane12.TabIndex = 734;
            this.m_ckbTxInvertLane12.UseVisualStyleBackColor = false;
            // 
            // m_lblLane12
            // 
            this.m_lblLane12.AvsRegistrationName = null;
            this.m_lblLane12.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblLane12.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane12.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane12.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane12.Name = "m_lblLane12";
            this.m_lblLane12.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane12.TabIndex = 1075;
            this.m_lblLane12.Text = "12";
            this.m_lblLane12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane12
            // 
            this.m_lblSyncPassLane12.AvsRegistrationName = null;
            this.m_lblSyncPassLane12.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblSyncPassLane12.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane12.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane12.Image")));
            this.m_lblSyncPassLane12.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane12.Name = "m_lblSyncPassLane12";
            this.m_lblSyncPassLane12.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane12.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane12
            // 
            this.m_ckbRxInvertLane12.AvsRegistrationName = null;
            this.m_ckbRxInvertLane12.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane12.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane12.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane12.Name = "m_ckbRxInvertLane12";
            this.m_ckbRxInvertLane12.PaintSelection = false;
            this.m_ckbRxInvertLane12.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane12.TabIndex = 1106;
            this.m_ckbRxInvertLane12.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane12
            // 
            this.m_cbTxPatternLane12.AvsRegistrationName = null;
            this.m_cbTxPatternLane12.DropDownHeight = 243;
            this.m_cbTxPatternLane12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane12.DropDownWidth = 146;
            this.m_cbTxPatternLane12.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane12.FormattingEnabled = true;
            this.m_cbTxPatternLane12.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane12.Name = "m_cbTxPatternLane12";
            this.m_cbTxPatternLane12.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane12.ReadOnly = false;
            this.m_cbTxPatternLane12.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane12.TabIndex = 803;
            // 
            // m_cbRxPatternLane12
            // 
            this.m_cbRxPatternLane12.AvsRegistrationName = null;
            this.m_cbRxPatternLane12.DropDownHeight = 243;
            this.m_cbRxPatternLane12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane12.DropDownWidth = 146;
            this.m_cbRxPatternLane12.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane12.FormattingEnabled = true;
            this.m_cbRxPatternLane12.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane12.Name = "m_cbRxPatternLane12";
            this.m_cbRxPatternLane12.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane12.ReadOnly = false;
            this.m_cbRxPatternLane12.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane12.TabIndex = 955;
            // 
            // m_PlpcLane11
            // 
            this.m_PlpcLane11.BackColor = System.Drawing.Color.Transparent;
            this.m_PlpcLane11.Controls.Add(this.m_ckbTxInvertLane11);
            this.m_PlpcLane11.Controls.Add(this.m_lblLane11);
            this.m_PlpcLane11.Controls.Add(this.m_lblSyncPassLane11);
            this.m_PlpcLane11.Controls.Add(this.m_ckbRxInvertLane11);
            this.m_PlpcLane11.Controls.Add(this.m_cbTxPatternLane11);
            this.m_PlpcLane11.Controls.Add(this.m_cbRxPatternLane11);
            this.m_PlpcLane11.Location = new System.Drawing.Point(332, 143);
            this.m_PlpcLane11.Name = "m_PlpcLane11";
            this.m_PlpcLane11.Size = new System.Drawing.Size(315, 36);
            this.m_PlpcLane11.TabIndex = 1264;
            // 
            // m_ckbTxInvertLane11
            // 
            this.m_ckbTxInvertLane11.AvsRegistrationName = null;
            this.m_ckbTxInvertLane11.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane11.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane11.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane11.Name = "m_ckbTxInvertLane11";
            this.m_ckbTxInvertLane11.PaintSelection = false;
            this.m_ckbTxInvertLane11.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane11.TabIndex = 734;
            this.m_ckbTxInvertLane11.UseVisualStyleBackColor = false;
            // 
            // m_lblLane11
            // 
            this.m_lblLane11.AvsRegistrationName = null;
            this.m_lblLane11.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane11.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane11.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane11.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane11.Name = "m_lblLane11";
            this.m_lblLane11.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane11.TabIndex = 1075;
            this.m_lblLane11.Text = "11";
            this.m_lblLane11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane11
            // 
            this.m_lblSyncPassLane11.AvsRegistrationName = null;
            this.m_lblSyncPassLane11.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSyncPassLane11.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane11.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane11.Image")));
            this.m_lblSyncPassLane11.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane11.Name = "m_lblSyncPassLane11";
            this.m_lblSyncPassLane11.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane11.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane11
            // 
            this.m_ckbRxInvertLane11.AvsRegistrationName = null;
            this.m_ckbRxInvertLane11.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane11.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane11.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane11.Name = "m_ckbRxInvertLane11";
            this.m_ckbRxInvertLane11.PaintSelection = false;
            this.m_ckbRxInvertLane11.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane11.TabIndex = 1106;
            this.m_ckbRxInvertLane11.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane11
            // 
            this.m_cbTxPatternLane11.AvsRegistrationName = null;
            this.m_cbTxPatternLane11.DropDownHeight = 243;
            this.m_cbTxPatternLane11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane11.DropDownWidth = 146;
            this.m_cbTxPatternLane11.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane11.FormattingEnabled = true;
            this.m_cbTxPatternLane11.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane11.Name = "m_cbTxPatternLane11";
            this.m_cbTxPatternLane11.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane11.ReadOnly = false;
            this.m_cbTxPatternLane11.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane11.TabIndex = 803;
            // 
            // m_cbRxPatternLane11
            // 
            this.m_cbRxPatternLane11.AvsRegistrationName = null;
            this.m_cbRxPatternLane11.DropDownHeight = 243;
            this.m_cbRxPatternLane11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane11.DropDownWidth = 146;
            this.m_cbRxPatternLane11.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane11.FormattingEnabled = true;
            this.m_cbRxPatternLane11.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane11.Name = "m_cbRxPatternLane11";
            this.m_cbRxPatternLane11.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane11.ReadOnly = false;
            this.m_cbRxPatternLane11.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane11.TabIndex = 955;
            // 
            // m_PlpcLane10
            // 
            this.m_PlpcLane10.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_PlpcLane10.Controls.Add(this.m_ckbTxInvertLane10);
            this.m_PlpcLane10.Controls.Add(this.m_lblLane10);
            this.m_PlpcLane10.Controls.Add(this.m_lblSyncPassLane10);
            this.m_PlpcLane10.Controls.Add(this.m_ckbRxInvertLane10);
            this.m_PlpcLane10.Controls.Add(this.m_cbTxPatternLane10);
            this.m_PlpcLane10.Controls.Add(this.m_cbRxPatternLane10);
            this.m_PlpcLane10.Location = new System.Drawing.Point(332, 106);
            this.m_PlpcLane10.Name = "m_PlpcLane10";
            this.m_PlpcLane10.Size = new System.Drawing.Size(315, 36);
            this.m_PlpcLane10.TabIndex = 1263;
            // 
            // m_ckbTxInvertLane10
            // 
            this.m_ckbTxInvertLane10.AvsRegistrationName = null;
            this.m_ckbTxInvertLane10.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_ckbTxInvertLane10.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbTxInvertLane10.Location = new System.Drawing.Point(241, 7);
            this.m_ckbTxInvertLane10.Name = "m_ckbTxInvertLane10";
            this.m_ckbTxInvertLane10.PaintSelection = false;
            this.m_ckbTxInvertLane10.Size = new System.Drawing.Size(20, 21);
            this.m_ckbTxInvertLane10.TabIndex = 734;
            this.m_ckbTxInvertLane10.UseVisualStyleBackColor = false;
            // 
            // m_lblLane10
            // 
            this.m_lblLane10.AvsRegistrationName = null;
            this.m_lblLane10.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblLane10.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLane10.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblLane10.Location = new System.Drawing.Point(35, 4);
            this.m_lblLane10.Name = "m_lblLane10";
            this.m_lblLane10.Size = new System.Drawing.Size(25, 27);
            this.m_lblLane10.TabIndex = 1075;
            this.m_lblLane10.Text = "10";
            this.m_lblLane10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSyncPassLane10
            // 
            this.m_lblSyncPassLane10.AvsRegistrationName = null;
            this.m_lblSyncPassLane10.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(216)))),  ((int)(((byte)(230)))),  ((int)(((byte)(245)))));
            this.m_lblSyncPassLane10.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_lblSyncPassLane10.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSyncPassLane10.Image")));
            this.m_lblSyncPassLane10.Location = new System.Drawing.Point(567, 7);
            this.m_lblSyncPassLane10.Name = "m_lblSyncPassLane10";
            this.m_lblSyncPassLane10.Size = new System.Drawing.Size(20, 20);
            this.m_lblSyncPassLane10.TabIndex = 1141;
            // 
            // m_ckbRxInvertLane10
            // 
            this.m_ckbRxInvertLane10.AvsRegistrationName = null;
            this.m_ckbRxInvertLane10.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.m_ckbRxInvertLane10.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_ckbRxInvertLane10.Location = new System.Drawing.Point(449, 7);
            this.m_ckbRxInvertLane10.Name = "m_ckbRxInvertLane10";
            this.m_ckbRxInvertLane10.PaintSelection = false;
            this.m_ckbRxInvertLane10.Size = new System.Drawing.Size(20, 20);
            this.m_ckbRxInvertLane10.TabIndex = 1106;
            this.m_ckbRxInvertLane10.UseVisualStyleBackColor = false;
            // 
            // m_cbTxPatternLane10
            // 
            this.m_cbTxPatternLane10.AvsRegistrationName = null;
            this.m_cbTxPatternLane10.DropDownHeight = 243;
            this.m_cbTxPatternLane10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxPatternLane10.DropDownWidth = 146;
            this.m_cbTxPatternLane10.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbTxPatternLane10.FormattingEnabled = true;
            this.m_cbTxPatternLane10.Location = new System.Drawing.Point(93, 6);
            this.m_cbTxPatternLane10.Name = "m_cbTxPatternLane10";
            this.m_cbTxPatternLane10.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxPatternLane10.ReadOnly = false;
            this.m_cbTxPatternLane10.Size = new System.Drawing.Size(100, 23);
            this.m_cbTxPatternLane10.TabIndex = 803;
            // 
            // m_cbRxPatternLane10
            // 
            this.m_cbRxPatternLane10.AvsRegistrationName = null;
            this.m_cbRxPatternLane10.DropDownHeight = 243;
            this.m_cbRxPatternLane10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxPatternLane10.DropDownWidth = 146;
            this.m_cbRxPatternLane10.ForeColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(0)))),  ((int)(((byte)(0)))),  ((int)(((byte)(0)))));
            this.m_cbRxPatternLane10.FormattingEnabled = true;
            this.m_cbRxPatternLane10.Location = new System.Drawing.Point(304, 6);
            this.m_cbRxPatternLane10.Name = "m_cbRxPatternLane10";
            this.m_cbRxPatternLane10.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxPatternLane10.ReadOnly = false;
            this.m_cbRxPatternLane10.Size = new System.Drawing.Size(100, 23);
            this.m_cbRxPatternLane10.TabIndex = 955;
            // 
            // m_plLabels2
            // 
            this.m_plLabels2.Controls.Add(this.m_lblLanesLabel2);
            this.m_plLabels2.Controls.Add(this.m_lblTxPattern2);
            this.m_plLabels2.Controls.Add(this.m_lblRxPattern2);
            this.m_plLabels2.Controls.Add(this.m_lblSync2);
            this.m_plLabels2.Controls.Add(this.m_lblInvert3);
            this.m_plLabels2.Controls.Add(this.m_lblInvert4);
            this.m_plLabels2.Location = new System.Drawing.Point(322, 70);
            this.m_plLabels2.Name = "m_plLabels2";
            this.m_plLabels2.Size = new System.Drawing.Size(327, 34);
            this.m_plLabels2.TabIndex = 1250;
            // 
            // m_lblLanesLabel2
            // 
            this.m_lblLanesLabel2.AvsRegistrationName = null;
            this.m_lblLanesLabel2.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblLanesLabel2.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblLanesLabel2.ForeColor = System.Drawing.Color.White;
            this.m_lblLanesLabel2.Location = new System.Drawing.Point(2, 0);
            this.m_lblLanesLabel2.Name = "m_lblLanesLabel2";
            this.m_lblLanesLabel2.Size = new System.Drawing.Size(39, 33);
            this.m_lblLanesLabel2.TabIndex = 1249;
            this.m_lblLanesLabel2.Text = "Lane";
            this.m_lblLanesLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTxPattern2
            // 
            this.m_lblTxPattern2.AvsRegistrationName = null;
            this.m_lblTxPattern2.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblTxPattern2.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblTxPattern2.ForeColor = System.Drawing.Color.White;
            this.m_lblTxPattern2.Location = new System.Drawing.Point(42, 0);
            this.m_lblTxPattern2.Name = "m_lblTxPattern2";
            this.m_lblTxPattern2.Size = new System.Drawing.Size(99, 33);
            this.m_lblTxPattern2.TabIndex = 1244;
            this.m_lblTxPattern2.Text = "TX Pattern";
            this.m_lblTxPattern2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRxPattern2
            // 
            this.m_lblRxPattern2.AvsRegistrationName = null;
            this.m_lblRxPattern2.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblRxPattern2.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblRxPattern2.ForeColor = System.Drawing.Color.White;
            this.m_lblRxPattern2.Location = new System.Drawing.Point(167, 0);
            this.m_lblRxPattern2.Name = "m_lblRxPattern2";
            this.m_lblRxPattern2.Size = new System.Drawing.Size(99, 33);
            this.m_lblRxPattern2.TabIndex = 1245;
            this.m_lblRxPattern2.Text = "RX Pattern";
            this.m_lblRxPattern2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSync2
            // 
            this.m_lblSync2.AvsRegistrationName = null;
            this.m_lblSync2.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblSync2.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblSync2.ForeColor = System.Drawing.Color.White;
            this.m_lblSync2.Location = new System.Drawing.Point(292, 0);
            this.m_lblSync2.Name = "m_lblSync2";
            this.m_lblSync2.Size = new System.Drawing.Size(33, 33);
            this.m_lblSync2.TabIndex = 1246;
            this.m_lblSync2.Text = "Sync";
            this.m_lblSync2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblInvert3
            // 
            this.m_lblInvert3.AvsRegistrationName = null;
            this.m_lblInvert3.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblInvert3.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblInvert3.ForeColor = System.Drawing.Color.White;
            this.m_lblInvert3.Location = new System.Drawing.Point(142, 0);
            this.m_lblInvert3.Name = "m_lblInvert3";
            this.m_lblInvert3.Size = new System.Drawing.Size(24, 33);
            this.m_lblInvert3.TabIndex = 1247;
            this.m_lblInvert3.Text = "Inv";
            this.m_lblInvert3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblInvert4
            // 
            this.m_lblInvert4.AvsRegistrationName = null;
            this.m_lblInvert4.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(16)))),  ((int)(((byte)(57)))),  ((int)(((byte)(132)))));
            this.m_lblInvert4.Font = new System.Drawing.Font( "Tahoma",  9F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.m_lblInvert4.ForeColor = System.Drawing.Color.White;
            this.m_lblInvert4.Location = new System.Drawing.Point(267, 0);
            this.m_lblInvert4.Name = "m_lblInvert4";
            this.m_lblInvert4.Size = new System.Drawing.Size(24, 33);
            this.m_lblInvert4.TabIndex = 1248;
            this.m_lblInvert4.Text = "Inv";
            this.m_lblInvert4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PerLanePatternUnframedConfigurationPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(  ((int)(((byte)(242)))),  ((int)(((byte)(242)))),  ((int)(((byte)(242)))));
            this.Controls.Add(this.m_plLabels2);
            this.Controls.Add(this.m_PlpcLane19);
            this.Controls.Add(this.m_PlpcLane9);
            this.Controls.Add(this.m_PlpcLane18);
            this.Controls.Add(this.m_PlpcLane8);
            this.Controls.Add(this.m_PlpcLane17);
            this.Controls.Add(this.m_PlpcLane7);
            this.Controls.Add(this.m_PlpcLane16);
            this.Controls.Add(this.m_PlpcLane6);
            this.Controls.Add(this.m_PlpcLane15);
            this.Controls.Add(this.m_PlpcLane5);
            this.Controls.Add(this.m_plLabels1);
            this.Controls.Add(this.m_PlpcLane14);
            this.Controls.Add(this.m_PlpcLane4);
            this.Controls.Add(this.m_PlpcLane13);
            this.Controls.Add(this.m_PlpcLane3);
            this.Controls.Add(this.m_PlpcLane12);
            this.Controls.Add(this.m_PlpcLane2);
            this.Controls.Add(this.m_PlpcLane11);
            this.Controls.Add(this.m_PlpcLane1);
            this.Controls.Add(this.m_PlpcLane10);
            this.Controls.Add(this.m_PlpcLane0);
            this.Controls.Add(this.m_gbPattern);
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif",  8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "PerLanePatternUnframedConfigurationPage";
            this.Size = new System.Drawing.Size(  643,  444);
            this.m_gbPattern.ResumeLayout(false);
            this.m_gbPattern.PerformLayout();
            this.m_plLabels1.ResumeLayout(false);
            this.m_PlpcLane0.ResumeLayout(false);
            this.m_PlpcLane1.ResumeLayout(false);
            this.m_PlpcLane3.ResumeLayout(false);
            this.m_PlpcLane2.ResumeLayout(false);
            this.m_PlpcLane7.ResumeLayout(false);
            this.m_PlpcLane6.ResumeLayout(false);
            this.m_PlpcLane5.ResumeLayout(false);
            this.m_PlpcLane4.ResumeLayout(false);
            this.m_PlpcLane9.ResumeLayout(false);
            this.m_PlpcLane8.ResumeLayout(false);
            this.m_PlpcLane19.ResumeLayout(false);
            this.m_PlpcLane18.ResumeLayout(false);
            this.m_PlpcLane17.ResumeLayout(false);
            this.m_PlpcLane16.ResumeLayout(false);
            this.m_PlpcLane15.ResumeLayout(false);
            this.m_PlpcLane14.ResumeLayout(false);
            this.m_PlpcLane13.ResumeLayout(false);
            this.m_PlpcLane12.ResumeLayout(false);
            this.m_PlpcLane11.ResumeLayout(false);
            this.m_PlpcLane10.ResumeLayout(false);
            this.m_plLabels2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
