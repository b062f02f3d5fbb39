/*
 * Applies the expected measurement direction from direction mismatch results back onto the traces
 * of an OTDR file. AutoCorrect picks the results whose Parameter equals the localized "Direction"
 * text and passes every single-pulse trace to AutoCorrectMeasurementDirection. That method
 * rewrites the trace's direction and marks the result as fixed.
 */
namespace Ralsanex.Compliance.OTDR
{
    using System.Collections.Generic;

    using Ralsanex.Compliance.Common;

    using Ralsanex.Otdr;

    internal static class TestEquipmentInformationCorrector
    {
        internal static void AutoCorrect(List<ValidatorResults> results, OtdrData otdrData, System.Resources.ResourceManager resourceManager)
        {
            foreach (var result in results)
            {
                if (result.Parameter.Equals(resourceManager.GetString("Direction")))
                {
                    foreach (var trace in otdrData.SinglePulseTraces)
                    {
                        AutoCorrectMeasurementDirection(trace, result);
                    }
                }
            }
        }

        private static void AutoCorrectMeasurementDirection(SinglePulseTrace trace, ValidatorResults result)
        {
            if (trace != null && trace.FiberInformation != null)
            {
                // These strings match the ones GetDirectionString in
                // TestEquipmentInformationValidator writes. Any other expected text, such as
                // "Bidir", changes no trace, and the status below is set whenever fiber
                // information exists.
                switch (result.ExpectedValue)
                {
                    case "A -> B":
                        trace.FiberInformation.LocationsDirection = Kernos.Optical.LocationsDirection.AToB;
                        break;
                    case "B -> A":
                        trace.FiberInformation.LocationsDirection = Kernos.Optical.LocationsDirection.BToA;
                        break;
                }
                result.AutoCorrectStatus = $"{Compliance.Common.Properties.Resources.Correctable} - {Compliance.Common.Properties.Resources.Fixed}";
            }
        }
    }
}
