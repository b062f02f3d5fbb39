namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class TracesLabelsResultReportSection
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
            if (disposing && (components != null))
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
			this.m_tbTracesLabelsResult = new DevExpress.XtraReports.UI.XRTable();
			this.m_rxRsReceivedTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxRsReceived = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxRsReceivedValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopReceivedTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxHopReceived = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopReceivedValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopReceivedTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxLopReceived = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopReceivedValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxRsExpectedTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxRsExpected = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxRsExpectedValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopExpectedTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxHopExpected = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopExpectedValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopExpectedTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxLopExpected = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopExpectedValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopReceivedLabelTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxHopReceivedLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopReceivedLabelValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopReceivedLabelTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxLopReceivedLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopReceivedLabelValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopExpectedLabelTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxHopExpectedLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopExpectedLabelValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopExpectedLabelTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxLopExpectedLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopExpectedLabelValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopReceivedTcmTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxHopReceivedTcm = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopReceivedTcmValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopReceivedTcmTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxLopReceivedTcm = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopReceivedTcmValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopExpectedTcmTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxHopExpectedTcm = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxHopExpectedTcmValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopExpectedTcmTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_rxLopExpectedTcm = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_rxLopExpectedTcmValue = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_receivedTracesTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_receivedTraces = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_expectedTracesTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_expectedTraces = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_receivedLabelsTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_receivedLabels = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_expectedLabelsTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_expectedLabels = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_receivedTcmTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_receivedTcm = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_expectedTcmTableRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_expectedTcm = new DevExpress.XtraReports.UI.XRTableCell();
			((System.ComponentModel.ISupportInitialize)(this.m_tbTracesLabelsResult)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// m_detailBand
			// 
			this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			this.m_tbTracesLabelsResult});
			this.m_detailBand.HeightF = 570.2024F;
			// 
			// m_xrlblSectionTitle
			// 
			this.m_xrlblSectionTitle.StylePriority.UseFont = false;
			// 
			// m_tbTracesLabelsResult
			// 
			this.m_tbTracesLabelsResult.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
			this.m_tbTracesLabelsResult.Name = "m_tbTracesLabelsResult";
			this.m_tbTracesLabelsResult.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			this.m_receivedTracesTableRow,
			this.m_rxRsReceivedTableRow,
			this.m_rxHopReceivedTableRow,
			this.m_rxLopReceivedTableRow,
			this.m_expectedTracesTableRow,
			this.m_rxRsExpectedTableRow,
			this.m_rxHopExpectedTableRow,
			this.m_rxLopExpectedTableRow,
			this.m_receivedLabelsTableRow,
			this.m_rxHopReceivedLabelTableRow,
			this.m_rxLopReceivedLabelTableRow,
			this.m_expectedLabelsTableRow,
			this.m_rxHopExpectedLabelTableRow,
			this.m_rxLopExpectedLabelTableRow,
			this.m_receivedTcmTableRow,
			this.m_rxHopReceivedTcmTableRow,
			this.m_rxLopReceivedTcmTableRow,
			this.m_expectedTcmTableRow,
			this.m_rxHopExpectedTcmTableRow,
			this.m_rxLopExpectedTcmTableRow});
			this.m_tbTracesLabelsResult.SizeF = new System.Drawing.SizeF(640F, 560F);
			this.m_tbTracesLabelsResult.StylePriority.UseTextAlignment = false;
			this.m_tbTracesLabelsResult.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// m_rxRsReceivedTableRow
			// 
			this.m_rxRsReceivedTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxRsReceived,
			this.m_rxRsReceivedValue});
			this.m_rxRsReceivedTableRow.Name = "m_rxRsReceivedTableRow";
			this.m_rxRsReceivedTableRow.Weight = 1;
			// 
			// m_rxRsReceived
			// 
			this.m_rxRsReceived.Name = "m_rxRsReceived";
			this.m_rxRsReceived.Text = "[Section (J0)]";
			this.m_rxRsReceived.Weight = 1;
			// 
			// m_rxRsReceivedValue
			// 
			this.m_rxRsReceivedValue.Multiline = true;
			this.m_rxRsReceivedValue.Name = "m_rxRsReceivedValue";
			this.m_rxRsReceivedValue.Weight = 3.2666666666666666;
			// 
			// m_rxHopReceivedTableRow
			// 
			this.m_rxHopReceivedTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxHopReceived,
			this.m_rxHopReceivedValue});
			this.m_rxHopReceivedTableRow.Name = "m_rxHopReceivedTableRow";
			this.m_rxHopReceivedTableRow.Weight = 1;
			// 
			// m_rxHopReceived
			// 
			this.m_rxHopReceived.Name = "m_rxHopReceived";
			this.m_rxHopReceived.Text = "[STS Path (J1)]";
			this.m_rxHopReceived.Weight = 1;
			// 
			// m_rxHopReceivedValue
			// 
			this.m_rxHopReceivedValue.Multiline = true;
			this.m_rxHopReceivedValue.Name = "m_rxHopReceivedValue";
			this.m_rxHopReceivedValue.Weight = 3.2666666666666666;
			// 
			// m_rxLopReceivedTableRow
			// 
			this.m_rxLopReceivedTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxLopReceived,
			this.m_rxLopReceivedValue});
			this.m_rxLopReceivedTableRow.Name = "m_rxLopReceivedTableRow";
			this.m_rxLopReceivedTableRow.Weight = 1;
			// 
			// m_rxLopReceived
			// 
			this.m_rxLopReceived.Name = "m_rxLopReceived";
			this.m_rxLopReceived.Text = "[VT Path (J2)]";
			this.m_rxLopReceived.Weight = 1;
			// 
			// m_rxLopReceivedValue
			// 
			this.m_rxLopReceivedValue.Multiline = true;
			this.m_rxLopReceivedValue.Name = "m_rxLopReceivedValue";
			this.m_rxLopReceivedValue.Weight = 3.2666666666666666;
			// 
			// m_rxRsExpectedTableRow
			// 
			this.m_rxRsExpectedTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxRsExpected,
			this.m_rxRsExpectedValue});
			this.m_rxRsExpectedTableRow.Name = "m_rxRsExpectedTableRow";
			this.m_rxRsExpectedTableRow.Weight = 1;
			// 
			// m_rxRsExpected
			// 
			this.m_rxRsExpected.Name = "m_rxRsExpected";
			this.m_rxRsExpected.Text = "[Section (J0)]";
			this.m_rxRsExpected.Weight = 1;
			// 
			// m_rxRsExpectedValue
			// 
			this.m_rxRsExpectedValue.Multiline = true;
			this.m_rxRsExpectedValue.Name = "m_rxRsExpectedValue";
			this.m_rxRsExpectedValue.Weight = 3.2666666666666666;
			// 
			// m_rxHopExpectedTableRow
			// 
			this.m_rxHopExpectedTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxHopExpected,
			this.m_rxHopExpectedValue});
			this.m_rxHopExpectedTableRow.Name = "m_rxHopExpectedTableRow";
			this.m_rxHopExpectedTableRow.Weight = 1;
			// 
			// m_rxHopExpected
			// 
			this.m_rxHopExpected.Name = "m_rxHopExpected";
			this.m_rxHopExpected.Text = "[STS Path (J1)]";
			this.m_rxHopExpected.Weight = 1;
			// 
			// m_rxHopExpectedValue
			// 
			this.m_rxHopExpectedValue.Multiline = true;
			this.m_rxHopExpectedValue.Name = "m_rxHopExpectedValue";
			this.m_rxHopExpectedValue.Weight = 3.2666666666666666;
			// 
			// m_rxLopExpectedTableRow
			// 
			this.m_rxLopExpectedTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxLopExpected,
			this.m_rxLopExpectedValue});
			this.m_rxLopExpectedTableRow.Name = "m_rxLopExpectedTableRow";
			this.m_rxLopExpectedTableRow.Weight = 1;
			// 
			// m_rxLopExpected
			// 
			this.m_rxLopExpected.Name = "m_rxLopExpected";
			this.m_rxLopExpected.Text = "[VT Path (J2)]";
			this.m_rxLopExpected.Weight = 1;
			// 
			// m_rxLopExpectedValue
			// 
			this.m_rxLopExpectedValue.Multiline = true;
			this.m_rxLopExpectedValue.Name = "m_rxLopExpectedValue";
			this.m_rxLopExpectedValue.Weight = 3.2666666666666666;
			// 
			// m_rxHopReceivedLabelTableRow
			// 
			this.m_rxHopReceivedLabelTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxHopReceivedLabel,
			this.m_rxHopReceivedLabelValue});
			this.m_rxHopReceivedLabelTableRow.Name = "m_rxHopReceivedLabelTableRow";
			this.m_rxHopReceivedLabelTableRow.Weight = 1;
			// 
			// m_rxHopReceivedLabel
			// 
			this.m_rxHopReceivedLabel.Name = "m_rxHopReceivedLabel";
			this.m_rxHopReceivedLabel.Text = "[STS Path (C2)]";
			this.m_rxHopReceivedLabel.Weight = 1;
			// 
			// m_rxHopReceivedLabelValue
			// 
			this.m_rxHopReceivedLabelValue.Multiline = true;
			this.m_rxHopReceivedLabelValue.Name = "m_rxHopReceivedLabelValue";
			this.m_rxHopReceivedLabelValue.Weight = 3.2666666666666666;
			// 
			// m_rxLopReceivedLabelTableRow
			// 
			this.m_rxLopReceivedLabelTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxLopReceivedLabel,
			this.m_rxLopReceivedLabelValue});
			this.m_rxLopReceivedLabelTableRow.Name = "m_rxLopReceivedLabelTableRow";
			this.m_rxLopReceivedLabelTableRow.Weight = 1;
			// 
			// m_rxLopReceivedLabel
			// 
			this.m_rxLopReceivedLabel.Name = "m_rxLopReceivedLabel";
			this.m_rxLopReceivedLabel.Text = "[VT Path (V5)]";
			this.m_rxLopReceivedLabel.Weight = 1;
			// 
			// m_rxLopReceivedLabelValue
			// 
			this.m_rxLopReceivedLabelValue.Multiline = true;
			this.m_rxLopReceivedLabelValue.Name = "m_rxLopReceivedLabelValue";
			this.m_rxLopReceivedLabelValue.Weight = 3.2666666666666666;
			// 
			// m_rxHopExpectedLabelTableRow
			// 
			this.m_rxHopExpectedLabelTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxHopExpectedLabel,
			this.m_rxHopExpectedLabelValue});
			this.m_rxHopExpectedLabelTableRow.Name = "m_rxHopExpectedLabelTableRow";
			this.m_rxHopExpectedLabelTableRow.Weight = 1;
			// 
			// m_rxHopExpectedLabel
			// 
			this.m_rxHopExpectedLabel.Name = "m_rxHopExpectedLabel";
			this.m_rxHopExpectedLabel.Text = "[STS Path (C2)]";
			this.m_rxHopExpectedLabel.Weight = 1;
			// 
			// m_rxHopExpectedLabelValue
			// 
			this.m_rxHopExpectedLabelValue.Multiline = true;
			this.m_rxHopExpectedLabelValue.Name = "m_rxHopExpectedLabelValue";
			this.m_rxHopExpectedLabelValue.Weight = 3.2666660563151044;
			// 
			// m_rxLopExpectedLabelTableRow
			// 
			this.m_rxLopExpectedLabelTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxLopExpectedLabel,
			this.m_rxLopExpectedLabelValue});
			this.m_rxLopExpectedLabelTableRow.Name = "m_rxLopExpectedLabelTableRow";
			this.m_rxLopExpectedLabelTableRow.Weight = 1;
			// 
			// m_rxLopExpectedLabel
			// 
			this.m_rxLopExpectedLabel.Name = "m_rxLopExpectedLabel";
			this.m_rxLopExpectedLabel.Text = "[VT Path (V5)]";
			this.m_rxLopExpectedLabel.Weight = 1;
			// 
			// m_rxLopExpectedLabelValue
			// 
			this.m_rxLopExpectedLabelValue.Multiline = true;
			this.m_rxLopExpectedLabelValue.Name = "m_rxLopExpectedLabelValue";
			this.m_rxLopExpectedLabelValue.Weight = 3.2666660563151044;
			// 
			// m_rxHopReceivedTcmTableRow
			// 
			this.m_rxHopReceivedTcmTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxHopReceivedTcm,
			this.m_rxHopReceivedTcmValue});
			this.m_rxHopReceivedTcmTableRow.Name = "m_rxHopReceivedTcmTableRow";
			this.m_rxHopReceivedTcmTableRow.Weight = 1;
			// 
			// m_rxHopReceivedTcm
			// 
			this.m_rxHopReceivedTcm.Name = "m_rxHopReceivedTcm";
			this.m_rxHopReceivedTcm.Text = "[STS Path (N1)]";
			this.m_rxHopReceivedTcm.Weight = 1;
			// 
			// m_rxHopReceivedTcmValue
			// 
			this.m_rxHopReceivedTcmValue.Multiline = true;
			this.m_rxHopReceivedTcmValue.Name = "m_rxHopReceivedTcmValue";
			this.m_rxHopReceivedTcmValue.Weight = 3.2666646321614583;
			// 
			// m_rxLopReceivedTcmTableRow
			// 
			this.m_rxLopReceivedTcmTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxLopReceivedTcm,
			this.m_rxLopReceivedTcmValue});
			this.m_rxLopReceivedTcmTableRow.Name = "m_rxLopReceivedTcmTableRow";
			this.m_rxLopReceivedTcmTableRow.Weight = 1;
			// 
			// m_rxLopReceivedTcm
			// 
			this.m_rxLopReceivedTcm.Name = "m_rxLopReceivedTcm";
			this.m_rxLopReceivedTcm.Text = "[VT Path (Z6)]";
			this.m_rxLopReceivedTcm.Weight = 1;
			// 
			// m_rxLopReceivedTcmValue
			// 
			this.m_rxLopReceivedTcmValue.Multiline = true;
			this.m_rxLopReceivedTcmValue.Name = "m_rxLopReceivedTcmValue";
			this.m_rxLopReceivedTcmValue.Weight = 3.2666646321614583;
			// 
			// m_rxHopExpectedTcmTableRow
			// 
			this.m_rxHopExpectedTcmTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxHopExpectedTcm,
			this.m_rxHopExpectedTcmValue});
			this.m_rxHopExpectedTcmTableRow.Name = "m_rxHopExpectedTcmTableRow";
			this.m_rxHopExpectedTcmTableRow.Weight = 1;
			// 
			// m_rxHopExpectedTcm
			// 
			this.m_rxHopExpectedTcm.Name = "m_rxHopExpectedTcm";
			this.m_rxHopExpectedTcm.Text = "[STS Path (N1)]";
			this.m_rxHopExpectedTcm.Weight = 1;
			// 
			// m_rxHopExpectedTcmValue
			// 
			this.m_rxHopExpectedTcmValue.Multiline = true;
			this.m_rxHopExpectedTcmValue.Name = "m_rxHopExpectedTcmValue";
			this.m_rxHopExpectedTcmValue.Weight = 3.2666658528645836;
			// 
			// m_rxLopExpectedTcmTableRow
			// 
			this.m_rxLopExpectedTcmTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_rxLopExpectedTcm,
			this.m_rxLopExpectedTcmValue});
			this.m_rxLopExpectedTcmTableRow.Name = "m_rxLopExpectedTcmTableRow";
			this.m_rxLopExpectedTcmTableRow.Weight = 1;
			// 
			// m_rxLopExpectedTcm
			// 
			this.m_rxLopExpectedTcm.Name = "m_rxLopExpectedTcm";
			this.m_rxLopExpectedTcm.Text = "[VT Path (Z6)]";
			this.m_rxLopExpectedTcm.Weight = 1;
			// 
			// m_rxLopExpectedTcmValue
			// 
			this.m_rxLopExpectedTcmValue.Multiline = true;
			this.m_rxLopExpectedTcmValue.Name = "m_rxLopExpectedTcmValue";
			this.m_rxLopExpectedTcmValue.Weight = 3.2666658528645836;
			// 
			// m_receivedTracesTableRow
			// 
			this.m_receivedTracesTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_receivedTraces});
			this.m_receivedTracesTableRow.Name = "m_receivedTracesTableRow";
			this.m_receivedTracesTableRow.Weight = 1;
			// 
			// m_receivedTraces
			// 
			this.m_receivedTraces.Name = "m_receivedTraces";
			this.m_receivedTraces.StylePriority.UseFont = false;
			this.m_receivedTraces.Text = "[Received Traces]";
			this.m_receivedTraces.Weight = 4.266666666666667;
			// 
			// m_expectedTracesTableRow
			// 
			this.m_expectedTracesTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_expectedTraces});
			this.m_expectedTracesTableRow.Name = "m_expectedTracesTableRow";
			this.m_expectedTracesTableRow.Weight = 1;
			// 
			// m_expectedTraces
			// 
			this.m_expectedTraces.Name = "m_expectedTraces";
			this.m_expectedTraces.StylePriority.UseFont = false;
			this.m_expectedTraces.Text = "[ExpectedTraces]";
			this.m_expectedTraces.Weight = 4.266666666666667;
			// 
			// m_receivedLabelsTableRow
			// 
			this.m_receivedLabelsTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_receivedLabels});
			this.m_receivedLabelsTableRow.Name = "m_receivedLabelsTableRow";
			this.m_receivedLabelsTableRow.Weight = 1;
			// 
			// m_receivedLabels
			// 
			this.m_receivedLabels.Name = "m_receivedLabels";
			this.m_receivedLabels.StylePriority.UseFont = false;
			this.m_receivedLabels.Text = "[Received Labels]";
			this.m_receivedLabels.Weight = 4.266666666666667;
			// 
			// m_expectedLabelsTableRow
			// 
			this.m_expectedLabelsTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_expectedLabels});
			this.m_expectedLabelsTableRow.Name = "m_expectedLabelsTableRow";
			this.m_expectedLabelsTableRow.Weight = 1;
			// 
			// m_expectedLabels
			// 
			this.m_expectedLabels.Name = "m_expectedLabels";
			this.m_expectedLabels.StylePriority.UseFont = false;
			this.m_expectedLabels.Text = "[Expected Labels]";
			this.m_expectedLabels.Weight = 4.266666056315104;
			// 
			// m_receivedTcmTableRow
			// 
			this.m_receivedTcmTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_receivedTcm});
			this.m_receivedTcmTableRow.Name = "m_receivedTcmTableRow";
			this.m_receivedTcmTableRow.Weight = 1;
			// 
			// m_receivedTcm
			// 
			this.m_receivedTcm.Name = "m_receivedTcm";
			this.m_receivedTcm.StylePriority.UseFont = false;
			this.m_receivedTcm.Text = "[Received TCM APId]";
			this.m_receivedTcm.Weight = 4.266664632161458;
			// 
			// m_expectedTcmTableRow
			// 
			this.m_expectedTcmTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.m_expectedTcm});
			this.m_expectedTcmTableRow.Name = "m_expectedTcmTableRow";
			this.m_expectedTcmTableRow.Weight = 1;
			// 
			// m_expectedTcm
			// 
			this.m_expectedTcm.Name = "m_expectedTcm";
			this.m_expectedTcm.StylePriority.UseFont = false;
			this.m_expectedTcm.Text = "[Expected Tcm APId]";
			this.m_expectedTcm.Weight = 4.266665852864584;
			// 
			// TracesLabelsResultReportSection
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
			this.m_detailBand});
			this.Version = "10.2";
			((System.ComponentModel.ISupportInitialize)(this.m_tbTracesLabelsResult)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

		private DevExpress.XtraReports.UI.XRTable m_tbTracesLabelsResult;
		private DevExpress.XtraReports.UI.XRTableRow m_rxRsReceivedTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxRsReceived;
		private DevExpress.XtraReports.UI.XRTableCell m_rxRsReceivedValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxHopReceivedTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopReceived;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopReceivedValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxLopReceivedTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopReceived;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopReceivedValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxRsExpectedTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxRsExpected;
		private DevExpress.XtraReports.UI.XRTableCell m_rxRsExpectedValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxHopExpectedTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopExpected;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopExpectedValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxLopExpectedTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopExpected;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopExpectedValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxHopReceivedLabelTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopReceivedLabel;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopReceivedLabelValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxHopExpectedLabelTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopExpectedLabel;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopExpectedLabelValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxLopReceivedLabelTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopReceivedLabel;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopReceivedLabelValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxLopExpectedLabelTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopExpectedLabel;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopExpectedLabelValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxHopExpectedTcmTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopExpectedTcm;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopExpectedTcmValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxLopExpectedTcmTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopExpectedTcm;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopExpectedTcmValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxHopReceivedTcmTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopReceivedTcm;
		private DevExpress.XtraReports.UI.XRTableCell m_rxHopReceivedTcmValue;
		private DevExpress.XtraReports.UI.XRTableRow m_rxLopReceivedTcmTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopReceivedTcm;
		private DevExpress.XtraReports.UI.XRTableCell m_rxLopReceivedTcmValue;
		private DevExpress.XtraReports.UI.XRTableRow m_receivedTracesTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_receivedTraces;
		private DevExpress.XtraReports.UI.XRTableRow m_expectedTracesTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_expectedTraces;
		private DevExpress.XtraReports.UI.XRTableRow m_receivedLabelsTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_receivedLabels;
		private DevExpress.XtraReports.UI.XRTableRow m_expectedLabelsTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_expectedLabels;
		private DevExpress.XtraReports.UI.XRTableRow m_receivedTcmTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_receivedTcm;
		private DevExpress.XtraReports.UI.XRTableRow m_expectedTcmTableRow;
		private DevExpress.XtraReports.UI.XRTableCell m_expectedTcm;
    }
}
