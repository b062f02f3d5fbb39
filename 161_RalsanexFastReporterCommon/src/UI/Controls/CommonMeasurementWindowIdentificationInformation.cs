/*
 * Builds report fields from a measurement's identification data: the model and serial number for
 * one location, a joined operators list and a joined locations list. Each method indexes the group
 * and field collections directly by resource or literal keys, so those entries must exist in the
 * measurement data. Operators and locations are joined with ";" and empty entries are skipped.
 */
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using System.Text;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public static class CommonMeasurementWindowIdentificationInformation
    {
        /// <summary>
        /// Adds two fields to the caller's collection from the group named by location; the raw
        /// values are passed on without converting them to text.
        /// </summary>
        public static void FillLocationInformation(FieldCollection fields, string location, IMeasurement measurement)
        {
            fields.Add(new Field("A_B_MODEL", Resources.A_B_MODEL, measurement.MeasurementData[Resources.Identification].GroupsList[location].Fields["Unit model"].Value));
            fields.Add(new Field("A_B_SERIAL_NUMBER", Resources.A_B_SERIAL_NUMBER, measurement.MeasurementData[Resources.Identification].GroupsList[location].Fields["Unit Serial Number"].Value));
        }

        public static Field BuildOperatorsField(IMeasurement measurement)
        {
            string operatorA = measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Operator A"].Value.ToString();
            string operatorB = measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Operator B"].Value.ToString();
            string operators = string.Empty;
            // Examples: A "X" and B "Y" give "X;Y"; A empty and B "Y" give "Y"; both empty give an
            // empty string.
            if (!string.IsNullOrEmpty(operatorA))
            {
                operators = operatorA;
            }
            if (!string.IsNullOrEmpty(operatorB))
            {
                if (!string.IsNullOrEmpty(operators))
                {
                    operators += ";";
                }
                operators += operatorB;
            }
            return new Field("Operators", Resources.Operators, operators);
        }

        public static Field BuildLocationsField(IMeasurement measurement)
        {
            StringBuilder locationsList = new StringBuilder();
            // Scans the Identifiers group and keeps only fields whose caption is a location
            // caption, in either the invariant English or the localized spelling, in the group's
            // order.
            foreach (Field field in measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields)
            {
                if (field.Caption.Equals("Location") || field.Caption.Equals(Resources.Location) ||
                    field.Caption.Equals("Location A") || field.Caption.Equals(Resources.LocationA) ||
                    field.Caption.Equals("Location B") || field.Caption.Equals(Resources.LocationB))
                {
                    // An empty value adds no separator, so an empty Location A before "B1" gives "B1".
                    if (!string.IsNullOrEmpty(field.Value?.ToString()))
                    {
                        if (locationsList.Length > 0)
                        {
                            locationsList.Append(";");
                        }
                        locationsList.Append(field.Value);
                    }
                }
            }
            return new Field("Locations", Resources.Locations, locationsList.ToString());
        }
    }
}
