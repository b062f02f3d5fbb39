/*
 * Finds duplicated measurements in a list. The second overload limits the comparison to the given
 * FieldCollection.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IDuplicatedMeasurementsFinderService
    {
        List<IMeasurement> SearchDuplicatedMeasurements(List<IMeasurement> measurementsToSearch);
        List<IMeasurement> SearchDuplicatedMeasurements(List<IMeasurement> measurementsToSearch, FieldCollection fieldsToConsider);
    }
}
