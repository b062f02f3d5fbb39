/*
 * Builds the identifier fields shown in a measurement's window from its Identification data.
 * BuildMeasurementWindowMeasurementIdFields yields the identifier summary plus Job ID, Customer
 * and Company from the general identification group. AddIdentificationInfoToMeasurementWindow
 * appends model and serial-number fields for each location group it finds, then the operators and
 * locations fields. Those two fields come from the statically imported common class of the same
 * name.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using static Ralsanex.FastReporter.Common.Classes.MeasurementWindowIdentificationInformation;

namespace Ralsanex.FastReporter.Olts.OPM
{
    /// <summary>
    /// Class used to fill the  measurement window information
    /// </summary>
    public static class MeasurementWindowIdentificationInformation
    {
        /// <summary>
        /// Builds the measurement window measurement identifier fields
        /// </summary>
        /// <param name="measurement"> The measurement object</param>
        /// <returns> A list  containing the required fields</returns>
        public static FieldCollection BuildMeasurementWindowMeasurementIdFields(IMeasurement measurement)
        {
            FieldCollection fields = new FieldCollection();
            // The identifier summary goes first, so the three documentation fields always follow
            // it in this fixed order.
            Field identifier = new Field("Identifiers", Common.Properties.Resources.Identifiers,
                Common.Utilities.GetIdentifiers(measurement));
            fields.Add(identifier);
            fields.Add(new Field("Job ID", Common.Properties.Resources.JobID,
                measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Job ID"].Value));
            fields.Add(new Field("Customer", Common.Properties.Resources.Customer,
                measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Customer"].Value));
            fields.Add(new Field("Company", Common.Properties.Resources.Company,
                measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Company"].Value));
            
            return fields;
        }

        /// <summary>
        /// Add identification fields to unit information.
        /// </summary>
        /// <param name="fields">The fields collection</param>
        /// <param name="measurement">The measurement object</param>
        public static void AddIdentificationInfoToMeasurementWindow(FieldCollection fields, IMeasurement measurement)
        {
            // Walks the groups by index and compares each group's name, so location fields appear
            // in the order their groups are stored. A measurement with no location groups gets
            // only the operators and locations fields.
            for (int i = 0; i < measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList.Count; i++)
            {
                // Equals here is an ordinal, case-sensitive string comparison against the resource
                // name. A group listed twice would add its model and serial fields twice.
                if (measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[i].Name.Equals(Common.Properties.Resources.LocationA))
                {
                    FillLocationInformation(fields, Common.Properties.Resources.LocationA, measurement);
                }

                if (measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[i].Name.Equals(Common.Properties.Resources.LocationB))
                {
                    FillLocationInformation(fields, Common.Properties.Resources.LocationB, measurement);
                }
            }

            // These two summary fields are always appended after any location fields, whichever
            // location groups exist.
            fields.Add(BuildOperatorsField(measurement));
            fields.Add(BuildLocationsField(measurement));
        }

         /// <summary>
        /// Fill specific location information
        /// </summary>
        /// <param name="fields">The fields collection</param>
        /// <param name="location">The specific location</param>
        /// <param name="measurement">The measurement object</param>
        private static void FillLocationInformation(FieldCollection fields, string location, IMeasurement measurement)
        {
            // The location name picks the field names: Location A gives A_B_MODEL and
            // A_B_SERIAL_NUMBER, Location B gives B_A_MODEL and B_A_SERIAL_NUMBER. Any other name
            // adds nothing.
            if (location == Common.Properties.Resources.LocationA)
            {
                fields.Add(new Field("A_B_MODEL", Common.Properties.Resources.A_B_MODEL,
                    measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[location].Fields["Unit model"].Value));
                fields.Add(new Field("A_B_SERIAL_NUMBER", Common.Properties.Resources.A_B_SERIAL_NUMBER,
                    measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[location].Fields["Unit Serial Number"].Value));
            }

            if (location == Common.Properties.Resources.LocationB)
            {
                fields.Add(new Field("B_A_MODEL", Common.Properties.Resources.B_A_MODEL,
                    measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[location].Fields["Unit model"].Value));
                fields.Add(new Field("B_A_SERIAL_NUMBER", Common.Properties.Resources.B_A_SERIAL_NUMBER,
                    measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[location].Fields["Unit Serial Number"].Value));
            }
        }
    }
}
