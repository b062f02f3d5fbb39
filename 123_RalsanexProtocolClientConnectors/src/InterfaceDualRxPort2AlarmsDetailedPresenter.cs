/*
 * Detailed variant of the port-2 alarm presenter. It keeps the base wiring and, when the view
 * connects, turns on seconds management for the LOS and Frequency row presenters.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
  /// <summary>
  /// This class presents the <see cref="InterfaceDualRxPort2AlarmsDetailedPresenter"/> view.
  /// </summary>
  public class InterfaceDualRxPort2AlarmsDetailedPresenter : InterfaceDualRxPort2AlarmsCondensedPresenter
  {
    #region Construction/Destruction
    /// <summary>
    /// Adds no state; everything comes from the base constructor.
    /// </summary>
    public InterfaceDualRxPort2AlarmsDetailedPresenter(IInterfaceDualRxPort2AlarmsView view,
                                                       IInterfaceDualRxPort2AlarmsModelProvider modelProvider,
                                                       IModelDistributionManagerFactory modelDistributionManager,
                                                       IViewItemPresenterFactory viewItemPresenterFactory)
      : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
    { 
    }
    #endregion

    /// <summary>
    /// Dereferences both inherited presenters, so they must already be created when this hook runs.
    /// </summary>
    protected override void OnApplicationConnectView()
    {
      // One ValueTranslatorDecimal instance is passed to both rows rather than one each.
      ValueTranslatorDecimal valueTranslatorSeconds = new ValueTranslatorDecimal();

      //////////////////////////////////////////////////////////////////////////////////////////////
      //// LOS exclusive configuration
      m_losAlarmPresenter.EnableSecondsManagement(valueTranslatorSeconds);

      //////////////////////////////////////////////////////////////////////////////////////////////
      //// Frequency alarm exclusive configuration
      m_frequencyAlarmPresenter.EnableSecondsManagement(valueTranslatorSeconds);
    }
  }
}
