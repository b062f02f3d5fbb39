/*
 * Feeds received DS3 statistics into four alarm rows of a report view: AIS, RDI, Idle and OOF. The
 * base presenter's hooks do the work in stages. One hook creates one item presenter per row,
 * another gives each row a decimal translator for its seconds value, and a third subscribes to the
 * statistics model the provider names. Each delivered model is cast, and its alarm entries go to
 * the matching item presenters. The item presenter fields are set in the register hook and cleared
 * in the disconnect-view hook, and both the connect-view hook and the handler dereference them.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh {
  //--------------------------------------------------------------------------
  //
  //                  DsnPdhDs3AlarmsReportPresenter  
  //
  //--------------------------------------------------------------------------
  public class DsnPdhDs3AlarmsReportPresenter : DbModelApplicationViewPresenter {
    #region Fields
    /// <summary>
    /// Item presenters for the four alarm rows; each is null before OnRegisterViewItemPresenter
    /// runs and null again after OnApplicationDisconnectView.
    /// </summary>
    private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_oofAlarmPresenter;
    private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
    private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_idleAlarmPresenter;
    private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_rdiAlarmPresenter;
    #endregion // Fields

    #region Properties
    private IDsnPdhDs3AlarmsReportView View { get; set; }
    private IDsnPdhDs3AlarmsReportModelProvider ModelProvider { get; set; }
    #endregion // Properties

    #region Constructors
    public DsnPdhDs3AlarmsReportPresenter(IDsnPdhDs3AlarmsReportView view, IDsnPdhDs3AlarmsReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
      : base(view, modelDistributionManagerFactory, viewItemPresenterFactory) {
      // check parameter validity
      Guard.ThrowIfParamNull(view, "view");
      // Both guards throw before anything is stored, so View and ModelProvider are never null once
      // construction succeeds.
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");

      View = view;
      ModelProvider = modelProvider;
    }
    #endregion // Constructors

    #region Methods
    protected sealed override void OnRegisterViewItemPresenter() {
      // Each item presenter wraps the matching view item read from the view, and
      // RegisterViewItemPresenter then hands it to the base presenter.
      m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarm);
      m_rdiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RdiAlarm);
      m_idleAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.IdleAlarm);
      m_oofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.OofAlarm);

      RegisterViewItemPresenter(m_aisAlarmPresenter);
      RegisterViewItemPresenter(m_rdiAlarmPresenter);
      RegisterViewItemPresenter(m_idleAlarmPresenter);
      RegisterViewItemPresenter(m_oofAlarmPresenter);
    }
    
    protected sealed override void OnApplicationConnectView() {
      // One translator instance is shared by all four presenters, so every row formats its seconds
      // value the same way.
      ValueTranslatorDecimal secondsValueTranslator = new ValueTranslatorDecimal();

      // specify the type of masking required
      m_aisAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
      m_rdiAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
      m_idleAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
      m_oofAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
    }
    
    protected sealed override void OnApplicationDisconnectView() {
      // Clearing the fields drops the item presenters; OnDs3StatisticRxReceivedHandler
      // dereferences them, so it relies on no delivery arriving after this point.
      m_aisAlarmPresenter = null;
      m_rdiAlarmPresenter = null;
      m_idleAlarmPresenter = null;
      m_oofAlarmPresenter = null;
    }

    protected sealed override void OnApplicationConnectModels() {
      // Subscribes OnDs3StatisticRxReceivedHandler to the model whose ID the provider supplies,
      // delivered at the OneTickDelayed rate.
      ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds3StatisticRxID).To(OnDs3StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
    }

    protected sealed override void OnApplicationDisconnectModels() {
    }

    private void OnDs3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel) {
      // A direct cast: a model of any other type throws InvalidCastException instead of being
      // skipped.
      IDbDs3StatisticRx id = (IDbDs3StatisticRx)dataModel;

      // Each entry is looked up by its Ds3AlarmType key, so each row shows the data for its own
      // alarm type.
      m_aisAlarmPresenter.SetDbData(id.Alarms[Ds3AlarmType.Ais]);
      m_rdiAlarmPresenter.SetDbData(id.Alarms[Ds3AlarmType.Rdi]);
      m_idleAlarmPresenter.SetDbData(id.Alarms[Ds3AlarmType.Idle]);
      m_oofAlarmPresenter.SetDbData(id.Alarms[Ds3AlarmType.Oof]);
    }
    #endregion // Methods
  }
}
