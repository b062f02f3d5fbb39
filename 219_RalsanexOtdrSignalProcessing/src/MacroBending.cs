using System;
using System.Linq;

using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Finds macro-bends: a bend loses more light at a longer wavelength, so an event whose loss at the longest
    /// wavelength of the measure exceeds its loss at the shortest by the threshold is a macro-bend.
    /// </summary>
    public class MacroBending
    {
        private readonly SinglePulseTrace traceLowerWavelength;
        private readonly SinglePulseTrace traceUpperWavelength;

        /// <summary>The macro-bend analysis of two traces of one fiber at two wavelengths (the OTDR event table, 174).</summary>
        public MacroBending(SinglePulseTrace traceLowerWavelength, SinglePulseTrace traceUpperWavelength)
        {
            this.traceLowerWavelength = traceLowerWavelength;
            this.traceUpperWavelength = traceUpperWavelength;
        }

        /// <summary>Loss difference (dB) from which an event is a macro-bend; <see cref="LossDifferenceThreshold"/> unless set.</summary>
        public double Threshold { get; set; } = LossDifferenceThreshold;

        /// <summary>The macro-bends <see cref="Analyse"/> found.</summary>
        public MacroBendingEventCollection MacroBendList { get; private set; } = new MacroBendingEventCollection();

        /// <summary>Finds the macro-bends of the two traces with <see cref="Threshold"/>.</summary>
        public void Analyse()
        {
            var traces = new SinglePulseTraceCollection();
            traces.Add(this.traceLowerWavelength);
            traces.Add(this.traceUpperWavelength);
            this.MacroBendList = GetMacroBendList(traces, this.Threshold);
        }

        /// <summary>
        /// Loss difference (dB) between the longest and the shortest wavelength from which an event is a macro-bend.
        /// </summary>
        public const double LossDifferenceThreshold = 0.5;

        /// <summary>
        /// The macro-bends of the measure: each event of the longest-wavelength trace matched (by position, within the
        /// events' default tolerance) to an event of the shortest-wavelength trace, with the loss difference. With
        /// fewer than two wavelengths there are none. A multimode trace throws MultimodeTraceNotAllowedException, and
        /// pulses more than four times apart throw IncompatiblePulsesException.
        /// </summary>
        public static MacroBendingEventCollection GetMacroBendList(SinglePulseTraceCollection traces)
        {
            return GetMacroBendList(traces, LossDifferenceThreshold);
        }

        /// <summary>The macro-bends of the measure, as above, from a loss difference of the threshold (dB).</summary>
        public static MacroBendingEventCollection GetMacroBendList(SinglePulseTraceCollection traces, double threshold)
        {
            var macroBends = new MacroBendingEventCollection();
            if (traces == null)
            {
                return macroBends;
            }

            var sorted = traces.Where(trace => trace != null && trace.EventTable != null).OrderBy(trace => trace.Wavelength).ToList();
            if (sorted.Count < 2 || sorted.First().Wavelength == sorted.Last().Wavelength)
            {
                return macroBends;
            }

            if (sorted.Any(trace => trace.FirstPhysicalFiberCharacteristics != null && IsMultimode(trace.FirstPhysicalFiberCharacteristics.FiberCode)))
            {
                throw new MultimodeTraceNotAllowedException();
            }

            SinglePulseTrace shortest = sorted.First();
            SinglePulseTrace longest = sorted.Last();
            if (longest.Pulse < (shortest.Pulse / 4) - 1e-15 || longest.Pulse > (shortest.Pulse * 4) + 1e-15)
            {
                throw new IncompatiblePulsesException();
            }

            double tolerance = Math.Max(EventMatching.ComputeDefaultTolerance(shortest), EventMatching.ComputeDefaultTolerance(longest));
            var shortEvents = shortest.EventTable.OfType<PhysicalEvent>().Where(physicalEvent => !double.IsNaN(physicalEvent.Loss)).ToList();
            foreach (PhysicalEvent longEvent in longest.EventTable.OfType<PhysicalEvent>())
            {
                if (double.IsNaN(longEvent.Loss))
                {
                    continue;
                }

                PhysicalEvent shortEvent = shortEvents
                    .Where(physicalEvent => Math.Abs(physicalEvent.Position - longEvent.Position) <= tolerance)
                    .OrderBy(physicalEvent => Math.Abs(physicalEvent.Position - longEvent.Position))
                    .FirstOrDefault();
                if (shortEvent != null && longEvent.Loss - shortEvent.Loss >= threshold)
                {
                    macroBends.Add(new MacroBendingEvent { Position = longEvent.Position, Loss = longEvent.Loss - shortEvent.Loss, EventLowerWavelength = shortEvent, EventUpperWavelength = longEvent });
                }
            }

            return macroBends;
        }

        private static bool IsMultimode(FiberCode fiberCode)
        {
            return fiberCode.ToString().StartsWith("Multimode", StringComparison.Ordinal) || fiberCode == FiberCode.Mmf || fiberCode == FiberCode.Mmf50x2 || fiberCode == FiberCode.Mmf62_5x2;
        }
    }
}
