/*
 * Extends the port-2 condensed presenter with a LOC row. It registers a presenter for the view's
 * LOC item and subscribes to the global alarm error statistic at instant delivery. On each change
 * it copies the statistic's LossOfClock value into that row. The three hooks are sealed, so
 * subclasses cannot replace the LOC wiring.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Connectors
{
  /// <summary>
  /// This class presents the <see cref="InterfaceAlarmsCondensedPresenter"/> view.
  /// </summary>
  public class InterfaceAlarmsCondensedPresenter : InterfaceDualRxPort2AlarmsCondensedPresenter
  {

    #region Public properties.
    /// <summary>
    /// Kept with this class's own interface types so the LOC view item and the statistic ID are
    /// reachable here.
    /// </summary>
    protected IInterfaceAlarmsView View { get; set; }
    protected IInterfaceAlarmsModelProvider ModelProvider { get; set; }
    #endregion    

    #region Data members.
    /// <summary>
    /// The LOC error.
    /// </summary>
    protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_locAlarmPresenter = null;
    #endregion


    #region Construction/Destruction
    public InterfaceAlarmsCondensedPresenter(IInterfaceAlarmsView view,
                                                   IInterfaceAlarmsModelProvider modelProvider,
                                                   IModelDistributionManagerFactory modelDistributionManager,
                                                   IViewItemPresenterFactory viewItemPresenterFactory)
      : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
    {
      View = view;
      ModelProvider = modelProvider;

    }
    #endregion

    protected sealed override void OnInterfaceDualRxAlarmsRegisterViewItemPresenter()
    {
      m_locAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LocAlarmViewItem);
      RegisterViewItemPresenter(m_locAlarmPresenter);
    }

    protected sealed override void OnInterfaceDualRxAlarmsApplicationConnectModels()
    {
      ModelDistributionOrder.Add(Distribution.Of(ModelProvider.GlobalAlarmErrorStatisticID)
                                             .To(OnGlobalAlarmErrorStatisticChanged)
                                             .At(DeliveryRate.Instant));
    }

    protected sealed override void OnInterfaceDualRxAlarmsApplicationDisconnectView()
    {
      // Clears the only reference this class holds to the LOC presenter once the view is
      // disconnected.
      m_locAlarmPresenter = null;
    }

    /// <summary>
    /// Only LossOfClock is read from the statistic. The delivered model must be an
    /// IGlobalAlarmErrorStatistic or the cast throws.
    /// </summary>
    private void OnGlobalAlarmErrorStatisticChanged(IModelID modelID, IDbObject dataModel)
    {
      IGlobalAlarmErrorStatistic alarmErrorStatistic = (IGlobalAlarmErrorStatistic)dataModel;
      m_locAlarmPresenter.SetDbData(alarmErrorStatistic.LossOfClock);
    }
  }


}
