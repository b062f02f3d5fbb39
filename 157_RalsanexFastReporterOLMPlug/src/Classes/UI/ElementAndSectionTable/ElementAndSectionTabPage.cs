using System.Collections.Generic;
using System.Windows.Forms;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;


namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable
{
    /// <summary>
    /// Base for tab pages that list link elements and sections; the tab page id is used by the
    /// factory to find the page in the result window.
    /// </summary>
    internal abstract class ElementAndSectionTabPage: TabPage, ITabPage
    {
        /// <summary>
        /// Gets or sets a value indicating whether an update of the tab page must be done when the active result window changed
        /// </summary>
        public abstract bool IsUpdateRequired { get; set; }

        /// <summary>
        /// Updates the tab page based on the selected measurements
        /// </summary>
        /// <param name="measurements">THe selected measurements</param>
        public abstract void UpdateTabPage(List<IMeasurement> measurements);

        /// <summary>
        /// Gets the unique id of the tab page
        /// </summary>
        public abstract string TabPageId { get; }

        /// <summary>
        /// Gets the position of the tab page
        /// </summary>
        public abstract int TabPagePosition { get; }

        /// <summary>
        /// Selects the type of the element from LinkView Graph and focuses on table
        /// </summary>
        public abstract void SelectTypeFromOlmGraph();

        /// <summary>
        /// Sets the caption for tab page.
        /// </summary>
        public abstract void SetTabCaption();

    }
}
