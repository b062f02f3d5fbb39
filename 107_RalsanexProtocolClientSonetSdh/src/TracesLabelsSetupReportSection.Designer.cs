namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using DevExpress.XtraReports.UI;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.Report;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    using Ralsanex.Protocol.Client.SonetSdh.Properties;

    public class TracesLabelsSetupReportSection : ApplicationReportSection, ITracesLabelsSetupReportSectionView, IApplicationViewContent
    {
        private const float FONT_SIZE = 9.75f;

        private SonetSdhMode m_sonetSdhMode;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.XRTable m_tbTracesLabelsSetup;
        private DevExpress.XtraReports.UI.XRTableRow m_generatedTracesTableRow;
        private DevExpress.XtraReports.UI.XRTableRow m_generatedLabelsTableRow;
        private DevExpress.XtraReports.UI.XRTableRow m_generatedTcmTableRow;
        private DevExpress.XtraReports.UI.XRTableRow m_txRsTableRow;
        private DevExpress.XtraReports.UI.XRTableCell m_txRs;
        private DevExpress.XtraReports.UI.XRTableCell m_generatedTraces;
        private DevExpress.XtraReports.UI.XRTableCell m_generatedLabels;
        private DevExpress.XtraReports.UI.XRTableCell m_generatedTcm;
        private DevExpress.XtraReports.UI.XRTableCell m_txRsValue;
        private DevExpress.XtraReports.UI.XRTableRow m_txHopTableRow;
        private DevExpress.XtraReports.UI.XRTableCell m_txHop;
        private DevExpress.XtraReports.UI.XRTableCell m_txHopValue;
        private DevExpress.XtraReports.UI.XRTableRow m_txLopTableRow;
        private DevExpress.XtraReports.UI.XRTableCell m_txLop;
        private DevExpress.XtraReports.UI.XRTableCell m_txLopValue;
        private DevExpress.XtraReports.UI.XRTableRow m_txHopOhTableRow;
        private DevExpress.XtraReports.UI.XRTableCell m_txHopOh;
        private DevExpress.XtraReports.UI.XRTableCell m_txHopOhValue;
        private DevExpress.XtraReports.UI.XRTableRow m_txLopOhTableRow;
        private DevExpress.XtraReports.UI.XRTableCell m_txLopOh;
        private DevExpress.XtraReports.UI.XRTableCell m_txLopOhValue;
        private DevExpress.XtraReports.UI.XRTableRow m_txHopTcmTableRow;
        private DevExpress.XtraReports.UI.XRTableCell m_txHopTcm;
        private DevExpress.XtraReports.UI.XRTableCell m_txHopTcmValue;
        private DevExpress.XtraReports.UI.XRTableRow m_txLopTcmTableRow;
        private DevExpress.XtraReports.UI.XRTableCell m_txLopTcm;
        private DevExpress.XtraReports.UI.XRTableCell m_txLopTcmValue;

        /// <summary>
        /// Construya una nueva instancia de la clase TracesLabelsSetupReportSection.
        /// </summary>
        public TracesLabelsSetupReportSection()
        {
            InitializeComponent();
            LoadStrings();

            // Elementos de forma dinámica
            m_txRsValue.Font = new Font("RalsanexT50", FONT_SIZE);
            m_txHopValue.Font = new Font("RalsanexT50", FONT_SIZE);
            m_txLopValue.Font = new Font("RalsanexT50", FONT_SIZE);
            m_txHopOhValue.Font = new Font("RalsanexT50", FONT_SIZE);
            m_txLopOhValue.Font = new Font("RalsanexT50", FONT_SIZE);
            m_txHopTcmValue.Font = new Font("RalsanexT50", FONT_SIZE);
            m_txLopTcmValue.Font = new Font("RalsanexT50", FONT_SIZE);
        }

        /// <summary>
        /// Envuelve los controles de la sección de reporte en las vistas de los items de reporte.
        /// </summary>
        /// <param name="factory">La fábrica a utilizar.</param>
        sealed protected override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Crea los items de reporte.
            TxRsReceivedTrace = factory.CreateXRLabelTextViewItem(m_txRsValue);
            TxHopReceivedTrace = factory.CreateXRLabelTextViewItem(m_txHopValue);
            TxLopReceivedTrace = factory.CreateXRLabelTextViewItem(m_txLopValue);
            TxHopOhReceivedLabel = factory.CreateXRLabelTextViewItem(m_txHopOhValue);
            TxLopOhReceivedLabel = factory.CreateXRLabelTextViewItem(m_txLopOhValue);
            TxHopReceivedTcm = factory.CreateXRLabelTextViewItem(m_txHopTcmValue);
            TxLopReceivedTcm = factory.CreateXRLabelTextViewItem(m_txLopTcmValue);
        }

        /// <summary>
        /// Desenvuelve os controles da sessão do reporte dos items de visão do reporte.
        /// </summary>
        sealed protected override void OnUnwrapControlsFromViewItems()
        {
            TxRsReceivedTrace = null;
            TxHopReceivedTrace = null;
            TxLopReceivedTrace = null;
            TxHopOhReceivedLabel = null;
            TxLopOhReceivedLabel = null;
            TxHopReceivedTcm = null;
            TxLopReceivedTcm = null;
        }

        private void LoadStrings()
        {
            m_generatedTraces.Text = LanguageResources.GeneratedTracesCaption;
            m_generatedLabels.Text = LanguageResources.GeneratedLabelsCaption;
            m_generatedTcm.Text = LanguageResources.GeneratedTcmApiDCaption;
        }

        private void LoadDynamicStrings()
        {
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_txRs.Text = LanguageResources.SonetTxRs;
                m_txHop.Text = LanguageResources.SonetTxHop;
                m_txLop.Text = LanguageResources.SonetTxLop;
                m_txHopOh.Text = LanguageResources.SonetTxHopOh;
                m_txLopOh.Text = LanguageResources.SonetTxLopOh;
                m_txHopTcm.Text = LanguageResources.SonetTxTcmHop;
                m_txLopTcm.Text = LanguageResources.SonetTxTcmLop;
            }
            else
            {
                m_txRs.Text = LanguageResources.SdhTxRs;
                m_txHop.Text = LanguageResources.SdhTxHop;
                m_txLop.Text = LanguageResources.SdhTxLop;
                m_txHopOh.Text = LanguageResources.SdhTxHopOh;
                m_txLopOh.Text = LanguageResources.SdhTxLopOh;
                m_txHopTcm.Text = LanguageResources.SdhTxTcmHop;
                m_txLopTcm.Text = LanguageResources.SdhTxTcmLop;
            }
        }

        /// <summary>
        /// Actualiza la vista.
        /// </summary>
        /// <param name="sonetSdhMode">El modo.</param>
        public void UpdateView(bool lopVisible, bool tcmEnable, SonetSdhMode sonetSdhMode)
        {
            m_sonetSdhMode = sonetSdhMode;
            LoadDynamicStrings();

            m_tbTracesLabelsSetup.Rows["m_txLopTableRow"].Visible = lopVisible;
            m_tbTracesLabelsSetup.Rows["m_txLopOhTableRow"].Visible = lopVisible;
            m_tbTracesLabelsSetup.Rows["m_generatedTcmTableRow"].Visible = tcmEnable;

            if (tcmEnable)
            {
                m_tbTracesLabelsSetup.Rows["m_txHopTcmTableRow"].Visible = true;
                m_tbTracesLabelsSetup.Rows["m_txLopTcmTableRow"].Visible = lopVisible;
            }
            else
            {
                m_tbTracesLabelsSetup.Rows["m_txHopTcmTableRow"].Visible = false;
                m_tbTracesLabelsSetup.Rows["m_txLopTcmTableRow"].Visible = false;
            }
        }

        /// <summary>
        /// Recibe la visión del texto de la traza RS del reporte.
        /// </summary>
        public ITextViewItem TxRsReceivedTrace
        {
            get;
            private set;
        }

        /// <summary>
        /// Recibe la visión del texto de la traza HOP del reporte.
        /// </summary>
        public ITextViewItem TxHopReceivedTrace
        {
            get;
            private set;
        }

        /// <summary>
        /// Recibe la visión del texto de la traza LOP del reporte.
        /// </summary>
        public ITextViewItem TxLopReceivedTrace
        {
            get;
            private set;
        }

        /// <summary>
        /// Recibe la visión del texto de la etiqueta HOP del reporte.
        /// </summary>
        public ITextViewItem TxHopOhReceivedLabel
        {
            get;
            private set;
        }

        /// <summary>
        /// Recibe la visión del texto de la etiqueta LOP del reporte.
        /// </summary>
        public ITextViewItem TxLopOhReceivedLabel
        {
            get;
            private set;
        }

        /// <summary>
        /// Recibe la visión del texto de la traza HOP TCM del reporte.
        /// </summary>
        public ITextViewItem TxHopReceivedTcm
        {
            get;
            private set;
        }

        /// <summary>
        /// Recibe la visión del texto de la traza LOP TCM del reporte.
        /// </summary>
        public ITextViewItem TxLopReceivedTcm
        {
            get;
            private set;
        }

        /// <summary>
        /// Limpia los recursos que están en uso.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            m_tbTracesLabelsSetup = new DevExpress.XtraReports.UI.XRTable();
            m_generatedTracesTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            m_generatedTraces = new DevExpress.XtraReports.UI.XRTableCell();
            m_txRsTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            m_txRs = new DevExpress.XtraReports.UI.XRTableCell();
            m_txRsValue = new DevExpress.XtraReports.UI.XRTableCell();
            m_txHopTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            m_txHop = new DevExpress.XtraReports.UI.XRTableCell();
            m_txHopValue = new DevExpress.XtraReports.UI.XRTableCell();
            m_txLopTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            m_txLop = new DevExpress.XtraReports.UI.XRTableCell();
            m_txLopValue = new DevExpress.XtraReports.UI.XRTableCell();
            m_generatedLabelsTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            m_generatedLabels = new DevExpress.XtraReports.UI.XRTableCell();
            m_txHopOhTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            m_txHopOh = new DevExpress.XtraReports.UI.XRTableCell();
            m_txHopOhValue = new DevExpress.XtraReports.UI.XRTableCell();
            m_txLopOhTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            m_txLopOh = new DevExpress.XtraReports.UI.XRTableCell();
            m_txLopOhValue = new DevExpress.XtraReports.UI.XRTableCell();
            m_generatedTcmTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            m_generatedTcm = new DevExpress.XtraReports.UI.XRTableCell();
            m_txHopTcmTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            m_txHopTcm = new DevExpress.XtraReports.UI.XRTableCell();
            m_txHopTcmValue = new DevExpress.XtraReports.UI.XRTableCell();
            m_txLopTcmTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            m_txLopTcm = new DevExpress.XtraReports.UI.XRTableCell();
            m_txLopTcmValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(m_tbTracesLabelsSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_tbTracesLabelsSetup});
            this.m_detailBand.HeightF = 266.9583F;
            // 
            // m_xrlblSectionTitle
            // 
            this.m_xrlblSectionTitle.StylePriority.UseFont = false;
            // 
            // m_tbTracesLabelsSetup
            // 
            this.m_tbTracesLabelsSetup.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            this.m_tbTracesLabelsSetup.Name = "m_tbTracesLabelsSetup";
            this.m_tbTracesLabelsSetup.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_generatedTracesTableRow,
            this.m_txRsTableRow,
            this.m_txHopTableRow,
            this.m_txLopTableRow,
            this.m_generatedLabelsTableRow,
            this.m_txHopOhTableRow,
            this.m_txLopOhTableRow,
            this.m_generatedTcmTableRow,
            this.m_txHopTcmTableRow,
            this.m_txLopTcmTableRow});
            this.m_tbTracesLabelsSetup.SizeF = new System.Drawing.SizeF(640F, 255F);
            this.m_tbTracesLabelsSetup.StylePriority.UseTextAlignment = false;
            this.m_tbTracesLabelsSetup.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_generatedTracesTableRow
            // 
            this.m_generatedTracesTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_generatedTraces});
            this.m_generatedTracesTableRow.Name = "m_generatedTracesTableRow";
            this.m_generatedTracesTableRow.Weight = 1;
            // 
            // m_generatedTraces
            // 
            this.m_generatedTraces.Name = "m_generatedTraces";
            this.m_generatedTraces.StylePriority.UseFont = false;
            this.m_generatedTraces.Text = "[Generated Traces]";
            this.m_generatedTraces.Weight = 0.9472656617561976;
            // 
            // m_txRsTableRow
            // 
            this.m_txRsTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_txRs,
            this.m_txRsValue});
            this.m_txRsTableRow.Name = "m_txRsTableRow";
            this.m_txRsTableRow.Weight = 1;
            // 
            // m_txRs
            // 
            this.m_txRs.Name = "m_txRs";
            this.m_txRs.Text = "[Section (J0)]";
            this.m_txRs.Weight = 0.9472656617561976;
            // 
            // m_txRsValue
            // 
            this.m_txRsValue.Multiline = true;
            this.m_txRsValue.Name = "m_txRsValue";
            this.m_txRsValue.Weight = 3.0944010049104693;
            // 
            // m_txHopTableRow
            // 
            this.m_txHopTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_txHop,
            this.m_txHopValue});
            this.m_txHopTableRow.Name = "m_txHopTableRow";
            this.m_txHopTableRow.Weight = 1;
            // 
            // m_txHop
            // 
            this.m_txHop.Name = "m_txHop";
            this.m_txHop.Text = "[STS Path (J1)]";
            this.m_txHop.Weight = 0.9472656617561976;
            // 
            // m_txHopValue
            // 
            this.m_txHopValue.Multiline = true;
            this.m_txHopValue.Name = "m_txHopValue";
            this.m_txHopValue.Weight = 3.0944010049104693;
            // 
            // m_txLopTableRow
            // 
            this.m_txLopTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_txLop,
            this.m_txLopValue});
            this.m_txLopTableRow.Name = "m_txLopTableRow";
            this.m_txLopTableRow.Weight = 1;
            // 
            // m_txLop
            // 
            this.m_txLop.Name = "m_txLop";
            this.m_txLop.Text = "[VT Path (J2)]";
            this.m_txLop.Weight = 0.9472656617561976;
            // 
            // m_txLopValue
            // 
            this.m_txLopValue.Multiline = true;
            this.m_txLopValue.Name = "m_txLopValue";
            this.m_txLopValue.Weight = 3.0944010049104693;
            // 
            // m_generatedLabelsTableRow
            // 
            this.m_generatedLabelsTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_generatedLabels});
            this.m_generatedLabelsTableRow.Name = "m_generatedLabelsTableRow";
            this.m_generatedLabelsTableRow.Weight = 1;
            // 
            // m_generatedLabels
            // 
            this.m_generatedLabels.Name = "m_generatedLabels";
            this.m_generatedLabels.StylePriority.UseFont = false;
            this.m_generatedLabels.Text = "[Generated Labels]";
            this.m_generatedLabels.Weight = 0.9472656617561976;
            // 
            // m_txHopOhTableRow
            // 
            this.m_txHopOhTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_txHopOh,
            this.m_txHopOhValue});
            this.m_txHopOhTableRow.Name = "m_txHopOhTableRow";
            this.m_txHopOhTableRow.Weight = 1;
            // 
            // m_txHopOh
            // 
            this.m_txHopOh.Name = "m_txHopOh";
            this.m_txHopOh.Text = "[STS Path (C2)]";
            this.m_txHopOh.Weight = 0.9082031548023224;
            // 
            // m_txHopOhValue
            // 
            this.m_txHopOhValue.Multiline = true;
            this.m_txHopOhValue.Name = "m_txHopOhValue";
            this.m_txHopOhValue.Weight = 2.966796845197677;
            // 
            // m_txLopOhTableRow
            // 
            this.m_txLopOhTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_txLopOh,
            this.m_txLopOhValue});
            this.m_txLopOhTableRow.Name = "m_txLopOhTableRow";
            this.m_txLopOhTableRow.Weight = 1;
            // 
            // m_txLopOh
            // 
            this.m_txLopOh.Name = "m_txLopOh";
            this.m_txLopOh.Text = "[VT Path (V5)]";
            this.m_txLopOh.Weight = 0.9082031548023224;
            // 
            // m_txLopOhValue
            // 
            this.m_txLopOhValue.Multiline = true;
            this.m_txLopOhValue.Name = "m_txLopOhValue";
            this.m_txLopOhValue.Weight = 2.966796845197677;
            // 
            // m_generatedTcmTableRow
            // 
            this.m_generatedTcmTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_generatedTcm});
            this.m_generatedTcmTableRow.Name = "m_generatedTcmTableRow";
            this.m_generatedTcmTableRow.Weight = 1;
            // 
            // m_generatedTcm
            // 
            this.m_generatedTcm.Name = "m_generatedTcm";
            this.m_generatedTcm.StylePriority.UseFont = false;
            this.m_generatedTcm.Text = "[Generated Tcm APId]";
            this.m_generatedTcm.Weight = 0.9472656617561976;
            // 
            // m_txHopTcmTableRow
            // 
            this.m_txHopTcmTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_txHopTcm,
            this.m_txHopTcmValue});
            this.m_txHopTcmTableRow.Name = "m_txHopTcmTableRow";
            this.m_txHopTcmTableRow.Weight = 1;
            // 
            // m_txHopTcm
            // 
            this.m_txHopTcm.Name = "m_txHopTcm";
            this.m_txHopTcm.Text = "[STS Path (N1)]";
            this.m_txHopTcm.Weight = 1.080706589869386;
            // 
            // m_txHopTcmValue
            // 
            this.m_txHopTcmValue.Multiline = true;
            this.m_txHopTcmValue.Name = "m_txHopTcmValue";
            this.m_txHopTcmValue.Weight = 3.5303082687661536;
            // 
            // m_txLopTcmTableRow
            // 
            this.m_txLopTcmTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_txLopTcm,
            this.m_txLopTcmValue});
            this.m_txLopTcmTableRow.Name = "m_txLopTcmTableRow";
            this.m_txLopTcmTableRow.Weight = 1;
            // 
            // m_txLopTcm
            // 
            this.m_txLopTcm.Name = "m_txLopTcm";
            this.m_txLopTcm.Text = "[VT Path (Z6)]";
            this.m_txLopTcm.Weight = 1.080706589869386;
            // 
            // m_txLopTcmValue
            // 
            this.m_txLopTcmValue.Multiline = true;
            this.m_txLopTcmValue.Name = "m_txLopTcmValue";
            this.m_txLopTcmValue.Weight = 3.5303082687661536;
            // 
            // TracesLabelsSetupReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(m_tbTracesLabelsSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
