/*
 * Mirrors the analysis-setup link-definition contract for measurement-info settings, without
 * restore-default visibility, identifier validation or identifier error display. Custom
 * identifiers reach this view only through SetCustomIdentifiers, and splitter stages, IOR and
 * backscatter are set as in setup.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Windows.SharedControls.ListViewControl;
using Ralsanex.Kernos.UI.Framework.Controls.ListViewControl.DataItems;
using Ralsanex.Olm.Cuif.Windows.Controls;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public interface IMvpViewMeasurementInfoSettingsLinkDefinition : MvpBase.IMvpView
    {
        void SetEditable(bool editable);

        void SetSplitterRatioStage1Filter(MvpBase.FixedDataElement<OLMAppModel.SplitterRatio> splitterRatioStage1Filters);

        void SetSplitterRatioStage2Filter(MvpBase.FixedDataElement<OLMAppModel.SplitterRatio> splitterRatioStage2Filters);

        void SetSplitterRatioStage3Filter(MvpBase.FixedDataElement<OLMAppModel.SplitterRatio> splitterRatioStage3Filters);

        void SetIOR(MvpBase.VariableDataElement<double> ior);

        void SetBackScatter(MvpBase.VariableDataElement<double> backScatter);

        /// <summary>
        /// The stage is chosen by string name here, while each of the three stage filters keeps its
        /// own setter.
        /// </summary>
        void SetSplitterRatioStageVisibility(string name, bool visibility);

        /// <summary>
        /// Pushes the custom identifiers to the GUI.
        /// </summary>
        /// <param name="customIdentifiers">Custom identifiers</param>
        void SetCustomIdentifiers(MvpBase.VariableDataElement<List<CustomIdentifier>> customIdentifiers);
       
    }
}
