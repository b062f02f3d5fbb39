/*
 * Applies direction corrections found by the validator to the measurement data. AutoCorrect scans
 * the results for those whose Parameter equals the localized "Direction" text, and for each one
 * rewrites the fiber direction of every measurement in OlmMeasures from the result's expected
 * value string, then marks the result as fixed.
 */
using Ralsanex.Compliance.Common;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;

namespace Ralsanex.Compliance.OLM
{
    internal static class TestEquipmentInformationCorrector
    {
        internal static void AutoCorrect(List<ValidatorResults> results, OlmData olmData, ResourceManager resourceManager)
        {
            foreach (var entry in results)
            {
                if (entry.Parameter.Equals(resourceManager.GetString("Direction")))
                {
                    foreach (var olmMeasurement in olmData.OlmMeasures)
                    {
                        AutoCorrectMeasurementDirection(olmMeasurement, entry);
                    }
                }
            }
        }

        private static void AutoCorrectMeasurementDirection(OlmMeasurement measurement, ValidatorResults result)
        {
            if (measurement != null && measurement.FiberInformation != null)
            {
                // The cases match the strings made by the validator's GetDirectionString; any
                // other expected value, such as "Bidir", leaves the direction as it was while the
                // status line below still runs.
                switch (result.ExpectedValue)
                {
                    case "A -> B":
                        measurement.FiberInformation.LocationsDirection = Ralsanex.Kernos.Optical.LocationsDirection.AToB;
                        break;
                    case "B -> A":
                        measurement.FiberInformation.LocationsDirection = Ralsanex.Kernos.Optical.LocationsDirection.BToA;
                        break;
                }

                result.AutoCorrectStatus = Common.Properties.Resources.Correctable + " - " + Common.Properties.Resources.Fixed;
            }
        }

    }
}
