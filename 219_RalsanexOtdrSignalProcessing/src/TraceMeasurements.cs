using System;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Measures the events and fiber sections of a single pulse trace on its samples (dB, 5·log10
    /// scale): least squares lines fitted to the backscatter on each side of an event give its
    /// loss and level, the peak over the backscatter its reflectance, a line fitted to a section
    /// its attenuation.
    /// </summary>
    public class TraceMeasurements
    {
        /// <summary>Height (dB) of a peak over the backscatter from which an event counts as reflective.</summary>
        internal const double ReflectiveThreshold = 0.5;

        /// <summary>Height (dB) over the noise floor under which the trace after an event is taken for noise.</summary>
        internal const double EndOfFiberMargin = 3.0;

        private readonly SinglePulseTrace trace;
        private readonly double[] samples;

        public TraceMeasurements(SinglePulseTrace trace)
        {
            if (trace == null)
            {
                throw new ArgumentNullException("trace");
            }
            this.trace = trace;
            this.samples = trace.Samples ?? new double[0];
        }

        internal SinglePulseTrace Trace
        {
            get { return this.trace; }
        }

        internal int LastIndex
        {
            get { return this.samples.Length - 1; }
        }

        /// <summary>The least squares line over the samples from first to last (both included, clamped to the trace), in index units.</summary>
        private Lsa Fit(int first, int last)
        {
            first = Math.Max(0, first);
            last = Math.Min(this.LastIndex, last);
            if (last < first)
            {
                return null;
            }
            Lsa lsa = new Lsa();
            lsa.Fit(first, last, this.samples);
            return lsa;
        }

        private static double At(Lsa lsa, int index)
        {
            return lsa.ValueFit(index - lsa.RefIndexForStartPoint);
        }

        /// <summary>
        /// Sets the level, loss, local noise and reflectance of an event from its cursor indexes:
        /// the backscatter before it is fitted from sub-cursor a to cursor A, after it from cursor B
        /// to sub-cursor b; an event whose peak between A and B stands ReflectiveThreshold over the
        /// backscatter is reflective, one after which the trace is noise ends the fiber (no loss).
        /// </summary>
        internal void MeasureEvent(PhysicalEvent physicalEvent)
        {
            Lsa before = this.Fit(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex);
            Lsa after = this.Fit(physicalEvent.CursorBIndex, physicalEvent.SubCursorBIndex);
            if (before == null)
            {
                physicalEvent.CurveLevel = double.NaN;
                physicalEvent.Loss = double.NaN;
                physicalEvent.Reflectance = double.NaN;
                return;
            }
            double level = At(before, physicalEvent.CursorAIndex);
            physicalEvent.CurveLevel = level;
            physicalEvent.LocalNoise = this.RmsResidual(before, physicalEvent.CursorAIndex);
            // An event at the end of the trace, or after which the trace has fallen to the noise,
            // has no backscatter after it: it ends the fiber and its loss is unknown.
            if (after == null || physicalEvent.CursorBIndex >= this.LastIndex || this.IsNoiseAfter(physicalEvent))
            {
                physicalEvent.Loss = double.NaN;
                physicalEvent.Status |= EventStatus.EndOfFiber;
            }
            else
            {
                physicalEvent.Loss = level - At(after, physicalEvent.CursorAIndex);
                physicalEvent.Status &= ~EventStatus.EndOfFiber;
            }

            int peakIndex = physicalEvent.CursorAIndex;
            for (int i = physicalEvent.CursorAIndex; i <= Math.Min(physicalEvent.CursorBIndex, this.LastIndex); i++)
            {
                if (this.samples[i] > this.samples[peakIndex])
                {
                    peakIndex = i;
                }
            }
            double height = this.samples[Math.Min(peakIndex, this.LastIndex)] - level;
            if (height > ReflectiveThreshold)
            {
                physicalEvent.Reflectance = this.Reflectance(height);
                physicalEvent.PeakReflectionToRbs = height;
                physicalEvent.Status |= EventStatus.Reflective;
            }
            else
            {
                physicalEvent.Reflectance = double.NaN;
                physicalEvent.PeakReflectionToRbs = double.NaN;
                physicalEvent.Status &= ~EventStatus.Reflective;
            }
        }

        /// <summary>
        /// Whether the trace somewhere in the window after the event (cursor B to sub-cursor b)
        /// falls within EndOfFiberMargin of the noise floor: the larger of the trace's rms noise
        /// and 0 dB, where the samples stop.
        /// </summary>
        private bool IsNoiseAfter(PhysicalEvent physicalEvent)
        {
            int last = Math.Min(physicalEvent.SubCursorBIndex, this.LastIndex);
            double floor = double.IsNaN(this.trace.RmsNoise) ? 0.0 : Math.Max(0.0, this.trace.RmsNoise);
            for (int i = Math.Max(0, physicalEvent.CursorBIndex); i <= last; i++)
            {
                if (this.samples[i] < floor + EndOfFiberMargin)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reflectance (dB) of a peak of the given height (dB) over the backscatter:
        /// Rbs + 10·log10((10^(height/5) - 1) · pulse in ns), with the backscatter coefficient of the
        /// trace's first fiber.
        /// </summary>
        internal double Reflectance(double height)
        {
            double pulseNs = this.trace.Pulse * 1e9;
            return this.trace.FirstPhysicalFiberCharacteristics.Rbs + 10.0 * Math.Log10((Math.Pow(10.0, height / 5.0) - 1.0) * pulseNs);
        }

        /// <summary>Sets the loss (dB) and attenuation (dB/m) of a section from a line fitted between its cursors.</summary>
        internal void MeasureSection(FiberSection fiberSection)
        {
            Lsa lsa = this.Fit(fiberSection.CursorAIndex, fiberSection.CursorBIndex);
            if (lsa == null || fiberSection.CursorBIndex - fiberSection.CursorAIndex < 2 || fiberSection.Length <= 0)
            {
                fiberSection.Loss = double.NaN;
                fiberSection.Attenuation = double.NaN;
                fiberSection.InvalidAttenuation = true;
                return;
            }
            fiberSection.Loss = At(lsa, fiberSection.CursorAIndex) - At(lsa, fiberSection.CursorBIndex);
            fiberSection.Attenuation = fiberSection.Loss / fiberSection.Length;
            fiberSection.InvalidAttenuation = false;
        }

        /// <summary>The level (dB) of the backscatter at cursor A, from the line fitted before the event; NaN when there is none.</summary>
        internal double CurveLevel(PhysicalEvent physicalEvent)
        {
            Lsa before = this.Fit(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex);
            return before == null ? double.NaN : At(before, physicalEvent.CursorAIndex);
        }

        /// <summary>The level (dB) of the trace at a sample; NaN outside the trace.</summary>
        internal double LevelAt(int index)
        {
            return index >= 0 && index <= this.LastIndex ? this.samples[index] : double.NaN;
        }

        // Rms distance of the samples to the line from its first sample to last.
        private double RmsResidual(Lsa lsa, int last)
        {
            lsa.Errors(lsa.RefIndexForStartPoint, Math.Min(last, this.LastIndex), this.samples);
            return lsa.RmsError;
        }
    }
}
