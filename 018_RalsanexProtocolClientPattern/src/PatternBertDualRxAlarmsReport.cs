/*
 * Shows pattern-loss alarm status for two receive ports in a report section. The presenter creates
 * one alarm view-item presenter per port from the view's P1PatternLossAlarm and P2PatternLossAlarm
 * items and turns on seconds display for each. It subscribes to two statistic models, sending the
 * first model's Lss alarm to port 1 and the second model's to port 2. The report section lays out
 * one three-row table per port, fills its labels from language resources, and exposes its tables
 * and rows as view items that exist only between wrapping and unwrapping.
 */
using System;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Properties;
using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    #region Presenter

    public class PatternBertDualRxAlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Private Data

        /// <summary>
        /// Per-port alarm presenters. They are assigned in OnRegisterViewItemPresenter, used by the
        /// connect step and by both model handlers, and cleared on view disconnect, so the handlers
        /// need them to be non-null.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossPresenterP2;

        #endregion

        #region Private Properties

        private IPatternBertDualRxAlarmsReportView View { get; set; }
        private IPatternBertDualRxAlarmsReportModelProvider ModelProvider { get; set; }

        #endregion

        #region Construction

        public PatternBertDualRxAlarmsReportPresenter(
            IPatternBertDualRxAlarmsReportView view,
            IPatternBertDualRxAlarmsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Reads the view's alarm items, so the view must already have wrapped its controls; in the
        /// report section below those items stay null until OnWrapControlsInViewItems runs.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_patternLossPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1PatternLossAlarm);
            m_patternLossPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2PatternLossAlarm);

            RegisterViewItemPresenter(m_patternLossPresenterP1);
            RegisterViewItemPresenter(m_patternLossPresenterP2);
        }

        protected sealed override void OnApplicationConnectView()
        {
            // Both ports share one decimal translator for their seconds display. This step
            // dereferences the fields set during registration, so registration must come first.
            ValueTranslatorDecimal translatorDecimal = new ValueTranslatorDecimal();

            m_patternLossPresenterP1.EnableSecondsManagement(translatorDecimal);
            m_patternLossPresenterP2.EnableSecondsManagement(translatorDecimal);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // The handlers dereference these fields, so models should only be delivered between
            // view connection and this disconnect.
            m_patternLossPresenterP1 = null;
            m_patternLossPresenterP2 = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Each model ID gets its own handler, which fixes the port mapping:
            // PatternStatisticRxID feeds port 1 and PatternStatisticRx2ID feeds port 2, both at
            // the OneTickDelayed rate.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternStatisticRxID).To(PatternStatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternStatisticRx2ID).To(PatternStatisticRx2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion

        #region Private Methods

        private void PatternStatisticRxReceivedHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            // The cast throws InvalidCastException for a model that is not an
            // IDbPatternStatisticRx. Only the Lss entry of the alarm collection is passed on, so
            // other alarm types in the model are not displayed.
            IDbPatternStatisticRx patternStatistics = (IDbPatternStatisticRx)dataModel;
            m_patternLossPresenterP1.SetDbData(patternStatistics.Alarms[PatternAlarmType.Lss]);
        }
        private void PatternStatisticRx2ReceivedHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            // Same as the port 1 handler, but it reads the second statistic model and feeds the
            // port 2 presenter.
            IDbPatternStatisticRx patternStatistics = (IDbPatternStatisticRx)dataModel;
            m_patternLossPresenterP2.SetDbData(patternStatistics.Alarms[PatternAlarmType.Lss]);
        }

        #endregion

    }

    #endregion // Presenter

    #region View

    public class PatternBertDualRxAlarmsReportSection : ApplicationReportSection, IPatternBertDualRxAlarmsReportView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each port table holds three rows in order: a port label row; a row whose blank first
        /// cell sits over the label column and whose second cell heads the seconds column; and the
        /// pattern loss row with its label and value cell.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable m_p1BertAlarms;
        private DevExpress.XtraReports.UI.XRTableRow m_p1PatternLossAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_p1PatternLossAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p1PatternLossAlarm;
        private DevExpress.XtraReports.UI.XRTable m_p2BertAlarms;
        private DevExpress.XtraReports.UI.XRTableRow m_p2PatternLossAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_p2PatternLossAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p2PatternLossAlarm;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell m_p1SecondsLabel;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell m_lblP1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell m_p2SecondsLabel;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell m_lblP2;

        public PatternBertDualRxAlarmsReportSection()
            : base()
        {
            // LoadStrings writes to cells created here, so it must run after InitializeComponent.
            // It replaces designer texts such as "Pattern Loss:" with localized strings.
            InitializeComponent();

            LoadStrings();
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Each port's whole table becomes an alarm list item, and its pattern loss row becomes
            // an alarm appendage item; the presenter reads the row items when it registers.
            P1BertAlarms = factory.CreateXRTableAlarmListViewViewItem(m_p1BertAlarms);
            P1PatternLossAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1PatternLossAlarmRow);

            P2BertAlarms = factory.CreateXRTableAlarmListViewViewItem(m_p2BertAlarms);
            P2PatternLossAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2PatternLossAlarmRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Returns the view to its pre-wrap state, in which registration would hand null items
            // to the presenter factory.
            P1BertAlarms = null;
            P1PatternLossAlarm = null;

            P2BertAlarms = null;
            P2PatternLossAlarm = null;
        }

        private void LoadStrings()
        {
            m_lblP1.Text = LanguageResources.PortPosition_Port1;
            m_p1SecondsLabel.Text = LanguageResources.Seconds;
            // The alarm name is formatted through the inherited OneObjectLabelStringFormat rather
            // than assigned directly, unlike the port and seconds labels.
            m_p1PatternLossAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.PatternAlarmPatternLoss);

            m_lblP2.Text = LanguageResources.PortPosition_Port2;
            m_p2SecondsLabel.Text = LanguageResources.Seconds;
            m_p2PatternLossAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.PatternAlarmPatternLoss);
        }

        #region IReportView Members

        #region IBertAlarmsReportView Members

        /// <summary>
        /// Set only by OnWrapControlsInViewItems and reset to null by
        /// OnUnwrapControlsFromViewItems.
        /// </summary>
        public IAlarmErrorAppendageViewItem P1PatternLossAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem P2PatternLossAlarm { get; private set; }

        public IAlarmListViewViewItem P1BertAlarms { get; private set; }
        public IAlarmListViewViewItem P2BertAlarms { get; private set; }

        #endregion

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when it exists and disposal is explicit; the
            // base Dispose runs in every case.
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
            this.m_p1BertAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.m_p1PatternLossAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1PatternLossAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1PatternLossAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BertAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.m_p2PatternLossAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2PatternLossAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2PatternLossAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1SecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP2 = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_p1BertAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2BertAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_p2BertAlarms,
            this.m_p1BertAlarms});
            this.m_detailBand.HeightF = 149.625F;
            // 
            // m_p1BertAlarms
            // 
            this.m_p1BertAlarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_p1BertAlarms.Name = "m_p1BertAlarms";
            this.m_p1BertAlarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1BertAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.xrTableRow1,
            this.m_p1PatternLossAlarmRow});
            this.m_p1BertAlarms.SizeF = new System.Drawing.SizeF(320F, 63F);
            this.m_p1BertAlarms.StylePriority.UsePadding = false;
            this.m_p1BertAlarms.StylePriority.UseTextAlignment = false;
            this.m_p1BertAlarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_p1PatternLossAlarmRow
            // 
            this.m_p1PatternLossAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1PatternLossAlarmLabel,
            this.m_p1PatternLossAlarm});
            this.m_p1PatternLossAlarmRow.Name = "m_p1PatternLossAlarmRow";
            this.m_p1PatternLossAlarmRow.SnapLineMargin = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1PatternLossAlarmRow.Weight = 0.67199995267427326D;
            // 
            // m_p1PatternLossAlarmLabel
            // 
            this.m_p1PatternLossAlarmLabel.Name = "m_p1PatternLossAlarmLabel";
            this.m_p1PatternLossAlarmLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1PatternLossAlarmLabel.StylePriority.UsePadding = false;
            this.m_p1PatternLossAlarmLabel.Text = "Pattern Loss:";
            this.m_p1PatternLossAlarmLabel.Weight = 1.4644066578782668D;
            // 
            // m_p1PatternLossAlarm
            // 
            this.m_p1PatternLossAlarm.Name = "m_p1PatternLossAlarm";
            this.m_p1PatternLossAlarm.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1PatternLossAlarm.StylePriority.UsePadding = false;
            this.m_p1PatternLossAlarm.Weight = 1.6596609318948006D;
            // 
            // m_p2BertAlarms
            // 
            this.m_p2BertAlarms.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 86.62504F);
            this.m_p2BertAlarms.Name = "m_p2BertAlarms";
            this.m_p2BertAlarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2BertAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4,
            this.xrTableRow3,
            this.m_p2PatternLossAlarmRow});
            this.m_p2BertAlarms.SizeF = new System.Drawing.SizeF(320F, 63F);
            this.m_p2BertAlarms.StylePriority.UsePadding = false;
            this.m_p2BertAlarms.StylePriority.UseTextAlignment = false;
            this.m_p2BertAlarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_p2PatternLossAlarmRow
            // 
            this.m_p2PatternLossAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2PatternLossAlarmLabel,
            this.m_p2PatternLossAlarm});
            this.m_p2PatternLossAlarmRow.Name = "m_p2PatternLossAlarmRow";
            this.m_p2PatternLossAlarmRow.SnapLineMargin = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2PatternLossAlarmRow.Weight = 0.67199995267427326D;
            // 
            // m_p2PatternLossAlarmLabel
            // 
            this.m_p2PatternLossAlarmLabel.Name = "m_p2PatternLossAlarmLabel";
            this.m_p2PatternLossAlarmLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2PatternLossAlarmLabel.StylePriority.UsePadding = false;
            this.m_p2PatternLossAlarmLabel.Text = "Pattern Loss:";
            this.m_p2PatternLossAlarmLabel.Weight = 1.4644066578782668D;
            // 
            // m_p2PatternLossAlarm
            // 
            this.m_p2PatternLossAlarm.Name = "m_p2PatternLossAlarm";
            this.m_p2PatternLossAlarm.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2PatternLossAlarm.StylePriority.UsePadding = false;
            this.m_p2PatternLossAlarm.Weight = 1.6596609318948006D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_p1SecondsLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.67199995267427326D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.4644066578782668D;
            // 
            // m_p1SecondsLabel
            // 
            this.m_p1SecondsLabel.Name = "m_p1SecondsLabel";
            this.m_p1SecondsLabel.Text = "Seconds:";
            this.m_p1SecondsLabel.Weight = 1.6596609318948006D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP1});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.67199995267427326D;
            // 
            // m_lblP1
            // 
            this.m_lblP1.Name = "m_lblP1";
            this.m_lblP1.Text = "P1:";
            this.m_lblP1.Weight = 3.1240675897730674D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_p2SecondsLabel});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.67199995267427326D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 1.4644066578782668D;
            // 
            // m_p2SecondsLabel
            // 
            this.m_p2SecondsLabel.Name = "m_p2SecondsLabel";
            this.m_p2SecondsLabel.Text = "Seconds:";
            this.m_p2SecondsLabel.Weight = 1.6596609318948006D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP2});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 0.67199995267427326D;
            // 
            // m_lblP2
            // 
            this.m_lblP2.Name = "m_lblP2";
            this.m_lblP2.Text = "P2:";
            this.m_lblP2.Weight = 3.1240675897730674D;
            // 
            // PatternBertDualRxAlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_p1BertAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2BertAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
    #endregion // View
}
