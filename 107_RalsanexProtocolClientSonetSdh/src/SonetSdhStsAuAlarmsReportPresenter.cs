/*
 * Shows high-order path alarms and tandem connection monitoring (TCM) alarms in one report view,
 * driven by three models that the model provider names. The constructor stores the view, model
 * provider and layout parameters. OnRegisterViewItemPresenter builds and registers one alarm item
 * presenter per alarm control of the view: eleven path alarms and six TCM alarms.
 * OnApplicationConnectView turns on seconds handling for each of them. OnApplicationConnectModels
 * sets the view mode and subscribes three handlers, which push alarm data into those item
 * presenters. The TCM configuration handler sets a view flag, and the TCM statistics handler reads
 * that flag to decide whether to update the six TCM items.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Overrides every lifecycle hook of DbModelApplicationViewPresenter as sealed, so subclasses
    /// cannot change how the alarm items are built, wired or fed.
    /// </summary>
    public class SonetSdhStsAuAlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Constructors

        /// <summary>
        /// Creates an new sonet sdh HO alarms report presenter
        /// </summary>
        /// <param name="view">the view</param>
        /// <param name="modelProvider">the model provider</param>
        /// <param name="modelDistributionManagerFactory">model distribution manager factory</param>
        /// <param name="viewItemPresenterFactory">view item presenter factory</param>
        /// <param name="layoutParam">report layout parameters</param>
        public SonetSdhStsAuAlarmsReportPresenter(ISonetSdhStsAuAlarmsReportView view, ISonetSdhStsAuAlarmsReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory, ISonetSdhFeatureReportLayoutParam layoutParam)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)

        {
            // These checks run before any property is set, so a built instance never holds a null
            // view, provider or layout parameter; the two factories go straight to the base
            // constructor and are not checked here.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Read only in OnApplicationConnectModels, to copy the SONET/SDH mode onto the view.
        /// </summary>
        private ISonetSdhFeatureReportLayoutParam LayoutParam { get; set; }

        private ISonetSdhStsAuAlarmsReportView View
        {
            set;
            get;
        }

        /// <summary>
        /// Source of the three model IDs that OnApplicationConnectModels subscribes to.
        /// </summary>
        private ISonetSdhStsAuAlarmsReportModelProvider ModelProvider
        {
            set;
            get;
        }

        /// <summary>
        /// Path alarm item presenters, one per alarm control of the view; they are null until
        /// OnRegisterViewItemPresenter runs and again after OnApplicationDisconnectView.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoAisAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoLopAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoH4LomAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoTimAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoPlmAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoUneqAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoPdiAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoRdiAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoPsdAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoPcdAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoPpdAlarmPresenter;

        /// <summary>
        /// TCM alarm item presenters; OnHopTcmStatsChanged writes to them only while the view
        /// reports TCM as enabled.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmUneqAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmLtcAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmIAisAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmOdiAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmTimAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmRdiAlarmPresenter;

        #endregion

        #region Protected methods (DbModelApplicationViewPresenter)

        /// <summary>
        /// register the view items for presentation management 
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each field is bound to one view control; some names differ, for example
            // m_hoPdiAlarmPresenter uses View.PdiPAlarm and m_hoPsdAlarmPresenter uses
            // View.ErdiSdAlarm, so keep each pairing in step with the alarm type fed to it in
            // OnHopAlamErrorChanged.
            m_hoAisAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarm);
            m_hoLopAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LopAlarm);
            m_hoH4LomAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.H4LomAlarm);
            m_hoTimAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TimAlarm);
            m_hoPlmAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.PlmAlarm);
            m_hoUneqAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.UneqAlarm);
            m_hoPdiAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.PdiPAlarm);
            m_hoRdiAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RdiAlarm);
            m_hoPsdAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.ErdiSdAlarm);
            m_hoPcdAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.ErdiCdAlarm);
            m_hoPpdAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.ErdiPdAlarm);

            // Tcm
            m_tcmUneqAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcUneqAlarm);
            m_tcmLtcAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcLtcAlarm);
            m_tcmIAisAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcIaisAlarm);
            m_tcmOdiAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcOdiAlarm);
            m_tcmTimAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcTimAlarm);
            m_tcmRdiAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcRdiAlarm);
            

            // Registering hands each item presenter to the base class; a presenter that is created
            // but not registered here is not managed by the base.
            base.RegisterViewItemPresenter(m_hoAisAlarmPresenter);
            base.RegisterViewItemPresenter(m_hoLopAlarmPresenter);
            base.RegisterViewItemPresenter(m_hoH4LomAlarmPresenter);
            base.RegisterViewItemPresenter(m_hoTimAlarmPresenter);
            base.RegisterViewItemPresenter(m_hoPlmAlarmPresenter);
            base.RegisterViewItemPresenter(m_hoUneqAlarmPresenter);
            base.RegisterViewItemPresenter(m_hoPdiAlarmPresenter);
            base.RegisterViewItemPresenter(m_hoRdiAlarmPresenter);
            base.RegisterViewItemPresenter(m_hoPsdAlarmPresenter);
            base.RegisterViewItemPresenter(m_hoPcdAlarmPresenter);
            base.RegisterViewItemPresenter(m_hoPpdAlarmPresenter);

            // Tcm
            base.RegisterViewItemPresenter(m_tcmUneqAlarmPresenter);
            base.RegisterViewItemPresenter(m_tcmLtcAlarmPresenter);
            base.RegisterViewItemPresenter(m_tcmIAisAlarmPresenter);
            base.RegisterViewItemPresenter(m_tcmOdiAlarmPresenter);
            base.RegisterViewItemPresenter(m_tcmTimAlarmPresenter);
            base.RegisterViewItemPresenter(m_tcmRdiAlarmPresenter);

        }
        /// <summary>
        /// Uses the fields set in OnRegisterViewItemPresenter, so those presenters must already
        /// exist when this runs, or the first call throws NullReferenceException.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // One decimal translator instance is shared by all seventeen item presenters instead
            // of one per item.
            ValueTranslatorDecimal valueTranslator = new ValueTranslatorDecimal();

            m_hoAisAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_hoLopAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_hoH4LomAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_hoTimAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_hoPlmAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_hoUneqAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_hoPdiAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_hoRdiAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_hoPsdAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_hoPcdAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_hoPpdAlarmPresenter.EnableSecondsManagement(valueTranslator);

            // Tcm
            m_tcmUneqAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_tcmLtcAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_tcmIAisAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_tcmOdiAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_tcmTimAlarmPresenter.EnableSecondsManagement(valueTranslator);
            m_tcmRdiAlarmPresenter.EnableSecondsManagement(valueTranslator);
        }
        protected sealed override void OnApplicationDisconnectView()
        {
            // Drops the references to the item presenters; the model handlers use these fields
            // without null checks, so model updates must not reach them after this point.
            m_hoAisAlarmPresenter = null;
            m_hoLopAlarmPresenter = null;
            m_hoH4LomAlarmPresenter = null;
            m_hoTimAlarmPresenter = null;
            m_hoPlmAlarmPresenter = null;
            m_hoUneqAlarmPresenter = null;
            m_hoPdiAlarmPresenter = null;
            m_hoRdiAlarmPresenter = null;
            m_hoPsdAlarmPresenter = null;
            m_hoPcdAlarmPresenter = null;
            m_hoPpdAlarmPresenter = null;

            // TCM
            m_tcmUneqAlarmPresenter = null;
            m_tcmLtcAlarmPresenter = null;
            m_tcmIAisAlarmPresenter = null;
            m_tcmOdiAlarmPresenter = null;
            m_tcmTimAlarmPresenter = null;
            m_tcmRdiAlarmPresenter = null;
        }

        /// <summary>
        /// connect and register models for update 
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Copies the layout mode onto the view before the model subscriptions are added.
            View.SonetSdhMode = LayoutParam.SonetSdhMode;

            // add model distributions to the model distribution manager
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopTcmConfigurationRxID).To(this.OnHopTcmConfigChanged).At(DeliveryRate.Instant));
            // Path statistics go to OnHopAlamErrorChanged and TCM statistics go to
            // OnHopTcmStatsChanged; the configuration model added just above goes to
            // OnHopTcmConfigChanged, and all three use instant delivery.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopStatisticRxID).To(this.OnHopAlamErrorChanged).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopTcmStatisticRxID).To(this.OnHopTcmStatsChanged).At(DeliveryRate.Instant));
        }

        /// <summary>
        /// disconnect and unregister models for update
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Stores the TCM enable flag on the view, where OnHopTcmStatsChanged reads it back as its
        /// gate; the direct cast throws InvalidCastException if the model is not an
        /// IDbTcmConfigurationRx.
        /// </summary>
        private void OnHopTcmConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationRx tcmConfig = (IDbTcmConfigurationRx)dataModel;
            View.HoTcmEnabled = tcmConfig.TcmEnable.Value;
        }
    
        /// <summary>
        /// Presents the HO alarms
        /// </summary>
        /// <param name="modelID">the model id</param>
        /// <param name="dataModel">the data model</param>
        private void OnHopAlamErrorChanged(IModelID modelID, IDbObject dataModel)
        {
            // Unlike the configuration handler, this one uses a soft cast plus a guard, so a model
            // of the wrong type raises ApplicationException with a message instead of an invalid
            // cast exception.
            IDbBasePathStatisticRx hopStat = dataModel as IDbBasePathStatisticRx;
            Guard.ThrowIfTrue(hopStat == null, new ApplicationException("dataModel must be of type IDbBasePathStatisticRx"));

            // Each path alarm entry is looked up by SdhPathAlarmType and handed to its item
            // presenter; the three ERDI types (Psd, Pcd, Ppd) feed the controls named ErdiSd,
            // ErdiCd and ErdiPd.
            m_hoAisAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.Ais]);
            m_hoLopAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.Lop]);
            m_hoH4LomAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.Lom]);
            m_hoTimAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.Tim]);
            m_hoPlmAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.Plm]);
            m_hoUneqAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.Uneq]);
            m_hoPdiAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.Pdi]);
            m_hoRdiAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.Rdi]);
            m_hoPsdAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.ErdiPsd]);
            m_hoPcdAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.ErdiPcd]);
            m_hoPpdAlarmPresenter.SetDbData(hopStat.Alarms[SdhPathAlarmType.ErdiPpd]);
        }

        /// <summary>
        /// Present the HO TCM stats
        /// </summary>
        /// <param name="modelID">the model id</param>
        /// <param name="dataModel">the data model</param>
        private void OnHopTcmStatsChanged(IModelID modelID, IDbObject dataModel)
        {
            // The type check on this model waits until after the enable gate below: if
            // HoTcmEnabled is false, a model of any type returns early without error.
            IDbTcmStatisticRx tcmStats = dataModel as IDbTcmStatisticRx;
            // When TCM is disabled the method returns at once, so the six TCM items keep whatever
            // data they last received; for example, after TCM goes from enabled to disabled, the
            // last TCM alarms stay on the view.
            if (false == View.HoTcmEnabled)
            {
                // Nothing to show
                return;
            }

            Guard.ThrowIfTrue(tcmStats == null, new ApplicationException("dataModel must be of type IDbTcmStatisticRx"));

            // Six TCM alarm entries, looked up by TcmAlarmType, each go to the TCM item presenter
            // of the same name.
            m_tcmUneqAlarmPresenter.SetDbData(tcmStats.Alarms[TcmAlarmType.Uneq]);
            m_tcmLtcAlarmPresenter.SetDbData(tcmStats.Alarms[TcmAlarmType.Ltc]);
            m_tcmIAisAlarmPresenter.SetDbData(tcmStats.Alarms[TcmAlarmType.IAis]);
            m_tcmOdiAlarmPresenter.SetDbData(tcmStats.Alarms[TcmAlarmType.Odi]);
            m_tcmTimAlarmPresenter.SetDbData(tcmStats.Alarms[TcmAlarmType.Tim]);
            m_tcmRdiAlarmPresenter.SetDbData(tcmStats.Alarms[TcmAlarmType.Rdi]);
        }

        #endregion
    }


}
