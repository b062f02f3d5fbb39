/*
 * Mirrors the analysis-setup link threshold contract without SetRestoreDefaultVisibilty. Link
 * length, ORL and link loss limits arrive as VariableDataElement<double>, and their activation
 * lists and the wavelengths arrive as FixedDataElement<string>.
 */
using Ralsanex.Olm.Cuif.MvpBase;
using static Ralsanex.Olm.Cuif.ApplicationLayer.OLMAppModel;
using OLMApplicationLayer.Config;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public interface IMvpViewMeasurementInfoSettingsLinkThreshold : MvpBase.IMvpView
    {
        void SetEditable(bool editable);

        void SetLinkLengthThreshold(MvpBase.FixedDataElement<string> linkLengthThreshold);

        void SetLinkLengthMin(MvpBase.VariableDataElement<double> linkLengthMin);

        void SetLinkLengthMax(MvpBase.VariableDataElement<double> linkLengthMax);

        /// <summary>
        /// Focus goes to a control named by string, not by typed reference.
        /// </summary>
        void SetFocusToElement(string element);

        void SetLinkOrlActivated(MvpBase.FixedDataElement<string> linkOrlActivation);

        void SetLinkOrl(MvpBase.VariableDataElement<double> linkOrl);

        void SetLinkLossActivated(MvpBase.FixedDataElement<string> linkLossActivation);

        void SetMinLinkLoss(MvpBase.VariableDataElement<double> minLinkLoss);

        void SetMaxLinkLoss(MvpBase.VariableDataElement<double> maxLinkLoss);

        void SetWavelength(MvpBase.FixedDataElement<string> wavelengthSupported);
    }
}
