/*
 * Pushes the DS3 error entries of each received statistics model into four report rows, one per
 * error type: Cbit, Fbit, Pbit and Febe. The base presenter's hooks drive it in stages. The
 * register hook builds one item presenter per row from the view's items. The connect-view hook
 * sets how each row formats seconds, counts and rates, and the connect-models hook subscribes the
 * handler to the statistics model the provider names. The handler casts each delivery and passes
 * each error entry to its row presenter; it and the connect-view hook both dereference the item
 * presenter fields, which exist only between the register and disconnect-view hooks.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh {
  //--------------------------------------------------------------------------
  //
  //                  DsnPdhDs3ErrorsReportPresenter  
  //
  //--------------------------------------------------------------------------
  public class DsnPdhDs3ErrorsReportPresenter : DbModelApplicationViewPresenter {
    #region Fields
    /// <summary>
    /// One item presenter per error row; each is null before OnRegisterViewItemPresenter and null
    /// again after OnApplicationDisconnectView.
    /// </summary>
    private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_cpBitErrorPresenter;
    private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fBitErrorPresenter;
    private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_pBitErrorPresenter;
    private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_febeErrorPresenter;
    #endregion // Fields

    #region Properties
    private IDsnPdhDs3ErrorsReportView View { get; set; }
    private IDsnPdhDs3ErrorsReportModelProvider ModelProvider { get; set; }
    #endregion // Properties

    #region Constructors
    public DsnPdhDs3ErrorsReportPresenter(IDsnPdhDs3ErrorsReportView view, IDsnPdhDs3ErrorsReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
      : base(view, modelDistributionManagerFactory, viewItemPresenterFactory) {
      // check parameter validity
      Guard.ThrowIfParamNull(view, "view");
      // Both guards throw before anything is stored, so View and ModelProvider are never null
      // after construction.
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");

      View = view;
      ModelProvider = modelProvider;
    }
    #endregion // Constructors

    #region Methods
    protected sealed override void OnRegisterViewItemPresenter() {
      // Each item presenter wraps the matching view item read from the view, and
      // RegisterViewItemPresenter hands it to the base presenter.
      m_cpBitErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.CpBitError);
      m_fBitErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FBitError);
      m_pBitErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.PBitError);
      m_febeErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FebeError);

      RegisterViewItemPresenter(m_cpBitErrorPresenter);
      RegisterViewItemPresenter(m_fBitErrorPresenter);
      RegisterViewItemPresenter(m_pBitErrorPresenter);
      RegisterViewItemPresenter(m_febeErrorPresenter);
    }
    
    protected sealed override void OnApplicationConnectView() {
      ValueTranslatorDecimal secondsValueTranslator = new ValueTranslatorDecimal();
      // Rates use an exponential translator built from MaskStrings.ExponentialFormatRx, while
      // seconds and counts go through the decimal one.
      ValueTranslatorExponential rateValueTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

      // specify the type of masking required
      m_cpBitErrorPresenter.EnableSecondsManagement(secondsValueTranslator);
      // The seconds translator is also passed for counts, so counts and seconds share one decimal
      // instance and format alike; every row gets the same three translators.
      m_cpBitErrorPresenter.EnableCountManagement(secondsValueTranslator);
      m_cpBitErrorPresenter.EnableRateManagement(rateValueTranslator);
      m_fBitErrorPresenter.EnableSecondsManagement(secondsValueTranslator);
      m_fBitErrorPresenter.EnableCountManagement(secondsValueTranslator);
      m_fBitErrorPresenter.EnableRateManagement(rateValueTranslator);
      m_pBitErrorPresenter.EnableSecondsManagement(secondsValueTranslator);
      m_pBitErrorPresenter.EnableCountManagement(secondsValueTranslator);
      m_pBitErrorPresenter.EnableRateManagement(rateValueTranslator);
      m_febeErrorPresenter.EnableSecondsManagement(secondsValueTranslator);
      m_febeErrorPresenter.EnableCountManagement(secondsValueTranslator);
      m_febeErrorPresenter.EnableRateManagement(rateValueTranslator);
    }
    
    protected sealed override void OnApplicationDisconnectView() {
      // Clearing the fields drops the item presenters; OnDs3StatisticRxReceivedHandler
      // dereferences them, so it relies on no delivery arriving after this point.
      m_cpBitErrorPresenter = null;
      m_fBitErrorPresenter = null;
      m_pBitErrorPresenter = null;
      m_febeErrorPresenter = null;
    }

    protected sealed override void OnApplicationConnectModels() {
      // Subscribes to the same Ds3StatisticRxID model as the alarms presenter, at the
      // OneTickDelayed rate, so one statistics object can feed both reports.
      ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds3StatisticRxID).To(OnDs3StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
    }

    protected sealed override void OnApplicationDisconnectModels() {
    }

    private void OnDs3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel) {
      // A direct cast: a model of any other type throws InvalidCastException rather than being
      // ignored.
      IDbDs3StatisticRx idd3s = (IDbDs3StatisticRx)dataModel;

      // m_cpBitErrorPresenter receives the Ds3ErrorType.Cbit entry; each row takes the entry for
      // its own key, so the four rows never share data.
      m_cpBitErrorPresenter.SetDbData(idd3s.Errors[Ds3ErrorType.Cbit]);
      m_fBitErrorPresenter.SetDbData(idd3s.Errors[Ds3ErrorType.Fbit]);
      m_pBitErrorPresenter.SetDbData(idd3s.Errors[Ds3ErrorType.Pbit]);
      m_febeErrorPresenter.SetDbData(idd3s.Errors[Ds3ErrorType.Febe]);
    }
    #endregion // Methods
  }
}
