/*
 * Sorts one docked data window when a sort is requested, then rebuilds the matched data. The
 * services container passed to the constructor supplies both windows and the matching handler.
 */
#region Using Directives


using global::FastReporter.BL.MeasurementMatching;
using global::FastReporter.BL.Repository;

using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.MeasurementMatching;

using static global::FastReporter.BL.MeasurementMatching.MatchingHandlerBl;

#endregion

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    class SortingDataHandler
    {
        #region Private Fields

        private readonly FastReporterHaServices haServices;

        #endregion Private Fields

        #region Constructor

        internal SortingDataHandler(FastReporterHaServices fastReporterHaServices)
        {
            haServices = fastReporterHaServices;
        }

        #endregion Constructor
        #region Private Methods

        #region Internal Methods

        /// <summary>
        /// A files-window request sorts the measurements window and matches by files-window data. A
        /// measurements-window request sorts the files window and matches by measurements-window
        /// data. Any other value does nothing and leaves MatchingSortWay unchanged.
        /// </summary>
        internal void SortData(ApplySortingBy sortingBy)
        {
            ISortData sortDataObject = null;

            switch (sortingBy)
            {
                case ApplySortingBy.FilesWindow:
                    sortDataObject = haServices.GetService<MeasurementsWindow>();
                    MatchingSortWay = MatchingDataBy.FilesWindowData;
                    break;
                case ApplySortingBy.MeasurementsWindow:
                    sortDataObject = haServices.GetService<FilesWindow>();
                    MatchingSortWay = MatchingDataBy.MeasurementsWindowData;
                    break;
            }

            if (sortDataObject != null)
            {
                sortDataObject.SortData();

                // erase the matched data and repopulate
                DataPool.MatchedWindowDataTable.Clear();
                // The old table is emptied and then replaced by a new table with no columns.
                // UpdateMatching then refills it from the newly sorted data.
                DataPool.MatchedWindowDataTable = new System.Data.DataTable();

                haServices.GetService<MatchingHandler>().UpdateMatching(false);
            }
        }

        #endregion Internal Methods

        #endregion Private Methods
    }
}
