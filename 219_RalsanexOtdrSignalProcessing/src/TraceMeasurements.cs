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

        /// <summary>Least change (dB) of a step between samples, over the backscatter's own, that marks an event's edge.</summary>
        internal const double EdgeStepMargin = 0.002;

        /// <summary>Fall (dB) between two samples, far steeper than the backscatter's, that marks an event's edge.</summary>
        internal const double EdgeFallThreshold = 0.1;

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

        // The fiber length (m) between two samples.
        private double Spacing
        {
            get { return Math.Abs(this.trace.ConvertSampleIndexToPosition(1) - this.trace.ConvertSampleIndexToPosition(0)); }
        }

        internal int LastIndex
        {
            get { return this.samples.Length - 1; }
        }

        /// <summary>The least squares line over the samples from first to last (both included, clamped to the trace), in index units; under three samples, at the fiber's typical attenuation.</summary>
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
            if (last - first < 2 && !double.IsNaN(this.trace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation))
            {
                // One sample has no slope of its own, and two may stand on an edge's foot: the fiber's typical attenuation.
                lsa.Slope = -this.trace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation * this.Spacing;
            }
            return lsa;
        }

        /// <summary>
        /// The line of the backscatter before an event, from sub-cursor a up to the sample before its edge (which may start
        /// on cursor A's sample or before it), or cursor A's alone when it is sub-cursor a's.
        /// </summary>
        private Lsa FitBefore(int subCursorA, int cursorA)
        {
            int last = Math.Max(subCursorA, cursorA - 1);
            return this.FitBackscatter(ref subCursorA, ref last);
        }

        /// <summary>
        /// The line of the backscatter from first to last, less the samples at either end that stand on an event's edge: a
        /// step to or from them leaves the range's median step by more than five times the steps' median spread and
        /// EdgeStepMargin. First and last become the range fitted.
        /// </summary>
        private Lsa FitBackscatter(ref int first, ref int last)
        {
            first = Math.Max(0, first);
            last = Math.Min(this.LastIndex, last);
            // A sample that rises over the one before it by more than EdgeFallThreshold stands on the next event's edge
            // (backscatter falls), however few the steps are; in a window of fewer than four steps, too few for their median,
            // so does a step that falls by more than EdgeFallThreshold at either end (a line on an event's fall measures no fibre).
            while (last > first && (this.samples[last] - this.samples[last - 1] > EdgeFallThreshold || (last - first < 4 && this.samples[last - 1] - this.samples[last] > EdgeFallThreshold)))
            {
                last--;
            }
            while (last > first && last - first < 4 && this.samples[first] - this.samples[first + 1] > EdgeFallThreshold)
            {
                first++;
            }
            if (last - first >= 4)
            {
                double[] steps = new double[last - first];
                double[] spreads = new double[steps.Length];
                for (int i = first; i < last; i++)
                {
                    steps[i - first] = this.samples[i + 1] - this.samples[i];
                }
                double median = Median(steps);
                for (int i = 0; i < steps.Length; i++)
                {
                    spreads[i] = Math.Abs(steps[i] - median);
                }
                double limit = 5.0 * Median(spreads) + EdgeStepMargin;
                while (last - first > 1 && Math.Abs(this.samples[last] - this.samples[last - 1] - median) > limit)
                {
                    last--;
                }
                while (last - first > 1 && Math.Abs(this.samples[first + 1] - this.samples[first] - median) > limit)
                {
                    first++;
                }
            }
            return this.Fit(first, last);
        }

        private static double Median(double[] values)
        {
            double[] sorted = (double[])values.Clone();
            Array.Sort(sorted);
            return sorted[sorted.Length / 2];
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
            int first = physicalEvent.SubCursorAIndex, edge = Math.Max(first, physicalEvent.CursorAIndex - 1);
            // A window of cursor A's sample alone, that the event's fall has reached (the sample before it, its neighbour's
            // last, stands EdgeFallThreshold higher), is taken at that sample: the level before the fall.
            if (first == physicalEvent.CursorAIndex && first > 0 && this.samples[first - 1] - this.samples[first] > EdgeFallThreshold)
            {
                first = edge = first - 1;
            }
            Lsa before = this.FitBackscatter(ref first, ref edge);
            int afterFirst = physicalEvent.CursorBIndex, afterLast = physicalEvent.SubCursorBIndex;
            // After it, a window of cursor B's sample alone, that the next event's edge raises EdgeFallThreshold over the sample
            // before it, is taken at that sample where it stands past the fall (under the level before), not on a peak.
            if (before != null && afterFirst == afterLast && afterFirst > physicalEvent.CursorAIndex + 1 && afterFirst <= this.LastIndex && this.samples[afterFirst] - this.samples[afterFirst - 1] > EdgeFallThreshold
                && this.samples[afterFirst - 1] < At(before, physicalEvent.CursorAIndex))
            {
                afterFirst = afterLast = afterFirst - 1;
            }
            Lsa after = this.FitBackscatter(ref afterFirst, ref afterLast);
            // A window of one sample that the next event's edge follows, on a fall from the level before (each sample under
            // the one before it), holds a fall that edge cuts short.
            bool cut = afterFirst == afterLast && afterFirst > edge && afterFirst < this.LastIndex && this.samples[afterFirst + 1] - this.samples[afterFirst] > EdgeFallThreshold;
            for (int i = edge + 1; i <= afterFirst && cut; i++)
            {
                cut = this.samples[i] < this.samples[i - 1];
            }
            if (before == null)
            {
                physicalEvent.CurveLevel = double.NaN;
                physicalEvent.Loss = double.NaN;
                physicalEvent.Reflectance = double.NaN;
                return;
            }
            // An event at the trace's first sample has no fiber before it (a long pulse's first sample stands on the launch's
            // rise): its level is the backscatter's after it.
            double level = physicalEvent.CursorAIndex == 0 && after != null ? At(after, 0) : At(before, physicalEvent.CursorAIndex);
            physicalEvent.CurveLevel = level;
            physicalEvent.LocalNoise = this.RmsResidual(before, physicalEvent.CursorAIndex);
            // An event at the end of the trace, or after which the trace has fallen to the noise,
            // has no backscatter after it: it ends the fiber and its loss is unknown.
            if (after == null || physicalEvent.CursorBIndex >= this.LastIndex || this.IsNoiseAfter(physicalEvent, afterLast))
            {
                physicalEvent.Loss = double.NaN;
                physicalEvent.Status |= EventStatus.EndOfFiber;
            }
            else
            {
                // A fall that the end's rise cuts short there is read as CutFall reads it.
                physicalEvent.Loss = cut ? this.CutFall(first, edge, afterFirst, false) : level - At(after, physicalEvent.CursorAIndex);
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
                // A receiver slower than the pulse lowers and widens the peak, keeping its energy: the reflectance is
                // the larger of the peak's and the one of the energy over the backscatter from the edge on (up to the
                // trace's end after a fiber end, else sub-cursor b), which a peak the trace cuts short lowers in turn.
                int last = (physicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber ? this.LastIndex : Math.Min(physicalEvent.SubCursorBIndex, this.LastIndex);
                double energy = 0;
                for (int i = edge + 1; i <= last && (i <= peakIndex || this.samples[i] > At(before, i)); i++)
                {
                    energy += Math.Max(0, Math.Pow(10.0, (this.samples[i] - At(before, i)) / 5.0) - 1.0) * this.trace.SamplingPeriod * 1e9;
                }
                physicalEvent.Reflectance = Math.Max(this.Reflectance(height), this.trace.FirstPhysicalFiberCharacteristics.Rbs + 10.0 * Math.Log10(energy));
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
        /// Whether the trace somewhere in the window after the event (cursor B to the last sample of its fit, which leaves
        /// out a next event's edge) falls within EndOfFiberMargin of the noise floor: the larger of the trace's rms noise
        /// and 0 dB, where the samples stop. The receiver's tail after a fiber end outlasts the window of a short
        /// pulse or a strong reflection: from the window's highest sample on, the trace is followed step by step while
        /// each step falls faster than EndOfFiberFallRate (and by more than ReflectiveThreshold).
        /// </summary>
        private bool IsNoiseAfter(PhysicalEvent physicalEvent, int afterLast)
        {
            int last = Math.Min(afterLast, this.LastIndex);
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
            bool fell = false;
            while (top + step <= this.LastIndex && this.samples[top + step] < this.samples[top] - fall)
            {
                top += step;
                fell = true;
                if (this.samples[top] < floor + EndOfFiberMargin)
                {
                    return true;
                }
            }
            // A tail that falls so up to the trace's last samples, which stop before the noise, ends the fiber too.
            return fell && top + step > this.LastIndex;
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
        /// Sets the loss (dB) and attenuation (dB/m) of a section from a line fitted from its first sample index (past the
        /// event at cursor A) up to the sample before cursor B (the next event's cursor A, which may stand on its edge), the
        /// samples on the edges of the events at its ends left out; the loss is the line's from cursor A to cursor B, with the
        /// fall of an event left unplaced next to the span start at the first sample (fallAtStart) or a fiber end (fallAtEnd),
        /// which it returns.
        /// </summary>
        internal double MeasureSection(FiberSection fiberSection, bool fallAtStart = false, bool fallAtEnd = false)
        {
            int first = fiberSection.CursorAIndex, last = fiberSection.CursorBIndex - 1, start = Math.Max(0, fallAtStart ? first - 1 : first), end = Math.Min(this.LastIndex, last);
            Lsa lsa = this.FitBackscatter(ref first, ref last);
            bool line = lsa != null && last > first;
            while (end > start && this.samples[end] - this.samples[end - 1] > ReflectiveThreshold)
            {
                end--;
            }
            // The fall of an event the analysis could not place, which the span start at the first sample (its level taken
            // after it) and a fiber end (no loss) leave out: the samples before the line over it, those after it under it
            // (with no line, the highest sample over the last), where that edge stands EdgeFallThreshold over the backscatter.
            double fallBefore = 0, fallAfter = 0;
            for (int i = start; i <= end && (fallAtStart || fallAtEnd); i++)
            {
                fallBefore = !line ? Math.Max(fallBefore, this.samples[i] - this.samples[end]) : fallAtStart && i < first ? Math.Max(fallBefore, this.samples[i] - At(lsa, i)) : fallBefore;
                fallAfter = line && fallAtEnd && i > last ? Math.Max(fallAfter, At(lsa, i) - this.samples[i]) : fallAfter;
            }
            // Its edge cut short there by the launch's rise or the end's, it is read as CutFall reads it.
            int top = start;
            for (int i = start; i <= end; i++)
            {
                top = this.samples[i] > this.samples[top] ? i : top;
            }
            fallBefore = fallBefore <= EdgeFallThreshold ? 0 : line ? this.CutFall(first, last, start, true) : this.CutFall(top, top, end, false);
            fallAfter = fallAfter <= EdgeFallThreshold ? 0 : this.CutFall(first, last, end, false);
            double fall = fallBefore + fallAfter;
            if (!line || fiberSection.Length <= 0)
            {
                // A section with no line of its own keeps that fall alone, the fiber under it left to the trace's attenuation
                // (RebuildSections).
                fiberSection.Loss = fall > 0 && fiberSection.Length > 0 ? fall : double.NaN;
                fiberSection.Attenuation = fiberSection.Loss / fiberSection.Length;
                fiberSection.InvalidAttenuation = true;
                return fall;
            }
            fiberSection.Loss = At(lsa, this.IndexOf(fiberSection.CursorA)) - At(lsa, fiberSection.CursorBIndex) + fall;
            fiberSection.Attenuation = fiberSection.Loss / fiberSection.Length;
            fiberSection.InvalidAttenuation = false;
            return fall;
        }

        /// <summary>
        /// The fall (dB) of an event's edge from the backscatter over lineFirst to lineLast to the sample cut: the backscatter
        /// after the fall (levelAfter; the launch's rise hides the edge's start, before cut) or before it (a fiber end's rise
        /// hides the edge's end, after cut). Its level is taken at its sample nearest the edge, or the one before that where
        /// it holds three (the nearest may stand on the edge's foot), and followed at the fiber's typical attenuation (a line
        /// near the launch is bent by it). Each sample sees of the whole fall the part StepResponse gives at its place on the
        /// edge: the ratio of the two samples nearest the hidden part gives that place, and the nearest one the whole fall;
        /// next to a sample that sees none of it, the nearest stands where the fall first shows.
        /// </summary>
        private double CutFall(int lineFirst, int lineLast, int cut, bool levelAfter)
        {
            int trim = lineLast > lineFirst ? 1 : 0, end = levelAfter ? lineFirst + trim : lineLast - trim;
            Lsa lsa = this.Fit(end, end);
            int first = Math.Max(0, levelAfter ? cut : lineLast), last = Math.Min(this.LastIndex, levelAfter ? lineFirst : cut);
            Func<int, double> part = i => i < first || i > last ? 0.0 : levelAfter ? Math.Pow(10.0, (this.samples[i] - At(lsa, i)) / 5.0) - 1.0 : 1.0 - Math.Pow(10.0, (this.samples[i] - At(lsa, i)) / 5.0);
            double seen = 0;
            for (int i = first; i <= last; i++)
            {
                seen = Math.Max(seen, part(i));
            }
            double nearest = part(cut), next = Math.Max(0.0, part(levelAfter ? cut + 1 : cut - 1));
            double steps = 299792458.0 * this.trace.Pulse / (2.0 * this.trace.FirstPhysicalFiberCharacteristics.Ior) / this.Spacing;
            double low = 0, high = steps + 1;
            bool shaped = nearest > 0 && steps > 0 && steps < double.PositiveInfinity;
            for (int k = 0; k < 50 && shaped; k++)
            {
                double place = (low + high) / 2;
                if (StepResponse(place, steps) < next / nearest * StepResponse(place + 1, steps))
                {
                    low = place;
                }
                else
                {
                    high = place;
                }
            }
            double whole = shaped ? Math.Max(seen, nearest / StepResponse(high + 1, steps)) : seen;
            return levelAfter ? 5.0 * Math.Log10(1.0 + whole) : -5.0 * Math.Log10(1.0 - (whole < 1.0 ? whole : seen));
        }

        /// <summary>
        /// The part (0 to 1) of a step in the backscatter that a sample sees, place samples after the last sample that sees
        /// none of it: the pulse's length (steps samples) and the sample's own spread it, each evenly.
        /// </summary>
        private static double StepResponse(double place, double steps)
        {
            double shorter = Math.Min(steps, 1.0), longer = Math.Max(steps, 1.0);
            if (place <= 0)
            {
                return 0;
            }
            if (place >= shorter + longer)
            {
                return 1;
            }
            if (place < shorter)
            {
                return place * place / (2 * shorter * longer);
            }
            if (place <= longer)
            {
                return (place - shorter / 2) / longer;
            }
            return 1 - (shorter + longer - place) * (shorter + longer - place) / (2 * shorter * longer);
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
