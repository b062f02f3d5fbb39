/*
 * Presents the dual receiver errors report. It builds four error-row presenters, one BPV-or-CV row
 * and one EXZ row for each of port 1 and port 2, and sets up their seconds, count and rate
 * formatting when the view connects. It subscribes to two receiver statistic models and routes
 * each one to its own handler, which pushes that port's CV and EXZ error entries into the matching
 * pair of presenters. The handlers use the presenter fields without null checks. They therefore
 * depend on OnRegisterViewItemPresenter having run, and on OnApplicationDisconnectView not yet
 * having cleared the fields.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
   public class InterfaceDualRxErrorsReportPresenter : DbModelApplicationViewPresenter
   {
      #region Construction

      public InterfaceDualRxErrorsReportPresenter(IInterfaceDualRxErrorsReportView            view,
                                                  IInterfaceDualRxErrorsReportModelProvider   modelProvider,
                                                  IModelDistributionManagerFactory            modelDistributionManagerFactory,
                                                  IViewItemPresenterFactory                   viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
      {
         // Only view and modelProvider are checked here; the two factories are passed to the base
         // constructor without a check in this class.
         Guard.ThrowIfParamNull(view,          "view");
         Guard.ThrowIfParamNull(modelProvider, "modelProvider");

         View         = view;
         ModelProvider = modelProvider;
      }
      #endregion Construction

      #region Data

      /// <summary>
      /// Both handlers overwrite this field, so it holds the latest statistic from either receiver
      /// and does not record which port it came from.
      /// </summary>
      private IDbElecConnStatisticRx                     m_elecConnStatisticRx;

      private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bpvErrorPresenterP1;
      private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_exzErrorPresenterP1;
      private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bpvErrorPresenterP2;
      private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_exzErrorPresenterP2;

      #endregion  Data

      #region Attributes

      private IInterfaceDualRxErrorsReportView View
      {
         get;
         set;
      }
      private IInterfaceDualRxErrorsReportModelProvider ModelProvider
      {
         get;
         set;
      }

      #endregion Attributes

      #region Virtual logic

      protected sealed override void OnRegisterViewItemPresenter()
      {
         // Each presenter wraps one view item. The P1 and P2 prefixes match the Rx1 and Rx2 models
         // that are wired up in OnApplicationConnectModels.
         m_bpvErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1BpvOrCvError);
         m_exzErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1ExzError);
         m_bpvErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2BpvOrCvError);
         m_exzErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2ExzError);

         // The presenters are registered with the base class as well as kept in fields, because
         // the model handlers call them directly.
         RegisterViewItemPresenter(m_bpvErrorPresenterP1);
         RegisterViewItemPresenter(m_exzErrorPresenterP1);
         RegisterViewItemPresenter(m_bpvErrorPresenterP2);
         RegisterViewItemPresenter(m_exzErrorPresenterP2);
      }

      protected override void OnApplicationConnectView()
      {
         var secondsTranslator = new ValueTranslatorDecimal();
         // Rates use the exponential mask for Rx. Counts, below, reuse the decimal translator that
         // is also used for seconds.
         var rateTranslator    = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

         m_bpvErrorPresenterP1.EnableSecondsManagement(secondsTranslator);
         m_bpvErrorPresenterP1.EnableCountManagement(secondsTranslator);
         m_bpvErrorPresenterP1.EnableRateManagement(rateTranslator);

         m_exzErrorPresenterP1.EnableSecondsManagement(secondsTranslator);
         m_exzErrorPresenterP1.EnableCountManagement(secondsTranslator);
         m_exzErrorPresenterP1.EnableRateManagement(rateTranslator);

         m_bpvErrorPresenterP2.EnableSecondsManagement(secondsTranslator);
         m_bpvErrorPresenterP2.EnableCountManagement(secondsTranslator);
         m_bpvErrorPresenterP2.EnableRateManagement(rateTranslator);

         m_exzErrorPresenterP2.EnableSecondsManagement(secondsTranslator);
         m_exzErrorPresenterP2.EnableCountManagement(secondsTranslator);
         m_exzErrorPresenterP2.EnableRateManagement(rateTranslator);
      }

      protected sealed override void OnApplicationDisconnectView()
      {
         // Only the field references are dropped here; the registrations made in
         // OnRegisterViewItemPresenter are not undone in this class.
         m_bpvErrorPresenterP1 = null;
         m_exzErrorPresenterP1 = null;
         m_bpvErrorPresenterP2 = null;
         m_exzErrorPresenterP2 = null;
      }

	   protected sealed override void OnApplicationConnectModels()
	   {
         // Rx1 statistics feed the P1 handler and Rx2 statistics feed the P2 handler, both at
         // instant delivery rate.
         ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ElectricalConnectorStatisticRx1ID).To(OnInterfaceElectRx1ReceivedHandler).At(DeliveryRate.Instant));
         ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ElectricalConnectorStatisticRx2ID).To(OnInterfaceElectRx2ReceivedHandler).At(DeliveryRate.Instant));
	   }
	   
      protected sealed override void OnApplicationDisconnectModels()
      {
      }

      #endregion Virtual logic

      #region Model event handlers

      private void OnInterfaceElectRx1ReceivedHandler(IModelID modelID, IDbObject dataModel)
      {
         // The direct cast throws InvalidCastException if the delivered model is not an
         // IDbElecConnStatisticRx. The Cv entry feeds the BPV-or-CV row.
         m_elecConnStatisticRx = (IDbElecConnStatisticRx) dataModel;
         m_bpvErrorPresenterP1.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Cv]);
         m_exzErrorPresenterP1.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Exz]);
      }

      private void OnInterfaceElectRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
      {
         // This is the same steps as the Rx1 handler, but it fills the port 2 presenters.
         m_elecConnStatisticRx = (IDbElecConnStatisticRx) dataModel;
         m_bpvErrorPresenterP2.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Cv]);
         m_exzErrorPresenterP2.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Exz]);
      }

      #endregion
   }
}
