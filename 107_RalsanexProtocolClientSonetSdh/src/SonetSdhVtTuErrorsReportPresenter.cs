using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// A presenter class that tweak the behavior of the SonetSdhVtTuErrors report
    /// </summary>
    public class SonetSdhVtTuErrorsReportPresenter : DbModelApplicationViewPresenter
    {
        #region LayoutParam

        /// <summary>
        /// Supplies the SONET/SDH mode and lower-order type that decide the labels and which
        /// statistics model is read.
        /// </summary>
        private ISonetSdhFeatureReportLayoutParam LayoutParam { get; set; }

        #endregion

        #region Models and Cache

        private ISonetSdhVtTuErrorsReportView View { get; set; }

        private ISonetSdhVtTuErrorsReportModelProvider ModelProvider { get; set; }

        #endregion

        #region ViewItemPresenters

        /// <summary>
        /// These fields are null before registration and after the view disconnects, so handlers
        /// only work between connect and disconnect.
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_loBip2ErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_loReiErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_tcmIecErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_tcmOeiErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_tcmViolErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_tcmReiErrorPresenter;
        #endregion





        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SonetSdhVtTuErrorsReportPresenter class.
        /// </summary>
        /// <param name="view">Interface for the view to control.</param>
        /// <param name="modelProvider">Provider of the model IDs used by the report.</param>
        /// <param name="modelDistributionManagerFactory">Instance of a model distributor.</param>
        /// <param name="viewItemPresenterFactory">Instance of a factory that constructs ViewItemPresenters.</param>
        /// <param name="layoutParam">Layout parameters holding the Sonet/Sdh mode and the LoType [Lo, Tu-3 for instance].</param>
        public SonetSdhVtTuErrorsReportPresenter(ISonetSdhVtTuErrorsReportView view, ISonetSdhVtTuErrorsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory,
            ISonetSdhFeatureReportLayoutParam layoutParam)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            this.View = view;
            this.ModelProvider = modelProvider;
            this.LayoutParam = layoutParam;
        }

        #endregion

        #region ViewItemPresenters Methods

        /// <summary>
        /// Register the ViewItems to the presenter
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The BIP and REI items are shared between the lower-order and TU-3 cases; only their
            // labels and data source change.
            m_loBip2ErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.BIPError);
            m_loReiErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.REIError);
            m_tcmIecErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.TcIecError);
            m_tcmOeiErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.TcOeiError);
            m_tcmViolErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.TcViolError);
            m_tcmReiErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.TcReiError);

            RegisterViewItemPresenter(m_loBip2ErrorPresenter);
            RegisterViewItemPresenter(m_loReiErrorPresenter);

            RegisterViewItemPresenter(m_tcmIecErrorPresenter);
            RegisterViewItemPresenter(m_tcmOeiErrorPresenter);
            RegisterViewItemPresenter(m_tcmViolErrorPresenter);
            RegisterViewItemPresenter(m_tcmReiErrorPresenter);
        }

        /// <summary>
        /// Setup the control's properties when the presenter is connected to a view.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // Labels must be set before the masks are enabled; an unsupported mode throws here and
            // stops the view from connecting.
            LoadStrings();

            // set decimal mask on all error items.
            ValueTranslatorDecimal decvt = new ValueTranslatorDecimal();
            // Seconds and counts are whole numbers shown in decimal, while rates are small
            // fractions and are shown in exponential form. One instance of each translator is
            // shared by all six items.
            ValueTranslatorExponential expvt = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            m_loBip2ErrorPresenter.EnableSecondsManagement(decvt);
            m_loBip2ErrorPresenter.EnableCountManagement(decvt);
            m_loBip2ErrorPresenter.EnableRateManagement(expvt);

            m_loReiErrorPresenter.EnableSecondsManagement(decvt);
            m_loReiErrorPresenter.EnableCountManagement(decvt);
            m_loReiErrorPresenter.EnableRateManagement(expvt);

            m_tcmIecErrorPresenter.EnableSecondsManagement(decvt);
            m_tcmIecErrorPresenter.EnableCountManagement(decvt);
            m_tcmIecErrorPresenter.EnableRateManagement(expvt);

            m_tcmOeiErrorPresenter.EnableSecondsManagement(decvt);
            m_tcmOeiErrorPresenter.EnableCountManagement(decvt);
            m_tcmOeiErrorPresenter.EnableRateManagement(expvt);

            m_tcmViolErrorPresenter.EnableSecondsManagement(decvt);
            m_tcmViolErrorPresenter.EnableCountManagement(decvt);
            m_tcmViolErrorPresenter.EnableRateManagement(expvt);

            m_tcmReiErrorPresenter.EnableSecondsManagement(decvt);
            m_tcmReiErrorPresenter.EnableCountManagement(decvt);
            m_tcmReiErrorPresenter.EnableRateManagement(expvt);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // Releases the item presenters when the view goes away; model handlers that run after
            // this would hit these nulls.
            m_loBip2ErrorPresenter = null;
            m_loReiErrorPresenter = null;
            m_tcmIecErrorPresenter = null;
            m_tcmOeiErrorPresenter = null;
            m_tcmViolErrorPresenter = null;
            m_tcmReiErrorPresenter = null;
        }

        #endregion

        #region DistributionOrder, Handlers, and Connect

        protected sealed override void OnApplicationConnectModels()
        {
            // Needs to know which mode we are in.
            this.View.SonetSdhMode = LayoutParam.SonetSdhMode;

            // We need to know what type (Lo/Tu/Hop) of VT/TU this is.  Depending on the type we need to use Error names that also vary from
            // type to type.  This is managed below.
            if (LayoutParam.LoType == LoType.Tu3)
            {
                // A TU-3 carries a full path overhead, so its statistics are read with the
                // higher-order path layout (B3) even though they come from the lower-order model
                // ID.
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopStatisticRxID)
                                                       .To(this.OnLopTu3StatisticRxReceivedHandler)
                                                       .At(DeliveryRate.OneTickDelayed));
            }
            else
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopStatisticRxID)
                                                       .To(this.LopStatisticRxReceivedHandler)
                                                       .At(DeliveryRate.OneTickDelayed));
            }

            // Now what we need for the TCM report portion of the presenter logic.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmConfigurationRxID)
                                                   .To(this.OnLopTcmConfigChanged)
                                                   .At(DeliveryRate.OneTickDelayed));


            // The TCM configuration is subscribed before the TCM statistics, so the enabled flag
            // is normally known before the first statistics update.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmStatisticRxID)
                                                   .To(this.LoTcmpStatisticRxReceivedHandler)
                                                   .At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // Nothing to do here... but this must be here.
        }




        /// <summary>
        /// Capture the lo tcm config and use the value to set TcmEnabled.
        /// </summary>
        /// <param name="modelID">The modelID of the LPTcmConfig </param>
        /// <param name="dataModel">The dataModel instance of the LPTcmConfig</param>
        private void OnLopTcmConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            // A direct cast: a model of any other type throws InvalidCastException here instead of
            // being skipped.
            var lpConfiguration = (IDbTcmConfigurationRx)dataModel;
            // The view keeps this flag, and the statistics handler reads it to decide whether to
            // update.
            this.View.LoTcmEnabled = lpConfiguration.TcmEnable.Value;
        }

        /// <summary>
        /// receives the data from the model provider when the instrument sends new data for Vt sonet sdh report.
        /// </summary>
        /// <param name="modelID">The modelID of the LPStatistic </param>
        /// <param name="dataModel">The dataModel instance of the LPStatistic</param>
        private void LopStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var errorstats = (IDbLpStatisticRx)dataModel;
            // The BIP-2 error is read from the Bip8 entry of the lower-order error table; the
            // label shown comes from LoadStrings.
            this.m_loBip2ErrorPresenter.SetDbData(errorstats.Errors[SdhLowPathErrorType.Bip2]);
            this.m_loReiErrorPresenter.SetDbData(errorstats.Errors[SdhLowPathErrorType.Rei]);
        }

        /// <summary>
        /// receives the data from the model provider when the instrument sends new data for TU-3 Sonet error report.
        /// </summary>
        /// <param name="modelID">The modelID of the Tu-3Statistic </param>
        /// <param name="dataModel">The dataModel instance of the Tu-3Statistic</param>
        private void OnLopTu3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var lopDataModel = (IDbBasePathStatisticRx)dataModel;

            // B3 is shown in the BIP slot for TU-3, and LoadStrings gives that slot the matching
            // B3 label.
            this.m_loBip2ErrorPresenter.SetDbData(lopDataModel.Errors[SdhPathErrorType.B3]);
            this.m_loReiErrorPresenter.SetDbData(lopDataModel.Errors[SdhPathErrorType.Rei]);
        }

        /// <summary>
        /// receives the data from the model provider when the instrument sends new data.
        /// </summary>
        /// <param name="modelID">The modelID of the LPStatistic </param>
        /// <param name="dataModel">The dataModel instance of the LPStatistic</param>
        private void LoTcmpStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The presenter checks whether Loop Tcm is enabled, the view does NOT need to do this.
            var loStatistic = (IDbTcmStatisticRx)dataModel;

            // if Tcm is disabled, nothing to do here.
            if (!View.LoTcmEnabled)
            {
                // With TCM disabled the TCM items keep their last values and are not cleared.
                return;
            }

            // The order of these calls does not matter; each item is independent. Note that the
            // REI item is fed from the Re entry.
            this.m_tcmOeiErrorPresenter.SetDbData(loStatistic.Errors[TcmErrorType.Oei]);
            this.m_tcmViolErrorPresenter.SetDbData(loStatistic.Errors[TcmErrorType.Viol]);
            this.m_tcmReiErrorPresenter.SetDbData(loStatistic.Errors[TcmErrorType.Rei]);
            this.m_tcmIecErrorPresenter.SetDbData(loStatistic.Errors[TcmErrorType.Iec]);
        }

        /// <summary>
        /// Load all the strings in the view based on specific parameter.
        /// </summary>
        private void LoadStrings()
        {
            switch (LayoutParam.SonetSdhMode)
            {
                case SonetSdhMode.Sonet:
                    // Only the BIP label depends on the lower-order type; the REI label depends
                    // only on the SONET/SDH mode.
                    View.BIPError.SetText((LayoutParam.LoType == LoType.Tu3) ? Properties.LanguageResources.SonetHopErrorB3 : Properties.LanguageResources.SonetLopErrorBip2);
                    View.REIError.SetText(Properties.LanguageResources.SonetLopErrorRei);
                    break;

                case SonetSdhMode.Sdh:
                    View.BIPError.SetText((LayoutParam.LoType == LoType.Tu3) ? Properties.LanguageResources.SdhHopErrorB3 : Properties.LanguageResources.SdhLopErrorBip2);
                    View.REIError.SetText(Properties.LanguageResources.SdhLopErrorRei);
                    break;
                default:
                    // Only Sonet and Sdh have label sets for this report; any other mode throws.
                    throw new NotSupportedException("This mode is not supported for VT/TU errors.");
            }
        }

        #endregion
    }
}
