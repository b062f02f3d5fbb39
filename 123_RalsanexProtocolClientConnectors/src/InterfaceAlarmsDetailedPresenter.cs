/*
 * Extends the condensed alarms presenter, and when the view connects it turns on seconds handling
 * for the LOS, frequency and LOC alarm presenters.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
   public class InterfaceAlarmsDetailedPresenter : InterfaceAlarmsCondensedPresenter
   {
      #region Construction

      public InterfaceAlarmsDetailedPresenter(IInterfaceAlarmsView                 view,
                                              IInterfaceAlarmsModelProvider        modelProvider,
                                              IModelDistributionManagerFactory     modelDistributionManager,
                                              IViewItemPresenterFactory            viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
      {
      }

      #endregion Construction

      #region ApplicationViewPresenter overrides

      protected override void OnApplicationConnectView()
      {
         // One decimal translator instance is shared by all three presenters, which are fields
         // inherited from the base class.
         var secondsTranslator = new ValueTranslatorDecimal();

         m_losAlarmPresenter.EnableSecondsManagement(secondsTranslator);
         m_frequencyAlarmPresenter.EnableSecondsManagement(secondsTranslator);
         m_locAlarmPresenter.EnableSecondsManagement(secondsTranslator);
      }

      #endregion ApplicationViewPresenter overrides
   }
}
