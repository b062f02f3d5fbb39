/*
 * Selection service for measurements: the selected, ordered selected, opened and to-refresh lists,
 * plus a call that updates window info for given measurements.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer.Classes;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IMeasurementSelectionService : ISelectionService
    {
        List<IMeasurement> SelectedMeasurements { get; set; }
        List<IMeasurement> MeasurementsToRefresh { get; set; }
        List<IMeasurement> OrderedSelectedMeasurements { get; }
        List<IMeasurement> OpenedMeasurements { get; }
        /// <summary>
        /// fields is optional and defaults to null when omitted.
        /// </summary>
        void UpdateMeasurementWindowInfo(List<IMeasurement> measurements, List<Field> fields = null);
    }
}
