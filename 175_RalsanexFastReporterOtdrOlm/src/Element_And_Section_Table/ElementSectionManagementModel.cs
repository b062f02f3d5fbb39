namespace Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table
{
    using Ralsanex.FastReporter.LinkViewData;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.OtdrOlm.Enums;

    /// <summary>
    /// A model class that holds all the details of Element and Section Tables.
    /// </summary>
    public sealed class ElementSectionManagementModel
    {
        /// <summary>
        /// Holds single instance of the ElementSectionManagementModel
        /// </summary>
        private static ElementSectionManagementModel elementSectionManagementModel;

        /// <summary>
        /// Gets or sets the information about drag selection
        /// </summary>
        public LinkViewData.LinkViewData.SelectionZone SelectionZone { get; set; }

        /// <summary>
        /// Gets or sets mainMeasurement and stores MeasurementLogFile object
        /// </summary>
        public IMeasurement MainMeasurement { get; set; }

        /// <summary>
        /// Gets or sets Measurement Pair of Reference-OTDR and selected measurement
        /// </summary>
        public SelectedSectionDetails ElementPair { get; set; }

        /// <summary>
        /// Gets or sets determines the Operation mode in fetching loss and reflectance data.
        /// </summary>
        public bool IsCableViewOperation { get; set; }

        /// <summary>
        /// Gets or sets Reference measurement data of a Selected Section in Section table
        /// </summary>
        public IMeasurement ReferenceMeasurement { get; set; }

        /// <summary>
        /// Gets or sets the selected section/element details
        /// </summary>
        public SelectionDetails SelectionDetails { get; set; } = new SelectionDetails(ElementTableSelectionType.Element, null, null);

        /// <summary>
        /// Method that creates a new instance of ElementSectionManagementModel is one is not available
        /// This method is used to implement Singleton model.
        /// </summary>
        /// <returns>
        /// ElementSectionManagementModel object
        /// </returns>      
        public static ElementSectionManagementModel CreateInstance()
        {
            // This lazy creation has no locking, so two threads calling it at the same time could
            // each create an instance. After the first call, everyone shares one mutable model,
            // and state set by one caller is seen by all.
            if (elementSectionManagementModel == null)
            {
                elementSectionManagementModel = new ElementSectionManagementModel();
            }

            return elementSectionManagementModel;
        }
    }
}
