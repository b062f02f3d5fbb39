namespace Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table
{
    using LinkViewData.Interfaces;
    using System.Collections.Generic;

    /// <summary>
    /// Holds the information the top section details contain.
    /// </summary>
    public sealed class SelectedSectionDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedSectionDetails"/> class.
        /// </summary>
        /// <param name="current">The current section of the link.</param>
        /// <param name="previous">The previous section of the link.</param>
        public SelectedSectionDetails(List<IElement> current, List<IElement> previous)
        {
            // Both lists are kept by reference and may be null, because the constructor neither
            // copies nor checks them. Readers of CurrentElements or PreviousElements must
            // therefore handle null and shared changes themselves.
            this.CurrentElements = current;
            this.PreviousElements = previous;
        }

        /// <summary>
        /// Gets or sets the selected current element of the link.
        /// </summary>
        /// <value>
        /// The selected current element of the link.
        /// </value>
        public List<IElement> CurrentElements { get; set; }

        /// <summary>
        /// Gets or sets the selected previous element of the link.
        /// </summary>
        /// <value>
        /// The selected previous element of the link.
        /// </value>
        public List<IElement> PreviousElements { get; set; }
    }
}
