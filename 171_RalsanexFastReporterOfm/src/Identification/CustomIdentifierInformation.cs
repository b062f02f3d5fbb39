/*
 * Writes an edited custom identifier back into the OLM reader object, then rebuilds the
 * measurement's Identifiers group and window info from that object. A fiber ID edit is redirected
 * to the first custom identifier captioned "fiber id" (ignoring case) and sent through the
 * measurement's own update path.
 */
using System.Linq;
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.Otdr;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.Ofm.Identification
{
    internal static class CustomIdentifierInformation
    {
        internal static void UpdateCustomIdentifiersData(Field field, IMeasurement measurement)
        {
            var olmMeasurement = (OlmMeasurement)measurement.MeasurementReaderObject;
            var topgroup = field.Name;
            // Replace strips every "Identifiers" in the field name to get the top group passed to
            // UpdateIdentifier, so "XIdentifiers" becomes "X".
            topgroup = topgroup.Replace("Identifiers", string.Empty);
            CustomIdentifiers.UpdateIdentifier(field, topgroup, olmMeasurement);
            // The whole group is rebuilt from the reader object, not patched, so this must follow
            // UpdateIdentifier or the old value would be shown.
            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers] = CustomIdentifiers.BuildCustomIdentifier(olmMeasurement, false, 25,Utilities.GetMeasurementIdByMeasurement(measurement));
            MeasurementWindowIdentificationInformation.UpdateMeasurementWindowInfo(measurement);
        }

        internal static void UpdateIdentifierForFiberId(Field field, IMeasurement measurement)
        {
            var fieldNames = measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields.Cast<CustomIdentifierField>()
                .Where(customIdentifierField => customIdentifierField.Caption.ToLower() == "fiber id")
                .Select(customIdentifierField => new Field(customIdentifierField.Name, "Value", field.Value));
            foreach (var newField in fieldNames)
            {
                measurement.UpdateMeasurements(newField);
                // Only the first matching identifier is updated, even if several captions match.
                // With no match, nothing is updated.
                return;
            }
        }
    }
}
