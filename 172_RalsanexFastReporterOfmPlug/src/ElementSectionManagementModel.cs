/*
 * Holds the current element-table selection state in one shared model. CreateInstance builds the
 * object on its first call and returns that same object afterwards, so every caller reads and
 * writes one SelectionDetails and one SelectionZone.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.Ofm;
using Ralsanex.Olm;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OfmPlug
{
    internal class ElementSectionManagementModel
    {
        private static ElementSectionManagementModel elementSectionManagementModel;

        /// <summary>
        /// Starts as an Element selection with a null list, so readers must handle a missing
        /// SelectedElementList until a selection is stored.
        /// </summary>
        internal SelectionDetails SelectionDetails { get; set; } = new SelectionDetails(Enums.ElementTableSelectionType.Element, null);
        public LinkViewData.LinkViewData.SelectionZone SelectionZone { get; set; }
        internal static ElementSectionManagementModel CreateInstance()
        {
            if (elementSectionManagementModel == null)
            {
                elementSectionManagementModel = new ElementSectionManagementModel();
            }
            return elementSectionManagementModel;
        }
    }

    internal sealed class SelectionDetails
    {
        internal Enums.ElementTableSelectionType SelectionType { get; set; }
        internal List<BaseLinkElement> SelectedElementList { get; set; }

        internal SelectionDetails(Enums.ElementTableSelectionType selectionType, List<BaseLinkElement> selectedElementList)
        {
            SelectionType = selectionType;
            SelectedElementList = selectedElementList;
        }
    }
}
