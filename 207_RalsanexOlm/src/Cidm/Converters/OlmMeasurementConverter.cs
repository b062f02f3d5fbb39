/*
 * Flattens an OlmBidirectionalMeasurement into a single OlmMeasurement. FromBidirectional takes
 * the shared job, cable, fiber, unit, link and threshold data from the bidirectional object and
 * marks the result Completed. It then fills the OTDR settings from the A-to-B measurement, copies
 * the culture-dependent text, and turns each bidirectional result into a LinkResult appended to
 * the target.
 */
using System;
using System.Linq;

namespace Ralsanex.Olm.Cidm.Converters
{
    /// <summary>
    /// Converter between <see cref="OlmMeasurement">OlmMeasurement</see> assembly classes 
    /// and the Standard2 types
    /// </summary>
    public static class OlmMeasurementConverter
    {
        /// <summary>
        /// Creates an <see cref="OlmMeasurement">OlmMeasurement object</see> from an <see cref="OlmBidirectionalMeasurement">OlmBidirectionalMeasurement</see>.
        /// </summary>
        /// <param name="olmBidir">an <see cref="OlmBidirectionalMeasurement">OlmBidirectionalMeasurement</see></param>
        /// <returns>The resulting <see cref="OlmMeasurement">OlmMeasurement</see></returns>
        public static OlmMeasurement FromBidirectional(OlmBidirectionalMeasurement olmBidir)
        {
            // A null input gives a null output instead of an empty measurement.
            if (olmBidir == null)
            {
                return null;
            }

            // CompletionStatus is set to Completed here and not read from the source.
            OlmMeasurement measurement = new OlmMeasurement()
            {
                CableInformation = olmBidir.CableInformation,
                Comment = olmBidir.Comment,
                CompletionStatus = CompletionStatus.Completed,
                DateTime = olmBidir.DateTime,
                Duration = olmBidir.Duration,
                FiberInformation = olmBidir.FiberInformation,
                JobInformation = olmBidir.JobInformation,
                OperatorA = olmBidir.OperatorA,
                OperatorB = olmBidir.OperatorB,
                TestMetadata = olmBidir.TestMetadata,
                TestName = olmBidir.TestName,
                UnitA = olmBidir.UnitA,
                UnitB = olmBidir.UnitB,

                LinkLength = olmBidir.LinkLength,
                LinkElements = olmBidir.LinkElements,
                Thresholds = olmBidir.Thresholds,
                LinkReports = olmBidir.LinkReports,

                CustomElements = olmBidir.CustomElements
            };
            // Only the A-to-B direction supplies fiber types, OTDR parameters, launch and receive
            // fiber lengths and the link-loss counts. When MeasurementAB is null, these target
            // properties are not assigned.
            CopyMeasurementABData(olmBidir.MeasurementAB, measurement);

            CopyCultureDependentData(olmBidir.CultureDependent, measurement);

            // Called with no null check, so BidirectionalResults must not be null; a foreach over
            // null throws.
            CopyBidirectionalResults(olmBidir.BidirectionalResults, measurement);

            return measurement;
        }

        private static void CopyMeasurementABData(OlmMeasurement measurementAB, OlmMeasurement target)
        {           
            if (measurementAB == null)
            {
                return;
            }

            target.FiberTypes = measurementAB.FiberTypes;
            target.OtdrParameters = measurementAB.OtdrParameters;
            target.OtdrTraceType = measurementAB.OtdrTraceType;
            target.WavelengthsUsed = measurementAB.WavelengthsUsed;

            target.LaunchFiberLength = measurementAB.LaunchFiberLength;
            target.LaunchFiberLengthRequired = measurementAB.LaunchFiberLengthRequired;
            target.ReceiveFiberLength = measurementAB.ReceiveFiberLength;
            target.ReceiveFiberLengthRequired = measurementAB.ReceiveFiberLengthRequired;

            target.MacrobendDetectionThreshold = measurementAB.MacrobendDetectionThreshold;
            target.NumberOfConnectorsUsedForMaximumLinkLoss = measurementAB.NumberOfConnectorsUsedForMaximumLinkLoss;
            target.NumberOfSplicesUsedForMaximumLinkLoss = measurementAB.NumberOfSplicesUsedForMaximumLinkLoss;
            target.CumulatedLossDistance = measurementAB.CumulatedLossDistance;            
        }

        private static void CopyCultureDependentData(OlmBidirectionalMeasurement.CultureDependentData source, OlmMeasurement target)
        {
            if (source == null)
            {
                return;
            }

            // Only these four culture-dependent values are carried over. The target's other
            // culture-dependent members are left unassigned.
            target.CultureDependent = new OlmMeasurement.CultureDependentData()
            {
                MeasureState = source.MeasureState,
                LinkLength = source.LinkLength,
                LinkLengthState = source.LinkLengthState,
                LinkReports = source.LinkReports,
            };
        }

        private static void CopyBidirectionalResults(BidirectionalResultCollection bidirResults, OlmMeasurement target)
        {
            foreach (var val in bidirResults)
            {
                // Each bidirectional result maps field for field onto a LinkResult, keeping the
                // same wavelength. ConverterThresholds later uses that wavelength to find
                // thresholds.
                Ralsanex.Olm.LinkResult linkResult = new Ralsanex.Olm.LinkResult()
                {
                    AverageSpliceLoss = val.AverageSpliceLoss,
                    AverageSpliceLossAccuracy = val.AverageSpliceLossAccuracy,
                    CumulatedLoss = val.CumulatedLoss,
                    CumulatedLossAccuracy = val.CumulatedLossAccuracy,
                    Wavelength = val.Wavelength,
                    Loss = val.Loss,
                    LossAccuracy = val.LossAccuracy,
                    Orl = val.Orl,
                    OrlAccuracy = val.OrlAccuracy,
                };

                CopyLinkResultCultureDependentData(val.CultureDependent, linkResult);

                // Results are appended to the existing LinkResults collection in source order.
                target.LinkResults.Add(linkResult);
            }
        }

        private static void CopyLinkResultCultureDependentData(BidirectionalResult.CultureDependentData source, Ralsanex.Olm.LinkResult target)
        {
            // A result without culture-dependent data keeps its numeric values but gets no
            // CultureDependent object.
            if (source == null)
            {
                return;
            }

            target.CultureDependent = new Ralsanex.Olm.LinkResult.CultureDependentData()
            {
                Loss = source.Loss,
                LossState = source.LossState,
                Orl = source.Orl,
                OrlState = source.OrlState,
                AverageSpliceLoss = source.AverageSpliceLoss,
                AverageSpliceLossState = source.AverageSpliceLossState,
                FrontEndLoss = source.FrontEndLoss,
                FrontEndLossState = source.FrontEndLossState,

            };
        }
    }
}
