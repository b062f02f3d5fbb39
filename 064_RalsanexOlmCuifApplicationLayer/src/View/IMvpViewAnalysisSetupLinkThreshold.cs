/*
 * Lists the calls a view takes for link thresholds: link length min and max, ORL, and min and max
 * link loss. Each comes with an activation or choice list sent as FixedDataElement<string>, and
 * the supported wavelengths come the same way.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public interface IMvpViewAnalysisSetupLinkThreshold : MvpBase.IMvpView
    {
        void SetRestoreDefaultVisibilty(bool visible);

        void SetEditable(bool editable);

        void SetLinkLengthThreshold(MvpBase.FixedDataElement<string> linkLengthThreshold);

        void SetLinkLengthMin(MvpBase.VariableDataElement<double> linkLengthMin);

        void SetLinkLengthMax(MvpBase.VariableDataElement<double> linkLengthMax);

        /// <summary>
        /// The target control is chosen by a string name rather than by a typed reference.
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
