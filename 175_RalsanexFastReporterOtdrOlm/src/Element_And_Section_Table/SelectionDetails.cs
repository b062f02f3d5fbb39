namespace Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table
{
    using LinkViewData.Interfaces;
    using Enums;
    using System.Collections.Generic;

    /// <summary>
    /// Represents the selection details of the selected
    /// element or section.
    /// </summary>
    public sealed class SelectionDetails
    {
        /// <summary>
        /// Gets or sets the value indicating whether
        /// we have selected an element or a section.
        /// </summary>
        public ElementTableSelectionType SelectionType { get; set; }

        /// <summary>
        /// Gets or sets the selected section list.
        /// </summary>
        public List<IElement> SelectedSectionList { get; set; }

        /// <summary>
        /// Gets or sets the selected element list.
        /// </summary>
        public List<IElement> SelectedElementList { get; set; }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="SelectionDetails"/> class.
        /// </summary>
        /// <param name="selectionType">The selection type.</param>
        /// <param name="selectedElementList">The selected element list.</param>
        /// <param name="selectedSectionList">The selected section list.</param>
        public SelectionDetails(ElementTableSelectionType selectionType, List<IElement> selectedElementList, List<IElement> selectedSectionList)
        {
            // The lists are stored as given, not copied, so later changes by the caller show
            // through here and changes here reach the caller. Null is accepted without a check.
            this.SelectionType = selectionType;
            // Both lists are kept whatever the selection type is, so the type alone tells which
            // list is meant to be read; the other one is not cleared.
            this.SelectedElementList = selectedElementList;
            this.SelectedSectionList = selectedSectionList;
        }
    }
}
