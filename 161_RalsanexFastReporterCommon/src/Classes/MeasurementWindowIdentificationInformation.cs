/*
 * Derives the summary fields shown in a measurement window from the measurement's identification
 * data. Each value is read through MeasurementData[Resources.Identification], then a group and a
 * field looked up by name. These are the same keys that GeneralIdentification and
 * IdentificationInformation write, so those names must stay in step. BuildOperatorsField is also
 * called from GeneralIdentification.UpdateDocumentation to refresh the Operators text after an
 * operator edit.
 */
using System.Text;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;


namespace Ralsanex.FastReporter.Common.Classes
{
    public static class MeasurementWindowIdentificationInformation
    {
        /// <summary>
        /// Adds the Identifiers field first, then Job ID, Customer and Company in that order. The
        /// last three share their names with the MeasurementsIdFields entries that
        /// UpdateDocumentation overwrites.
        /// </summary>
        public static FieldCollection BuildMeasurementWindowMeasurementIdFields(IMeasurement measurement)
        {
            var fields = new FieldCollection();
            var identifierGroup = new Field("Identifiers", Resources.Identifiers, Utilities.GetIdentifiers(measurement));
            fields.Add(identifierGroup);

            var jobIdField = new Field("Job ID", Resources.JobID, measurement.MeasurementData[Resources.Identification]
                                        .GroupsList[Resources.GeneralIdentification].Fields["Job ID"].Value);
            fields.Add(jobIdField);

            var customerField = new Field("Customer", Resources.Customer, measurement.MeasurementData[Resources.Identification]
                                        .GroupsList[Resources.GeneralIdentification].Fields["Customer"].Value);
            fields.Add(customerField);

            var companyField = new Field("Company", Resources.Company, measurement.MeasurementData[Resources.Identification]
                                        .GroupsList[Resources.GeneralIdentification].Fields["Company"].Value);
            fields.Add(companyField);

            return fields;
        }

        public static void AddIdentificationInfoToMeasurementWindow(FieldCollection fields, IMeasurement measurement)
        {
            // Scans every identification group and adds model and serial fields for each group
            // titled Location A or Location B. Both locations use the same field names, so with
            // both present Add is called twice for A_B_MODEL and twice for A_B_SERIAL_NUMBER.
            // Operators and Locations are appended after the loop.
            for (var i = 0; i < measurement.MeasurementData[Resources.Identification].GroupsList.Count; i++)
            {
                if (measurement.MeasurementData[Resources.Identification].GroupsList[i].Name.Equals(Resources.LocationA))
                {
                    FillLocationInformation(fields, Resources.LocationA, measurement);
                }
                if (measurement.MeasurementData[Resources.Identification].GroupsList[i].Name.Equals(Resources.LocationB))
                {
                    FillLocationInformation(fields, Resources.LocationB, measurement);
                }
            }

            fields.Add(BuildOperatorsField(measurement));

            fields.Add(BuildLocationsField(measurement));
        }

        private static void FillLocationInformation(FieldCollection fields, string location, IMeasurement measurement)
        {
            // The location group must contain fields named "Unit model" and "Unit Serial Number",
            // as BuildLocationA creates them.
            fields.Add(new Field("A_B_MODEL", Resources.A_B_MODEL, measurement.MeasurementData[Resources.Identification]
                                                                              .GroupsList[location].Fields["Unit model"].Value));
            fields.Add(new Field("A_B_SERIAL_NUMBER", Resources.A_B_SERIAL_NUMBER, measurement.MeasurementData[Resources.Identification]
                                                                                               .GroupsList[location].Fields["Unit Serial Number"].Value));
        }

        public static Field BuildLocationsField(IMeasurement measurement)
        {
            var sbLocation = new StringBuilder();

            foreach (var field in measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields)
            {
                // Captions are compared with both the localized resource strings and the English
                // literals, so a location field is picked up whichever form its caption takes.
                if (field.Caption.Equals(Resources.LocationA) || field.Caption.Equals(Resources.LocationB) || field.Caption.Equals(Resources.Location) ||
                    field.Caption.Equals("Location") || field.Caption.Equals("Location A") || field.Caption.Equals("Location B"))
                {
                    // The separator is appended only with a non-empty value, so an empty value
                    // adds nothing. For example, values "X", empty and "Y" give "X; Y".
                    if (!string.IsNullOrEmpty((field.Value)?.ToString()))
                    {
                        if (sbLocation.Length > 0)
                        {
                            sbLocation.Append("; ");
                        }

                        sbLocation.Append(field.Value);
                    }
                }
            }

            // With no matching non-empty values, the field's text is an empty string.
            return new Field("Locations", Resources.Locations, sbLocation.ToString());
        }

        public static Field BuildOperatorsField(IMeasurement measurement)
        {
            // Both values are converted with ToString, so each operator field's Value must be
            // non-null.
            var operatorA = ((measurement.MeasurementData[Resources.Identification])
                .GroupsList[Resources.GeneralIdentification].Fields["Operator A"].Value).ToString();
            var operatorB = ((measurement.MeasurementData[Resources.Identification])
                .GroupsList[Resources.GeneralIdentification].Fields["Operator B"].Value).ToString();

            var operators = string.Empty;

            // With A empty, operators stays empty and B is used alone: A "" and B "Ann" give
            // "Ann".
            if (!string.IsNullOrEmpty(operatorA))
            {
                operators = operatorA;
            }

            // Operator B is skipped when it equals the text so far. For example, A
            // "Ann" and B "Ann" give "Ann", but A "Joanne" and B "Ann" give "Joanne; Ann".
            if (!string.IsNullOrEmpty(operatorB) && !operators.Equals(operatorB))
            {
                if (!string.IsNullOrEmpty(operators))
                {
                    operators += "; ";
                }

                operators += operatorB;
            }

            return new Field("Operators", Resources.Operators, operators);
        }
    }
}
