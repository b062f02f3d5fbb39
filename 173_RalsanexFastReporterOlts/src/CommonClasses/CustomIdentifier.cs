/*
 * Creates an identifier array for a measurement only when it has none, filling slot 0 with the
 * given name and the measurement name, or empty text if that name is null.
 */
using System.Resources;

using Com.Dorlerex.Models.Core;

namespace Ralsanex.FastReporter.Olts.CommonClasses
{
    public static class CustomIdentifier
    {
        /// <summary>Sets the first custom identifier for the model object when it has no identifiers yet.</summary>
        public static void FillFirstCustomIdentifier(OpticalMeasurement opticalMeasurement, string identifierName)
        {
            if (opticalMeasurement.Identifiers == null)
            {
                // Five slots are allocated, but only index 0 is filled here, so slots 1 to 4 stay
                // null.
                opticalMeasurement.Identifiers = new Identifier[5];
                opticalMeasurement.Identifiers[0] =
                    new Identifier()
                    {
                        Name = identifierName,
                        Value = opticalMeasurement.MeasurementName ?? string.Empty
                    };
            }
        }
    }
}
