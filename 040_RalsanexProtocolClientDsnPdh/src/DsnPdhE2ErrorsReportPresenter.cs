/*
 * Feeds the FAS error row of an E2 errors report view from E2 receive statistics. Registration
 * creates one row presenter from the view's FasError item. Connecting the view turns on seconds
 * and count display through a decimal translator and rate display through an exponential one.
 * Connecting models subscribes the handler to the provider's E2 statistic ID with instant
 * delivery, and each delivery pushes the FAS entry of that statistic's error table to the row
 * presenter.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
   {
   public class DsnPdhE2ErrorsReportPresenter : DbModelApplicationViewPresenter
      {

      #region "View and ModelProvide Properties"

      IDsnPdhE2ErrorsReportView      View      { get; set; }
      IDsnPdhE2ErrorsReportModelProvider      ModelProvider      { get; set; }

      #endregion // "View and ModelProvide Properties"

      #region "Initialize/Uninitialize"

      public DsnPdhE2ErrorsReportPresenter(
         IDsnPdhE2ErrorsReportView         view,
         IDsnPdhE2ErrorsReportModelProvider      modelProvider,
         IModelDistributionManagerFactory  modelDistributionManagerFactory,
         IViewItemPresenterFactory         viewItemPresenterFactory)
         : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
         {
         // Both arguments are checked here even though view also goes to the base constructor, so
         // a null fails before either property is stored.
         Guard.ThrowIfParamNull(view        ,"view");
         Guard.ThrowIfParamNull(modelProvider ,"modelProvider");

         View      = view;
         ModelProvider = modelProvider;
         }

      #endregion // "Initialize/Uninitialize"

      #region "ViewItemPresenters"

      protected sealed override void OnRegisterViewItemPresenter()
         {
         m_fasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FasError);

         RegisterViewItemPresenter(m_fasErrorPresenter);
         }

      IDbDataErrorAlarmErrorAppendageViewItemPresenter  m_fasErrorPresenter;

      #endregion  // "ViewItemPresenters"

      #region "View Overrides"

      protected sealed override void OnApplicationConnectView()
         {
         // One translator instance serves both the seconds and count columns; only the rate column
         // gets a different, exponential translator.
         ValueTranslatorDecimal valueTranslator = new ValueTranslatorDecimal();

         m_fasErrorPresenter.EnableSecondsManagement(valueTranslator);
         m_fasErrorPresenter.EnableCountManagement (valueTranslator);
         m_fasErrorPresenter.EnableRateManagement(new ValueTranslatorExponential(Kernos.UI.Framework.TextInput.MaskStrings.ExponentialFormatRx));

         }

      protected sealed override void OnApplicationDisconnectView()
         {
         // After this, the handler and OnApplicationConnectView would dereference null, so no
         // model delivery must reach the handler once the view is disconnected.
         m_fasErrorPresenter = null;
         }

      #endregion // "View Overrides"

      #region "Model"

      protected sealed override void OnApplicationConnectModels()
         {
         ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E2StatisticRxID).To(OnE2StatisticRxReceivedHandler).At(DeliveryRate.Instant));
      }

      protected sealed override void OnApplicationDisconnectModels()
         {
         }

      void OnE2StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
         {
         // The cast assumes the E2 statistic ID delivers only IDbE2StatisticRx objects; any other
         // type throws InvalidCastException. The modelID argument is not used.
         IDbE2StatisticRx      e2Data      = (IDbE2StatisticRx)dataModel;

         // Only the Fas entry of the error table is shown; this presenter ignores any other
         // entries of Errors.
         m_fasErrorPresenter.SetDbData(e2Data.Errors[E2ErrorType.Fas]);
         
         }


      #endregion // "Model"

      }
   }
