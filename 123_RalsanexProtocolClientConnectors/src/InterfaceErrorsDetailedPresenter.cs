/*
 * Builds the detailed interface-errors presenter on top of the condensed one. The constructor
 * passes everything to the base class, then checks the view and model provider and stores them.
 * When the view connects, both error rows get seconds, count and rate management.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class InterfaceErrorsDetailedPresenter : InterfaceErrorsCondensedPresenter
    {
        /// <summary>
        /// The base constructor receives these arguments before the null checks below run.
        /// </summary>
        public InterfaceErrorsDetailedPresenter(IInterfaceErrorsView view, IInterfaceErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Sealed, so subclasses cannot change this setup.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // A single decimal translator serves the seconds and count fields of both rows; rate
            // uses the exponential translator built from MaskStrings.ExponentialFormatRx.
            var decimalMaskTranslator = new ValueTranslatorDecimal();
            var exponentialMaskTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            m_bpvErrorPresenter.EnableSecondsManagement(decimalMaskTranslator);
            m_bpvErrorPresenter.EnableCountManagement(decimalMaskTranslator);
            m_bpvErrorPresenter.EnableRateManagement(exponentialMaskTranslator);

            m_exzErrorPresenter.EnableSecondsManagement(decimalMaskTranslator);
            m_exzErrorPresenter.EnableCountManagement(decimalMaskTranslator);
            m_exzErrorPresenter.EnableRateManagement(exponentialMaskTranslator);
        }
    }
}
