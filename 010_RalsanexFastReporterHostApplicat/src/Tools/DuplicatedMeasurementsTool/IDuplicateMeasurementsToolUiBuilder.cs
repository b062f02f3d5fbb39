/*
 * A public contract that fills a C1FlexGrid or builds a DataTable from IMeasurement lists, and
 * reads or saves a DuplicatedMeasurementToolsFormSizeLocation.
 */
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using System.Data;

using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool
{
    public interface IDuplicateMeasurementsToolUiBuilder
    {
        void FillGrid(C1FlexGrid grid, List<IMeasurement> duplicatedMeasurements);
        /// <summary>
        /// It sets one grid Column's caption and its width in a single call.
        /// </summary>
        void InitializeColumnNameAndCaption(Column col, string caption, int columnWidth);
        /// <summary>
        /// It pairs with SaveSizeLocation below through the same type, so a value it reads can be
        /// saved back unchanged.
        /// </summary>
        DuplicatedMeasurementToolsFormSizeLocation ReadSizeLocation();
        void SaveSizeLocation(DuplicatedMeasurementToolsFormSizeLocation duplicateMeasurementsWindowSizeLocation);
        DataTable GetDuplicateMeasurementsTable(List<IMeasurement> selectedMeasurements);
    }
}
