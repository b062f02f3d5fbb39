/*
 * Drives the DS1 errors report by building one error-appendage presenter for the view's
 * framing-bit item and one for its CRC-6 item. It sets up how their seconds, count and rate values
 * are rendered, then feeds both from the received DS1 statistic model. The overridden hooks share
 * the two presenter fields: OnRegisterViewItemPresenter creates them and OnApplicationConnectView
 * configures them. OnDs1StatisticRxReceivedHandler pushes data into them, and
 * OnApplicationDisconnectView clears them.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public class DsnPdhDs1ErrorsReportPresenter : DbModelApplicationViewPresenter
  {
    #region Construction and Destruction

    /// <summary>
    /// Both view and modelProvider are required. The view also goes to the base, but it is kept
    /// here with its specific type so its FramingBitError and Crc6Error items can be reached.
    /// </summary>
    public DsnPdhDs1ErrorsReportPresenter (IDsnPdhDs1ErrorsReportView view,
                                           IDsnPdhDs1ErrorsReportModelProvider modelProvider,
                                           IModelDistributionManagerFactory modelDistributionManagerFactory,
                                           IViewItemPresenterFactory viewItemPresenterFactory)
      : base (view, modelDistributionManagerFactory, viewItemPresenterFactory)
    {
      // Validate the input parameters as non-null.
      Guard.ThrowIfParamNull (view, "view");
      Guard.ThrowIfParamNull (modelProvider, "modelProvider");

      // Assign the input parameter values to their local counterparts.
      View = view;
      ModelProvider = modelProvider;
    }

    #endregion

    #region Private Properties

    private IDsnPdhDs1ErrorsReportView View
    {
      get;
      set;
    }

    private IDsnPdhDs1ErrorsReportModelProvider ModelProvider
    {
      get;
      set;
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// Null until OnRegisterViewItemPresenter runs and null again after
    /// OnApplicationDisconnectView.
    /// </summary>
    private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_framingBitErrorPresenter;
    private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_crc6ErrorPresenter;

    #endregion

    #region Virtual Implementation

    /// <summary>
    /// Each presenter is created from the matching error item of the view and then registered with
    /// the base.
    /// </summary>
    protected sealed override void OnRegisterViewItemPresenter ()
    {
      // Create the FramingBitError view item presenter.
      m_framingBitErrorPresenter =
        ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter (View.FramingBitError);

      // Create the CRC6Error view item presenter.
      m_crc6ErrorPresenter =
        ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter (View.Crc6Error);

      // Register the framing bit error view item presenter.
      RegisterViewItemPresenter (m_framingBitErrorPresenter);

      // Register the crc-6 error view item presenter.
      RegisterViewItemPresenter (m_crc6ErrorPresenter);
    }

    /// <summary>
    /// Uses the presenters created in OnRegisterViewItemPresenter, so that hook must have run
    /// first. One decimal translator instance serves seconds and count for both rows. One
    /// exponential translator built from MaskStrings.ExponentialFormatRx serves both rates.
    /// </summary>
    protected sealed override void OnApplicationConnectView ()
    {
      // Enable seconds management on the error view items.
      ValueTranslatorDecimal decimalTranslator = new ValueTranslatorDecimal ();

      m_framingBitErrorPresenter.EnableSecondsManagement (decimalTranslator);
      m_crc6ErrorPresenter.EnableSecondsManagement (decimalTranslator);

      // Enable count management on the error view items.
      m_framingBitErrorPresenter.EnableCountManagement (decimalTranslator);
      m_crc6ErrorPresenter.EnableCountManagement (decimalTranslator);

      // Enable rate management on the error view items.
      ValueTranslatorExponential rateTranslator =
        new ValueTranslatorExponential (MaskStrings.ExponentialFormatRx);

      m_framingBitErrorPresenter.EnableRateManagement (rateTranslator);
      m_crc6ErrorPresenter.EnableRateManagement (rateTranslator);
    }

    protected sealed override void OnApplicationDisconnectView ()
    {
      m_framingBitErrorPresenter = null;
      m_crc6ErrorPresenter = null;
    }

    protected sealed override void OnApplicationConnectModels ()
    {
      // Subscribes OnDs1StatisticRxReceivedHandler to the model identified by
      // ModelProvider.Ds1StatisticRxID, with delivery at DeliveryRate.OneTickDelayed.
      ModelDistributionOrder.Add (Distribution.Of (ModelProvider.Ds1StatisticRxID).
                                                To (OnDs1StatisticRxReceivedHandler).
                                                At (DeliveryRate.OneTickDelayed));
    }

    protected sealed override void OnApplicationDisconnectModels ()
    {
    }

    #endregion

    #region Helpers

    private void OnDs1StatisticRxReceivedHandler (IModelID modelID, IDbObject dataModel)
    {
      // A direct cast: data of any other type throws InvalidCastException instead of being
      // skipped.
      IDbDs1StatisticRx ds1StatisticModel = (IDbDs1StatisticRx)dataModel;

      // Errors is indexed by error type. The Fbit entry feeds the framing-bit row and the Crc6
      // entry the CRC-6 row, so swapping the keys would show one error's figures under the other's
      // label.
      m_framingBitErrorPresenter.SetDbData
        (ds1StatisticModel.Errors[Ds1ErrorType.Fbit]);

      m_crc6ErrorPresenter.SetDbData
        (ds1StatisticModel.Errors[Ds1ErrorType.Crc6]);
    }

    #endregion
  }
}
