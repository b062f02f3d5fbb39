/*
 * Mirrors the analysis-setup element threshold contract without SetRestoreDefaultVisibilty. The
 * view receives splice, connector and splitter thresholds, the pass/fail switch, and the
 * wavelength and splitter-ratio choices.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public interface IMvpViewMeasurementInfoElementThreshold : MvpBase.IMvpView
    {
        void SetEditable(bool editable);

        void SetSpliceLoss(MvpBase.VariableDataElement<double> spliceLoss);

        void SetConnectorLoss(MvpBase.VariableDataElement<double> connectorLoss);

        void SetConnectorReflectance(MvpBase.VariableDataElement<double> connectorReflectance);

        void SetSplitterLoss(MvpBase.VariableDataElement<double> splitterLoss);

        void SetApplyPassFailThreshold(MvpBase.VariableDataElement<bool> applyPassFailThreshold);

        void SetWavelength(MvpBase.FixedDataElement<string> wavelengthsSupported);

        void SetSplitterRatio(MvpBase.FixedDataElement<OLMAppModel.SplitterRatio> splitterRatios);
    }
}
