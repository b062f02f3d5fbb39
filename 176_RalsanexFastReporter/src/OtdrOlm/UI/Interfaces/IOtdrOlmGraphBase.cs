/*
 * Adds link-view work to the graph contract: an availability flag, refresh from a measurement list
 * with or without a chosen measurement and element, identifier refresh, and selection of elements
 * or sections.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData.Interfaces;

namespace Ralsanex.FastReporter.OtdrOlm.UI.Interfaces
{
    public interface IOtdrOlmGraphBase: IGraph
    {
        bool IsGraphAvailable { get; }

        void UpdateLinkView(List<IMeasurement> measurements, int selectedMeasurementIndex, int elementTobeSelected);
        void UpdateLinkView(List<IMeasurement> measurements);
        void UpdateIdentifiers();

        void SelectElementFromGraph(List<IElement> elements);
        void SelectSectionFromGraph(List<IElement> elements);        
    }
}
