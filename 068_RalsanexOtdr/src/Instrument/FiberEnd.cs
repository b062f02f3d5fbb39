using System;
using Ralsanex.Seda.SignalProcessing;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// The end of the fiber as the last fiber check acquisition shows it: its position, its round trip time of
    /// flight from the output connector, and the power of its reflection at the receiver.
    /// </summary>
    internal sealed class FiberEnd
    {
        /// <summary>Distance from the output connector, in meters.</summary>
        public double Position { get; private set; }

        /// <summary>Round trip time of flight from the output connector, in seconds.</summary>
        public double TimeOfFlight { get; private set; }

        /// <summary>
        /// Power of the end reflection at the receiver, in dBm: the room the reflection leaves below the trace's
        /// saturation level (trace levels are on the 5·log10 scale) taken from the acquisition's saturation. NaN
        /// without the acquisition's RX specifications.
        /// </summary>
        public double PowerDbm { get; private set; }

        /// <summary>
        /// The event flagged end of fiber in the last trace of fiberCheckAcquisitions. Throws
        /// ReflectiveFiberEndNotFoundException when no trace or no end event is there.
        /// </summary>
        public static FiberEnd Find(SinglePulseTraceCollection fiberCheckAcquisitions, PhysicalFiberCharacteristics fiber,
            RXSpecifications fiberEndRxSpecs)
        {
            if (fiberCheckAcquisitions == null || fiberCheckAcquisitions.Count == 0)
            {
                throw new ReflectiveFiberEndNotFoundException();
            }
            SinglePulseTrace trace = fiberCheckAcquisitions[fiberCheckAcquisitions.Count - 1];
            PhysicalEvent endEvent = trace.EventTable.FiberEndEvent;
            if (endEvent == null)
            {
                throw new ReflectiveFiberEndNotFoundException();
            }

            FiberEnd fiberEnd = new FiberEnd();
            fiberEnd.Position = endEvent.Position;
            fiberEnd.TimeOfFlight = fiber.ConvertDistanceToTimeOfFlight(endEvent.Position);
            fiberEnd.PowerDbm = double.NaN;

            double[] samples = trace.Samples;
            if (fiberEndRxSpecs != null && samples != null && samples.Length > 0 && trace.SamplingPeriod > 0)
            {
                // The reflection's peak lies within two pulses of the event.
                int center = (int)Math.Round((fiberEnd.TimeOfFlight - trace.RangeStart) / trace.SamplingPeriod);
                int halfWidth = Math.Max(2, (int)Math.Ceiling(2 * trace.Pulse / trace.SamplingPeriod));
                int start = Math.Max(0, center - halfWidth);
                int stop = Math.Min(samples.Length - 1, center + halfWidth);
                if (start <= stop)
                {
                    double peak = samples[SPTools.MaxIndex(samples, start, stop + 1)];
                    fiberEnd.PowerDbm = fiberEndRxSpecs.SaturationLevel - 2 * (trace.SaturationLevel - peak);
                }
            }
            return fiberEnd;
        }
    }
}
