/*
 * Adds a measurement's id, test date-time and id-field collection to the base dock window Fields;
 * all three are read-only after construction.
 */
namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    public class MeasurementWindowInfo : DockWindowInfo
    {
        public MeasurementWindowInfo(
            Field status,
            Field type,
            Field direction,
            Field fullFileName,
            FieldCollection specializedFields,
            Field measurementId,
            Field testDateTime,
            FieldCollection measurementIdFields)
            : base(status, type, direction, fullFileName, specializedFields)
        {
            MeasurementsIdFields = measurementIdFields;
            TestDateTime = testDateTime;
            MeasurementId = measurementId;
        }

        /// <summary>
        /// MeasurementIdentifier reads MeasurementId.DisplayValue as its id, falling back to "0"
        /// only when the whole window info is null.
        /// </summary>
        public Field MeasurementId { get; }
        public Field TestDateTime { get; }

        public FieldCollection MeasurementsIdFields { get; }
    }
}
