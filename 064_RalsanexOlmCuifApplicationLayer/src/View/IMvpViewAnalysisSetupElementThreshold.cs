/*
 * Lists the calls a view takes to show per-element pass/fail thresholds. Loss and reflectance
 * values arrive as VariableDataElement wrappers, and wavelength and splitter-ratio choices arrive
 * as FixedDataElement lists. SetEditable and SetRestoreDefaultVisibilty change the screen's state,
 * not its data.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public interface IMvpViewAnalysisSetupElementThreshold : MvpBase.IMvpView
    {
        void SetRestoreDefaultVisibilty(bool visible);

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
