/*
 * Shows E2 receive-side alarm and error statistics: the LOF, AIS and RAI alarms and the FAS error.
 * The constructor only stores the view and the model provider. The base class's hooks do the rest:
 * one creates and registers one item presenter per alarm or error, one sets how their fields are
 * formatted, and one subscribes a handler to the E2 receive statistic model. Each delivered
 * statistic is split into per-alarm and per-error entries and handed to the matching item
 * presenter. The connect-view hook and the handler both use the presenter fields, so they rely on
 * the registration hook having run first.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh {
  public class E2AlarmsErrorsPresenter
    : DbModelApplicationViewPresenter {

    private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lofAlarmPresenter;
    private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
    private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenter;
    private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fasErrorPresenter;

    private IE2AlarmsErrorsView View {
      get;
      set;
    }

    private IE2AlarmsErrorsModelProvider ModelProvider {
      get;
      set;
    }

    public E2AlarmsErrorsPresenter(
        IE2AlarmsErrorsView view,
        IE2AlarmsErrorsModelProvider modelProvider,
        IModelDistributionManagerFactory modelDistributionManager,
        IViewItemPresenterFactory viewItemPresenterFactory)
      : base(view, modelDistributionManager, viewItemPresenterFactory) {

      // Both are checked here because every later hook dereferences them without checking again.
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");

      View = view;
      ModelProvider = modelProvider;
    }

    protected sealed override void OnRegisterViewItemPresenter() {

      m_lofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LofAlarmViewItem);
      m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarmViewItem);
      m_raiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiAlarmViewItem);
      m_fasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FasErrorViewItem);
      
      RegisterViewItemPresenter(m_lofAlarmPresenter);
      RegisterViewItemPresenter(m_aisAlarmPresenter);
      RegisterViewItemPresenter(m_raiAlarmPresenter);
      RegisterViewItemPresenter(m_fasErrorPresenter);
    }

    protected sealed override void OnApplicationConnectView() {

      // One decimal translator is shared by all four seconds fields and the FAS count field.
      var translator = new ValueTranslatorDecimal();

      m_lofAlarmPresenter.EnableSecondsManagement(translator);
      m_aisAlarmPresenter.EnableSecondsManagement(translator);
      m_raiAlarmPresenter.EnableSecondsManagement(translator);

      m_fasErrorPresenter.EnableSecondsManagement(translator);
      m_fasErrorPresenter.EnableCountManagement(translator);
      // Only the FAS error gets a rate field, and it alone uses exponential formatting with the
      // receive-side mask.
      m_fasErrorPresenter.EnableRateManagement(new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
    }
    
    protected sealed override void OnApplicationDisconnectView() {

      // Releases the item presenters, so the connect-view hook and the handler need them set again
      // before they are used.
      m_lofAlarmPresenter = null;
      m_aisAlarmPresenter = null;
      m_raiAlarmPresenter = null;
      m_fasErrorPresenter = null;
    }

    protected sealed override void OnApplicationConnectModels() {

      // Statistic updates reach the handler one tick late, and the title text comes from the
      // globalization processor's E2 caption.
      ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E2StatisticRxID).To(OnE2StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
      View.E2Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E2Caption;
    }

    private void OnE2StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel) {

      // The cast throws InvalidCastException if another model type arrives; alarms are indexed by
      // E2AlarmType and errors by E2ErrorType.
      var e2StatisticRx = (IDbE2StatisticRx)dataModel;

      m_lofAlarmPresenter.SetDbData(e2StatisticRx.Alarms[E2AlarmType.Lof]);
      m_aisAlarmPresenter.SetDbData(e2StatisticRx.Alarms[E2AlarmType.Ais]);
      m_raiAlarmPresenter.SetDbData(e2StatisticRx.Alarms[E2AlarmType.Rai]);
      m_fasErrorPresenter.SetDbData(e2StatisticRx.Errors[E2ErrorType.Fas]);
    }
  }
}
