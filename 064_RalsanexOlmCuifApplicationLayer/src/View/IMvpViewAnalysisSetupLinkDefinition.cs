/*
 * Lists the calls a view takes for link-definition setup: three splitter-ratio stage filters, IOR,
 * backscatter and a list of custom identifiers. Identifier validation goes through the view, which
 * returns a bool from ValidateCustomIdentifier and reports the fault through an out Error that
 * SetCustomIdentifierError can then show.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Windows.SharedControls.ListViewControl;
using Ralsanex.Kernos.UI.Framework.Controls.ListViewControl.DataItems;
using Ralsanex.Olm.Cuif.ApplicationLayer.Config;
using Ralsanex.Olm.Cuif.Windows.Controls;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public interface IMvpViewAnalysisSetupLinkDefinition : MvpBase.IMvpView
    {
        void SetRestoreDefaultVisibilty(bool visible);

        void SetEditable(bool editable);

        void SetSplitterRatioStage1Filter(MvpBase.FixedDataElement<OLMAppModel.SplitterRatio> splitterRatioStage1Filters);

        void SetSplitterRatioStage2Filter(MvpBase.FixedDataElement<OLMAppModel.SplitterRatio> splitterRatioStage2Filters);

        void SetSplitterRatioStage3Filter(MvpBase.FixedDataElement<OLMAppModel.SplitterRatio> splitterRatioStage3Filters);

        void SetIOR(MvpBase.VariableDataElement<double> ior);

        void SetBackScatter(MvpBase.VariableDataElement<double> backScatter);

        /// <summary>
        /// One call covers every stage, and the stage is chosen by a string name.
        /// </summary>
        void SetSplitterRatioStageVisibility(string name, bool visibility);

        void SetCustomIdentifiers(MvpBase.VariableDataElement<List<CustomIdentifier>> customIdentifiers);

        void SetCustomIdentifierError(Error error);

        /// <summary>
        /// Because error is an out parameter, every implementation must assign it before returning,
        /// even when the list is valid and the result is true.
        /// </summary>
        bool ValidateCustomIdentifier(List<CustomIdentifier> customIdentifierList, out Error error);

        

    }
}
