/*
 * Builds the read-only "TestParameters" summary group, which holds the wavelengths and the test
 * function of an OLM measurement. BuildTestParameterInfo adds the wavelength field first and the
 * test-function field second. Building the wavelength field can write a fallback into the
 * measurement's WavelengthsUsed, so later readers of that property see the change.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Ofm.Properties;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using System.Linq;

namespace Ralsanex.FastReporter.Ofm.Summary
{
    internal static class OfmSummaryTestParameters
    {
        internal static Group BuildTestParameterInfo(OlmMeasurement ofmMeasurement)
        {
            FieldCollection fields = new FieldCollection();

            Field wavelengths = BuildWavelengths(ofmMeasurement);
            Field testFunction = BuildTestFunctions(ofmMeasurement);

            fields.Add(wavelengths);
            fields.Add(testFunction);

            return new Group("TestParameters", fields);
        }

        private static Field BuildTestFunctions(OlmMeasurement ofmMeasurement)
        {
            string testFunction = GetTestFunctionName(ofmMeasurement);

            return new Field("TestFunction", Resources.TestFunction, testFunction) { IsReadOnly = true };
        }

        /// <summary>
        /// Picks the first matching measurement type in the order shown. A CustomElements entry
        /// named "OntDetected" then overrides any type match, and with neither the name is empty.
        /// Example: a "Link Mapper" measurement with an OntDetected element reports the ONT
        /// detection text.
        /// </summary>
        private static string GetTestFunctionName(OlmMeasurement ofmMeasurement)
        {
            string testFunctionName = string.Empty;
            if (ofmMeasurement.IsMeasurementType("Fiber Ranger"))
            {
                testFunctionName = Resources.DorlerexAdvisor;
            }
            else if (ofmMeasurement.IsMeasurementType("Fault Finder"))
            {
                testFunctionName = Resources.FaultXplorer;
            }
            else if (ofmMeasurement.IsMeasurementType("Link Mapper"))
            {
                testFunctionName = Resources.LinkMapper;
            }
            else if (ofmMeasurement.IsMeasurementType("SplitterDetection"))
            {
                testFunctionName = Resources.SplitterDetection;
            }

            if (ofmMeasurement.CustomElements.Count(x => x.Name == "OntDetected") > 0)
            {
                testFunctionName = Resources.OntDetection;
            }

            return testFunctionName;
        }

        private static Field BuildWavelengths(OlmMeasurement ofmMeasurement)
        {
            // When no used wavelengths were recorded, the result wavelengths are copied into
            // WavelengthsUsed on the measurement itself, not just for display. AddBasicThresholds
            // reads WavelengthsUsed, so it also sees this fallback if this runs first.
            if (ofmMeasurement.WavelengthsUsed == null)
            {
                ofmMeasurement.WavelengthsUsed = ofmMeasurement.WavelengthsResults;
            }

            string wavelengths = OtdrFormatter.CurrentFormatter.FormatWavelengths(ofmMeasurement.WavelengthsUsed, true, "; ");

            return new Field("Wavelength", Common.Properties.Resources.Wavelengths, wavelengths) { IsReadOnly = true };
        }
    }
}
