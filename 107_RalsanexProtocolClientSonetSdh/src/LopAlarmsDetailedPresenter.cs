/*
 * Extends LopAlarmsCondensedPresenter so that, when the view is connected, seconds management is
 * switched on for ten alarm item presenters held by the base class. All ten get the same decimal
 * value translator, and the rest of the presenter's behaviour is inherited unchanged.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
   public class LopAlarmsDetailedPresenter : LopAlarmsCondensedPresenter
   {
      public LopAlarmsDetailedPresenter(ILopAlarmsView view, ILopAlarmsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
         : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
      {

      }

      /// <summary>
      /// Sealed, so a further subclass cannot replace this setup step.
      /// </summary>
      protected sealed override void OnApplicationConnectView()
      {
         // One translator instance is created here and handed to all ten presenters, so they share
         // it rather than each getting its own.
         ValueTranslatorDecimal durationFormat = new ValueTranslatorDecimal();

         m_loAisAlarmPresenter.EnableSecondsManagement(durationFormat);
         m_loLopAlarmPresenter.EnableSecondsManagement(durationFormat);
         m_loRfiAlarmPresenter.EnableSecondsManagement(durationFormat);
         m_loTimAlarmPresenter.EnableSecondsManagement(durationFormat);
         m_loPlmAlarmPresenter.EnableSecondsManagement(durationFormat);
         m_loUneqAlarmPresenter.EnableSecondsManagement(durationFormat);
         m_loRdiAlarmPresenter.EnableSecondsManagement(durationFormat);
         m_loVsdAlarmPresenter.EnableSecondsManagement(durationFormat);
         m_loVcdAlarmPresenter.EnableSecondsManagement(durationFormat);
         m_loVpdAlarmPresenter.EnableSecondsManagement(durationFormat);
      }
   }
}
