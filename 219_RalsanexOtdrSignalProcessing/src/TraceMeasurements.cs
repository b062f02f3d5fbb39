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

        /// <summary>
        /// Rate (dB/s) faster than any backscatter falls at, at which the receiver's tail after a fiber end falls to the
        /// noise, and the shortest step (s) over which that fall is taken (else a pulse width).
        /// </summary>
        internal const double EndOfFiberFallRate = 1e6, EndOfFiberFallStep = 100e-9;

        private SinglePulseTrace trace;
        private double[] samples = new double[0];
        private readonly BidirectionalTraceMeasurements cumulative = new BidirectionalTraceMeasurements();

        /// <summary>Measurements of no trace yet; Trace sets it.</summary>
        public TraceMeasurements()
        {
        }

        public TraceMeasurements(SinglePulseTrace trace)
        {
            if (trace == null)
            {
                throw new ArgumentNullException("trace");
            }
            this.Trace = trace;
        }

        /// <summary>The trace measured.</summary>
        public SinglePulseTrace Trace
        {
            get { return this.trace; }
            set
            {
                this.trace = value;
                this.samples = value == null ? new double[0] : (value.Samples ?? new double[0]);
            }
        }

        /// <summary>Whether the span start and span end events count in the cumulative loss.</summary>
        public bool IncludeSpanStart
        {
            get { return this.cumulative.IncludeSpanStart; }
            set { this.cumulative.IncludeSpanStart = value; }
        }

        public bool IncludeSpanEnd
        {
            get { return this.cumulative.IncludeSpanEnd; }
            set { this.cumulative.IncludeSpanEnd = value; }
        }

        /// <summary>The loss (dB) from the span start up to and with the event, adding each event of the table in turn; NaN outside the span.</summary>
        public double AddCumulativeLoss(Event eventToAdd, EventCollection eventCollection)
        {
            return this.cumulative.AddCumulativeLoss(eventToAdd, eventCollection);
        }

        /// <summary>Starts the cumulative loss again from 0.</summary>
        public void ResetCumulativeLoss()
        {
            this.cumulative.ResetCumulativeLoss();
        }

        private int IndexOf(double position)
        {
            return Math.Max(0, Math.Min(this.LastIndex, this.trace.ConvertPositionToSampleIndex(position)));
        }

        /// <summary>The loss (dB) of the fiber between two positions (m), from a line fitted to the trace between them.</summary>
        public double ComputeSectionLoss(double positionA, double positionB)
        {
            Lsa lsa = this.Fit(this.IndexOf(positionA), this.IndexOf(positionB));
            return lsa == null ? double.NaN : At(lsa, this.IndexOf(positionA)) - At(lsa, this.IndexOf(positionB));
        }

        /// <summary>The attenuation (dB/m) of the fiber between two positions (m).</summary>
        /// <summary>The attenuation between two positions, as ComputeSectionAttenuation gives it.</summary>
        public double ComputeAttenuation(double positionA, double positionB)
        {
            return this.ComputeSectionAttenuation(positionA, positionB);
        }

        /// <summary>The lowest injection level expected for the trace (the exchange model's window, 216's Converter).</summary>
        public double GetMinimumExpectedInjectionLevel()
        {
            return Ralsanex.Otdr.Cidm.Converter.GetMinimumExpectedInjectionLevel(this.Trace);
        }

        /// <summary>The highest injection level expected for the trace (the exchange model's window, 216's Converter).</summary>
        public double GetMaximumExpectedInjectionLevel()
        {
            return Ralsanex.Otdr.Cidm.Converter.GetMaximumExpectedInjectionLevel(this.Trace);
        }

        public double ComputeSectionAttenuation(double positionA, double positionB)
        {
            double length = positionB - positionA;
            return length > 0 ? this.ComputeSectionLoss(positionA, positionB) / length : double.NaN;
        }

        /// <summary>
        /// The loss (dB) of an event between markers A and B (m): the line fitted before it (sub-marker A to A) less
        /// the line fitted after it (B to sub-marker B), both taken at marker A.
        /// </summary>
        public double ComputeSpliceLoss(double subMarkerA, double markerA, double markerB, double subMarkerB)
        {
            Lsa before = this.Fit(this.IndexOf(subMarkerA), this.IndexOf(markerA));
            Lsa after = this.Fit(this.IndexOf(markerB), this.IndexOf(subMarkerB));
            if (before == null || after == null)
            {
                return double.NaN;
            }
            return At(before, this.IndexOf(markerA)) - At(after, this.IndexOf(markerA));
        }

        /// <summary>
        /// The reflectance (dB) of the highest peak between markers A and B (m) over the backscatter fitted from
        /// sub-marker A to A; computed is false (and the value NaN) when no peak stands over it.
        /// </summary>
        public double ComputeReflectancePeak(double subMarkerA, double markerA, double markerB, out bool computed)
        {
            return this.ComputeReflectancePeakValue(subMarkerA, markerA, markerB, out computed);
        }

        /// <summary>
        /// The three-point reflectance (dB) between the markers, as <see cref="ComputeReflectancePeak"/>; lowerThan50Db tells
        /// a computed reflectance under -50 dB.
        /// </summary>
        public double ComputeReflectance(double subMarkerA, double markerA, double markerB, out bool lowerThan50Db)
        {
            double reflectance = this.ComputeReflectancePeakValue(subMarkerA, markerA, markerB, out bool computed);
            lowerThan50Db = computed && reflectance < -50.0;
            return reflectance;
        }

        private double ComputeReflectancePeakValue(double subMarkerA, double markerA, double markerB, out bool computed)
        {
            computed = false;
            Lsa before = this.FitBefore(this.IndexOf(subMarkerA), this.IndexOf(markerA));
            if (before == null)
            {
                return double.NaN;
            }
            double level = At(before, this.IndexOf(markerA));
            double peak = double.NegativeInfinity;
            for (int i = this.IndexOf(markerA); i <= this.IndexOf(markerB); i++)
            {
                peak = Math.Max(peak, this.samples[i]);
            }
            double height = peak - level;
            if (!(height > 0))
            {
                return double.NaN;
            }
            computed = true;
            return this.Reflectance(height);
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

        /// <summary>
        /// The line of the backscatter before an event, from sub-cursor a up to the sample before cursor A (cursor A's own
        /// sample may already stand on the event's edge), or cursor A's alone when it is sub-cursor a's.
        /// </summary>
        private Lsa FitBefore(int subCursorA, int cursorA)
        {
            return this.Fit(subCursorA, Math.Max(subCursorA, cursorA - 1));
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
            Lsa before = this.FitBefore(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex);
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
        /// and 0 dB, where the samples stop. The receiver's tail after a fiber end outlasts the window of a short
        /// pulse or a strong reflection: from the window's highest sample on, the trace is followed step by step while
        /// each step falls faster than EndOfFiberFallRate (and by more than ReflectiveThreshold).
        /// </summary>
        private bool IsNoiseAfter(PhysicalEvent physicalEvent)
        {
            int last = Math.Min(physicalEvent.SubCursorBIndex, this.LastIndex);
            double floor = double.IsNaN(this.trace.RmsNoise) ? 0.0 : Math.Max(0.0, this.trace.RmsNoise);
            int step = Math.Max(1, (int)Math.Ceiling(Math.Max(this.trace.Pulse, EndOfFiberFallStep) / this.trace.SamplingPeriod));
            double fall = Math.Max(ReflectiveThreshold, EndOfFiberFallRate * step * this.trace.SamplingPeriod);
            int top = Math.Max(0, physicalEvent.CursorAIndex);
            for (int i = Math.Max(0, physicalEvent.CursorBIndex); i <= last; i++)
            {
                if (this.samples[i] < floor + EndOfFiberMargin)
                {
                    return true;
                }
                top = this.samples[i] > this.samples[top] ? i : top;
            }
            while (top + step <= this.LastIndex && this.samples[top + step] < this.samples[top] - fall)
            {
                top += step;
                if (this.samples[top] < floor + EndOfFiberMargin)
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
        /// <summary>
        /// The optical return loss (dB) of the fiber between markers A and B (m): the power the samples return, each the
        /// backscatter of a pulse at marker A's level (Rbs, dB for 1 ns, times the pulse) scaled by its height over that
        /// level (5 dB per decade, as <see cref="Reflectance"/> reads it) and by the fiber length it covers over the
        /// pulse's length; NaN when the markers hold no samples.
        /// </summary>
        public double ComputeOrl(double positionA, double positionB)
        {
            int first = this.IndexOf(Math.Min(positionA, positionB));
            int last = this.IndexOf(Math.Max(positionA, positionB));
            if (this.samples.Length == 0 || last <= first)
            {
                return double.NaN;
            }
            double pulseNs = this.trace.Pulse * 1e9;
            double ior = this.trace.FirstPhysicalFiberCharacteristics.Ior;
            double pulseLength = 299792458.0 * this.trace.Pulse / (2.0 * ior);
            double spacing = Math.Abs(this.trace.ConvertSampleIndexToPosition(1) - this.trace.ConvertSampleIndexToPosition(0));
            if (!(pulseLength > 0) || !(spacing > 0))
            {
                return double.NaN;
            }
            double backscatter = Math.Pow(10.0, (this.trace.FirstPhysicalFiberCharacteristics.Rbs + 10.0 * Math.Log10(pulseNs)) / 10.0);
            double returned = 0;
            for (int i = first; i <= last; i++)
            {
                returned += backscatter * Math.Pow(10.0, (this.samples[i] - this.samples[first]) / 5.0) * spacing / pulseLength;
            }
            return returned > 0 ? -10.0 * Math.Log10(returned) : double.NaN;
        }

        internal double Reflectance(double height)
        {
            double pulseNs = this.trace.Pulse * 1e9;
            return this.trace.FirstPhysicalFiberCharacteristics.Rbs + 10.0 * Math.Log10((Math.Pow(10.0, height / 5.0) - 1.0) * pulseNs);
        }

        /// <summary>
        /// Sets the loss (dB) and attenuation (dB/m) of a section from a line fitted between its cursors; cursor B's
        /// sample, the next event's first, is left out of the fit (a reflection already rises there).
        /// </summary>
        internal void MeasureSection(FiberSection fiberSection)
        {
            Lsa lsa = this.Fit(fiberSection.CursorAIndex, fiberSection.CursorBIndex - 1);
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
            Lsa before = this.FitBefore(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex);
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
