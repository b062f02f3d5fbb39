using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.OtdrDllSim;

using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.SignalProcessing.Monitoring;


namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    /// Keeps the ranges and tolerances fixed by the constructor, plus fields that later steps
    /// overwrite, so the result of a call depends on which steps ran before it on the same
    /// instance.
    /// </summary>
    public class OlmLinePositionCompensation
    {
        /// <summary>
        /// Closed interval of doubles. IsInRange includes both ends. While either bound is NaN
        /// every comparison is false, so a default Range contains no value until its bounds are
        /// set.
        /// </summary>
        public class Range
        {
            private double min;
            private double max;

            public Range()
            {
                this.min = double.NaN;
                this.max = double.NaN;
            }
            public Range(double min, double max)
            {
                this.min = min;
                this.max = max;
            }

            public double Min { get { return min; } set { min = value; } }
            public double Max { get { return max; } set { max = value; } }
            public double Delta { get { return max - min; } }
            public bool IsInRange(double x)
            {
                return (x >= min && x <= max);
            }
            /// <summary>
            /// Widens the interval to include x. The default NaN bounds go through DspTools.Min and
            /// DspTools.Max, so those methods decide how the first value replaces NaN.
            /// </summary>
            public void Update(double x)
            {
                min = DspTools.Min(x, min);
                max = DspTools.Max(x, max);
            }
        }

        /// <summary>
        /// Straight line used as a position map: measured = (reference + Offset) * Slope. A default
        /// Line has NaN slope and offset, which IsNan reports as no estimate. The class is also
        /// reused as a plain pair of tolerances.
        /// </summary>
        public class Line
        {
            private double slope;
            private double offset;
            private int count;
            private int unmatchedRefl;
            private double penality;

            public double Slope { get { return slope; } set { slope = value; } }
            public double Offset { get { return offset; } set { offset = value; } }
            public int Count { get { return count; } set { count = value; } }
            public int UnmatchedReflectances { get { return unmatchedRefl; } set { unmatchedRefl = value; } }
            public double Penality { get { return penality; } set { penality = value; } }

            public Line()
            {
                this.slope = double.NaN;
                this.offset = double.NaN;
            }
            public Line(double slope, double offset)
            {
                this.slope = slope;
                this.offset = offset;
            }

            /// <summary>
            /// Maps a reference position to a measured one, adding the offset before scaling. With
            /// slope 1.001 and offset 2, a reference at 1000 maps to 1002 * 1.001 = 1003.002.
            /// </summary>
            public double Value(double x)
            {
                return (x + offset) * slope;
            }

            /// <summary>
            /// Inverse of Value in coordinates centered on medianPosition: subtract the median,
            /// undo the scale, remove the offset, then add the median back. Example: slope 1.0002,
            /// offset 0.5, median 5000 and measured 5100.57 give 100.57 / 1.0002 - 0.5 + 5000 ≈
            /// 5100.05. Checking with Value on the centered 100.05 gives (100.05 + 0.5) * 1.0002 ≈
            /// 100.57. With median 0 it is the plain inverse of Value.
            /// </summary>
            public double ReversedValue(double x, double medianPosition)
            {
                return (x - medianPosition) / slope - offset + medianPosition;
            }
            /// <summary>
            /// True when either parameter is NaN. Callers treat that as no usable estimate and
            /// leave positions unchanged.
            /// </summary>
            public bool IsNan()
            {
                return (double.IsNaN(offset) || double.IsNaN(slope));
            }

        }
        private LinkElementCollection refLinkElements;
        private LinkElementCollection linkElements;

        private const double maxDilatation = 0.0003;

        /// <summary>
        /// Candidate lines from pairwise voting are kept only when their slope lies in this range,
        /// 0.8 to 1.2 after construction.
        /// </summary>
        private OlmLinePositionCompensation.Range slopeRange;
        /// <summary>
        /// Offset limits, -10 to 10, applied to the same candidate lines.
        /// </summary>
        private OlmLinePositionCompensation.Range offsetRange;
        /// <summary>
        /// Gates the final correction: a fitted offset outside -10 to 10 is recorded but not
        /// applied. Its Max plus 6 also bounds the nearest-reflectance search when only one
        /// reference Hrd exists.
        /// </summary>
        private OlmLinePositionCompensation.Range dilatationOffsetRange;
        /// <summary>
        /// Holds two tolerances rather than a position map. Slope, 1e-3, is the slope bin width in
        /// EstimateLine and a per-distance term in CorrectTamOffset. Offset, 0.5, is the offset bin
        /// width and a fixed term of the TotalAbsorptionMode match uncertainty.
        /// </summary>
        private OlmLinePositionCompensation.Line tolerance;

        /// <summary>
        /// Offset from the latest estimate. ConstructGroups shifts measured positions by it when
        /// looking for candidates. RegressGroup seeds the minimizer with it and overwrites it
        /// whenever a combination fits better, so later combinations start from the best offset so
        /// far.
        /// </summary>
        private double computedOffset;
        private double computedSlope;

        /// <summary>
        /// Beginning median position of reference link
        /// </summary>
        private double medianPosition;
        /// <summary>
        /// Midpoint used to center the combination currently being fitted; it becomes
        /// medianPosition only if that combination gives the lowest error.
        /// </summary>
        private double medianPositionTemp; // used temporaly 

        /// <summary>
        /// Rows of (source, target) positions for one combination, centered on medianPositionTemp,
        /// with NaN where a side is missing. It is a field because LinearRegressionError reads it,
        /// and the minimizer calls that method with only the two line parameters.
        /// </summary>
        private double[,] positionPairsForRegression;
        /// <summary>
        /// Set by EstimateLine: false when the fullest vote bin holds exactly one line, true
        /// otherwise. Each HrdPossiblePairs copies it on construction and, when it is true, applies
        /// an extra relative-distance test.
        /// </summary>
        private bool offsetFound;

        /// <summary>
        /// Fixes the search ranges and bin widths. computedOffset, medianPosition and offsetFound
        /// start at their defaults of zero and false.
        /// </summary>
        public OlmLinePositionCompensation()
        {
            this.slopeRange = new OlmLinePositionCompensation.Range(0.8,1.2);
            this.offsetRange = new OlmLinePositionCompensation.Range(-10, 10);
            this.dilatationOffsetRange = new OlmLinePositionCompensation.Range(-10, 10);
            double tol = 1E-3;
            this.tolerance = new OlmLinePositionCompensation.Line(tol, 0.5);
        }

        public double ComputedOffset
        {
            get { return computedOffset; }
            set { computedOffset = value; }
        }

        public LinkElementCollection RefLinkElements
        {
            get { return refLinkElements; }
            set { refLinkElements = value; }
        }
        public LinkElementCollection LinkElements
        {
            get { return linkElements; }
            set { linkElements = value; }
        }
        
        /// <summary>
        /// Corrects the measured positions in place for the first installed Hrd variety, and
        /// records the fitted offset and slope on the link result for that Hrd's reflective
        /// wavelength. With one reference element of that Hrd it uses a pure shift; with more it
        /// estimates a line and refines it by regression over pairings. Positions change only when
        /// the line has no NaN and its offset lies in dilatationOffsetRange.
        /// </summary>
        public void CorrectLinkDilatation(OlmMeasurement olmMeasure, LinkElementCollection measurementLinkElements)
        {
            // Only the first entry of the installed variety is used. It is indexed directly, so at
            // least one variety must be returned.
            var refHrd = LinkElementCollectionTools.GetInstalledHrdTypeVariety(olmMeasure.LinkElements);
            LinkElementCollection refHrdLinkElements = LinkElementCollectionTools.GetAllElementWithHrd(olmMeasure.LinkElements,refHrd[0], true);
            LinkResult firstOlmLinkResult = olmMeasure.LinkResults.FindByWavelength(refHrd[0].ReflectiveWavelength,true);
            
            OlmLinePositionCompensation.Line estimationLine = new OlmLinePositionCompensation.Line();

            // A single reference Hrd cannot determine a slope, so the nearest measured Reflectance
            // element gives a pure shift with slope 1.
            if (refHrdLinkElements.Count == 1)
            {
                double distanceToMatch = double.PositiveInfinity;
                LinkElement firstHrdMatch = null;
                foreach (LinkElement se in measurementLinkElements)
                {
                    if (se.Type == LinkElementType.Reflectance)
                    {
                        double distance = Math.Abs(se.Position - refHrdLinkElements[0].Position);
                        // Only elements closer than dilatationOffsetRange.Max + 6 (16 with the
                        // constructor's range) can match. The strict less-than keeps the earliest
                        // of equally close elements.
                        if (distance < distanceToMatch && distance < dilatationOffsetRange.Max + 6)
                        {
                            distanceToMatch = distance;
                            firstHrdMatch = se;
                        }
                    }
                }
                // Example: a reference Hrd at 1200 and the nearest reflectance at 1203.4 give
                // offset 3.4 and slope 1. With slope 1 the median cancels in ReversedValue, so
                // each measured position simply moves by -3.4.
                if (firstHrdMatch != null)
                {
                    estimationLine.Offset = firstHrdMatch.Position - refHrdLinkElements[0].Position;
                    estimationLine.Slope = 1.0;
                }
                else
                {
                    // Without a match the method returns before the link result is written, so its
                    // compensation values stay as they were.
                    return;
                }
            }
            else
            {                
                // The first estimate uses every element of both collections, not only the Hrd
                // ones.
                estimationLine = ComputeFirstEstimationLine(refHrdLinkElements, measurementLinkElements);
                 
                // A NaN first offset falls back to 0, so the candidate window in ConstructGroups
                // is centered on the unshifted positions.
                computedOffset = double.IsNaN(estimationLine.Offset) ? 0.0 : estimationLine.Offset;
                // Must follow ComputeFirstEstimationLine, because each HrdPossiblePairs built here
                // copies the offsetFound flag that EstimateLine has just set.
                List<OlmLinePositionCompensation.HrdGroup> groups = this.ConstructGroups(refHrdLinkElements, measurementLinkElements, refHrd[0]);

                List<OlmLinePositionCompensation.HrdPair> bestMatchingPairs;

                // RegressGroup replaces the first estimate and also sets medianPosition, which the
                // correction loop below passes to ReversedValue.
                estimationLine = RegressGroup(groups, out bestMatchingPairs);
            }

            // The result is recorded before the checks below, so a NaN or out-of-range estimate is
            // still stored even though no position moves.
            firstOlmLinkResult.PositionCompensationOffset = estimationLine.Offset;
            firstOlmLinkResult.PositionCompensationSlope = estimationLine.Slope;

            if (estimationLine.IsNan())
                return;
            if (!this.dilatationOffsetRange.IsInRange(estimationLine.Offset))
                return;

            // Every measured element, not only Hrd ones, is mapped back to the reference scale. An
            // attached Hrd receives the same position so the two stay equal.
            foreach (LinkElement le in measurementLinkElements)
            {
                le.Position = estimationLine.ReversedValue(le.Position, this.medianPosition);
                if (le.Hrd != null)
                {
                    le.Hrd.Position = le.Position;
                }

            }
        }

        /// <summary>
        /// Performs the same correction using one EstimateLine vote over the two collections and no
        /// regression; the line is inverted with median 0.
        /// </summary>
        private void CorrectLinkDilatationOLD(LinkElementCollection referenceLinkElements, LinkElementCollection measurementLinkElements)
        {
            OlmLinePositionCompensation.Line estimationLine = this.EstimateLine(referenceLinkElements, measurementLinkElements);
            // Sanity check of result
            if (estimationLine.IsNan())
                return;
            if (!this.dilatationOffsetRange.IsInRange(estimationLine.Offset))
                return;

            // Correct position link
            foreach (LinkElement le in measurementLinkElements)
            {
                le.Position = estimationLine.ReversedValue(le.Position, 0.0);
                if (le.Hrd != null)
                {
                    le.Hrd.Position = le.Position;
                }

            }
        }

        /// <summary>
        /// Locates the reference TotalAbsorptionMode element in the measurement and returns its
        /// measured position minus its reference position, or NaN when the reference has no such
        /// element. The first measured TotalAbsorptionMode element is retyped to Splice. Then
        /// either the element nearest the predicted position becomes TotalAbsorptionMode, or a new
        /// element is inserted at that position and measured from traces.
        /// </summary>
        public double CorrectTamOffset(LinkElementCollection referenceLinkElements, LinkElementCollection measurementLinkElements, SinglePulseTraceCollection traces)
        {
            // Find TAM
            LinkElement tam = null;
            LinkElementCollection refSubset = new LinkElementCollection();
            foreach (LinkElement le in referenceLinkElements)
            {
                // Every TotalAbsorptionMode element overwrites tam, while refSubset starts at the
                // first one. With a single such element both start at the same place.
                if (le.Type == LinkElementType.TotalAbsorptionMode)
                    tam = le;
                if (tam != null)
                    refSubset.Add(le);
            }
            if (tam == null)
                return double.NaN;
            // Find TAM into measurement
            LinkElement tamMatch = null;
            foreach (LinkElement le in measurementLinkElements)
            {
                if (le.Type == LinkElementType.TotalAbsorptionMode)
                {
                    tamMatch = le;
                    // Retyped so that the type is decided again below from the predicted position.
                    tamMatch.Type = LinkElementType.Splice;
                    break;
                }
            }

            // Extract measurement sublink after TAM
            int indexOftamMatch = Math.Max(0,measurementLinkElements.IndexOf(tamMatch));
            // The measured sublist starts at the matched element. When none was found, the index
            // is clamped to 0 and the whole measurement is used.
            LinkElementCollection after = new LinkElementCollection();
            for (int i = indexOftamMatch; i < measurementLinkElements.Count; i++)
            {
                after.Add(measurementLinkElements[i]);
            }
            // Estimate position line
            OlmLinePositionCompensation.Line estimationLine = EstimateLine(refSubset, after);

            // Compute theorical position of TAM match
            double positionOfMatch = estimationLine.Value(tam.Position);

            // To avoid tam with small reflectances, match the closest link element on measurement
            double distanceToMatch = double.MaxValue;
            LinkElement elementToMatch = null;
            // The scan stops as soon as the distance grows, so it finds the nearest element only
            // when measurement positions are in ascending order.
            foreach (LinkElement le in measurementLinkElements)
            {
                if (Math.Abs(le.Position - positionOfMatch) < distanceToMatch)
                {
                    distanceToMatch = Math.Abs(le.Position - positionOfMatch);
                    elementToMatch = le;
                }
                if (Math.Abs(le.Position - positionOfMatch) > distanceToMatch)
                {
                    break;
                }
            }
            
            // The allowed distance grows with position. With a prediction at 2000 it is 0.5 + 2000
            // * 0.001 = 2.5, plus the estimated slope times
            // MultiPulseEventMatching.GetPositionTolerance(tam).
            double matchUncertainty = this.tolerance.Offset + positionOfMatch*this.tolerance.Slope + estimationLine.Slope*MultiPulseEventMatching.GetPositionTolerance(tam);
            if (!MultiPulseEventMatching.CheckEventPositionMatch(elementToMatch, positionOfMatch, matchUncertainty))
            {
                LinkElement tmp = new LinkElement();
                tmp.Position = positionOfMatch;
                tmp.Type = LinkElementType.TotalAbsorptionMode;
                // tmp only supplies a Status value for the inserted element. positionOfMatch stays
                // the predicted position, so the returned offset is the predicted one.
                LinkElement linkElement = OlmAnalysis.InsertAndMeasureElement(measurementLinkElements, positionOfMatch, LinkElementType.TotalAbsorptionMode, tmp.Status, traces);
            }
            else
            {
                // An existing element that is close enough takes the type, and its measured
                // position replaces the prediction in the returned offset.
                elementToMatch.Type = LinkElementType.TotalAbsorptionMode;
                positionOfMatch = elementToMatch.Position;
            }
            // Positive when the element lies further along in the measurement than in the
            // reference.
            return positionOfMatch - tam.Position;
        }

        /// <summary>
        /// Every pair of x points is combined with every pair of y points, so the cost grows with
        /// the square of both lengths. Each combination defines a line through the two midpoints,
        /// in coordinates centered on the median of x. Lines within slopeRange and offsetRange vote
        /// into a grid with cells tolerance.Slope by tolerance.Offset wide. The fullest cell gives
        /// the line and sets offsetFound; if no cell holds two lines, the candidate with the
        /// smallest absolute offset is taken. The local medianPosition shadows the field, which
        /// stays unchanged.
        /// </summary>
        private Line EstimateLine(double[] x, double[] y)
        {

            double medianPosition = DspTools.Median(x);

            List<Line> lines = new List<Line>();
            for (int i = 0; i < x.Length; i++)
            {
                for (int j = 0; j < y.Length; j++)
                {
                    for (int k = i + 1; k < x.Length; k++)
                    {
                        for (int l = j + 1; l < y.Length; l++)
                        {
                            double dx = x[i] - x[k];
                            double dy = y[j] - y[l];

                            Line line = new Line();
                            // Differences are taken in index order, so sorted ascending inputs
                            // give positive slopes. Equal x values give an infinite or NaN slope,
                            // which the range check rejects.
                            line.Slope = dy / dx;
                            // The offset makes the line pass through the midpoint pair: in
                            // centered terms, offset = mean of the two y values / slope - mean of
                            // the two x values. Example with median 0: x at 100 and 200 and y at
                            // 101 and 202 give slope 1.01 and offset 0.5 * (303 / 1.01 - 300) = 0.
                            line.Offset = +0.5 * ((y[j] + y[l] - 2.0 * medianPosition) / line.Slope - (x[i] + x[k] - 2.0 * medianPosition));
                            if (this.slopeRange.IsInRange(line.Slope) && this.offsetRange.IsInRange(line.Offset))
                                lines.Add(line);
                        }
                    }
                }
            }

            // Search optimal
            Range slopeRange = new Range();
            // Bounds of the accepted slopes and offsets; the vote grid spans exactly these ranges.
            Range offsetRange = new Range();
            double[,] lineArray = new double[2, lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                Line l = lines[i];
                slopeRange.Update(l.Slope);
                offsetRange.Update(l.Offset);
                lineArray[0, i] = l.Slope;
                lineArray[1, i] = l.Offset;
            }

            double deltaSlopes = slopeRange.Delta;
            double deltaOffsets = offsetRange.Delta;
            // Number of bins along each axis, rounded up. Example: offsets from -2 to 3 give 5 /
            // 0.5 = 10 bins, with indices 0 to 9.
            double deltaSlopesTol = Math.Ceiling(deltaSlopes / this.tolerance.Slope);
            double deltaOffsetsTol = Math.Ceiling(deltaOffsets / this.tolerance.Offset);

            Accumulator accumulator = new Accumulator();
            for (int i = 0; i < lines.Count; i++)
            {
                Line l = lines[i];
                // Scales each value onto 0 to bins-1 and rounds. With the offsets above, offset 1
                // gives round(3 / 5 * 9) = round(5.4) = 5.
                int slopeIndex = (int)Math.Round((l.Slope - slopeRange.Min) / deltaSlopes * (deltaSlopesTol-1));
                int offsetIndex = (int)Math.Round((l.Offset - offsetRange.Min) / deltaOffsets * (deltaOffsetsTol-1));
                accumulator.Increment(slopeIndex, offsetIndex);

            }

            Line estimationLine = null;

            // A best count of 1 means no two candidate lines agreed within one bin, so the
            // smallest shift is preferred over the vote.
            if (accumulator.MaxCount == 1)
            {
                double minOffset = double.PositiveInfinity;
                for (int i = 0; i < lines.Count; i++)
                {
                    Line l = lines[i];
                    if (Math.Abs(l.Offset) < minOffset)
                    {
                        minOffset = Math.Abs(l.Offset);
                        estimationLine = l;
                    }
                }
                this.offsetFound = false;
            }
            else
            {
                this.offsetFound = true;
                // Converts the winning bin back to values with the inverse of the index scaling,
                // giving the bin's grid point rather than an average of its lines. Offset bin 5
                // from the example above becomes 5 / 9 * 5 - 2 ≈ 0.78.
                estimationLine = new Line(accumulator.MaxRow / (deltaSlopesTol - 1) * deltaSlopes + slopeRange.Min, accumulator.MaxColumn / (deltaOffsetsTol - 1) * deltaOffsets + offsetRange.Min);
            }

            return estimationLine;
        }

        /// <summary>
        /// Builds the position arrays of both collections and passes them to the array
        /// overload.
        /// </summary>
        private Line EstimateLine(LinkElementCollection xLinkCollection, LinkElementCollection yLinkCollection)
        {
            // Create x array
            double[] x = new double[xLinkCollection.Count];
            // Positions are copied in collection order; the arrays are not sorted here.
            for (int i = 0; i < x.Length; i++)
            {
                x[i] = xLinkCollection[i].Position;
            }
            double[] y = new double[yLinkCollection.Count];
            for (int i = 0; i < y.Length; i++)
            {
                y[i] = yLinkCollection[i].Position;
            }
            return (EstimateLine(x, y));


        }
        /// <summary>
        /// Lazy variant of the pair enumeration in EstimateLine, yielding candidate lines one at a
        /// time. It keeps only pairs that span more than 50 on both sides, and whose matched points
        /// each lie within 100 of each other. The offset is computed without median centering.
        /// </summary>
        private IEnumerable<Line> CombinationsEnumerator(double[] x, double[] y)
        {
            for (int i = 0; i < x.Length; i++)
            {
                for (int j = 0; j < y.Length; j++)
                {
                    for (int k = i + 1; k < x.Length; k++)
                    {
                        for (int l = j + 1; l < y.Length; l++)
                        {
                            double dx = x[i] - x[k];
                            double dy = y[j] - y[l];

                            double dos = x[i] - y[j];
                            double dod = x[k] - y[l];
                            if (Math.Abs(dx) > 50 && Math.Abs(dy) > 50 && Math.Abs(dos) < 100.0 && Math.Abs(dod) < 100.0)
                            {
                                Line line = new Line();
                                line.Slope = dy / dx;
                                line.Offset = 0.5 * ((y[j] + y[l]) / line.Slope - (x[i] + x[k]));
                                if (this.slopeRange.IsInRange(line.Slope) && this.offsetRange.IsInRange(line.Offset))
                                    yield return line;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Function to compute possible combinations of reference and measurement Hrd
        /// </summary>
        /// <param name="linkElementsSource"> Reference link</param>
        /// <param name="linkElementTarget"> Link to correct</param>
        /// <param name="hrdType">Type of Hrd considerated</param>
        private List<OlmLinePositionCompensation.HrdGroup> ConstructGroups(LinkElementCollection linkElementsSource, LinkElementCollection linkElementTarget, Hrd hrdType)
        {
            // Builds one HrdPossiblePairs per reference element carrying an Hrd of hrdType; each
            // lists the measured elements within 2.5 of the source after computedOffset is
            // removed. Consecutive sources that share a candidate target merge into one HrdGroup,
            // so separate regions of the link are paired independently. A group with more sources
            // than targets gains a null target for each source, meaning that source may stay
            // unmatched. At least one source is needed, since the first list entry is read
            // directly.
            List<OlmLinePositionCompensation.HrdPossiblePairs> hrdPossiblePairsList = new List<OlmLinePositionCompensation.HrdPossiblePairs>();
            List<OlmLinePositionCompensation.HrdGroup> groups = new List<OlmLinePositionCompensation.HrdGroup>();

            foreach (LinkElement sourceReferenceHrd in LinkElementCollectionTools.GetAllElementWithHrd(linkElementsSource, hrdType, true))
            {
                OlmLinePositionCompensation.HrdPossiblePairs tmpHrdPossiblePairs = new OlmLinePositionCompensation.HrdPossiblePairs(sourceReferenceHrd,this);
                tmpHrdPossiblePairs.FindPotentialMatching(linkElementTarget, this.computedOffset);                
                hrdPossiblePairsList.Add(tmpHrdPossiblePairs);
            }
            OlmLinePositionCompensation.HrdGroup currentGroup = new OlmLinePositionCompensation.HrdGroup();
            // Each source is compared only with the current group, in the order
            // GetAllElementWithHrd returns the sources. A source that shares no target with the
            // current group opens a new group, even if it shares one with an earlier group.
            currentGroup.Update(hrdPossiblePairsList[0]);
            groups.Add(currentGroup);
            for (int i = 1; i < hrdPossiblePairsList.Count; i++)
            {
                if (currentGroup.MightContainPair(hrdPossiblePairsList[i]))
                {
                    currentGroup.Update(hrdPossiblePairsList[i]);
                }
                else
                {
                    currentGroup = new OlmLinePositionCompensation.HrdGroup();
                    currentGroup.Update(hrdPossiblePairsList[i]);
                    groups.Add(currentGroup);
                }
            }

            for (int i = 0; i < groups.Count; i++)
            {
                OlmLinePositionCompensation.HrdGroup tmpGroup = groups[i];
                // Example: three sources whose candidates cover only two measured elements cannot
                // all be matched, so each source gets an extra null-target pair, and Update adds
                // that null to the group's targets once.
                if (tmpGroup.SourceHrd.Count > tmpGroup.TargetHrd.Count)
                {
                    for (int j = 0; j < tmpGroup.PossiblePairs.Count; j++)
                    {
                        OlmLinePositionCompensation.HrdPossiblePairs tmpHrdPairs = tmpGroup.PossiblePairs[j];
                        tmpHrdPairs.Pairs.Add(new OlmLinePositionCompensation.HrdPair(tmpHrdPairs.LinkElementHrd, null));
                        tmpGroup.Update(tmpHrdPairs);
                    }
                }
            }

            return groups;
        }

        /// <summary>
        /// Cartesian product across groups: each combination of the first group is joined with each
        /// combination of the remaining groups, found recursively, so the count is the product of
        /// the per-group counts. For example, groups yielding 2 and 3 combinations give 6 full
        /// pairings. The remaining groups are enumerated again for every combination of the first.
        /// At least one group is required.
        /// </summary>
        private IEnumerable<List<OlmLinePositionCompensation.HrdPair>> GetPairsCombinationsOnLinkEnumerator(List<OlmLinePositionCompensation.HrdGroup> groups)
        {
            foreach (List<OlmLinePositionCompensation.HrdPair> pair in groups[0].GetPairsCombinationsInGroupEnumerator())
            {
                if (groups.Count == 1)
                {
                    yield return pair;
                    continue;
                }
                List<OlmLinePositionCompensation.HrdGroup> restOfGroups = groups.GetRange(1, groups.Count - 1);

                foreach (List<OlmLinePositionCompensation.HrdPair> restOfPair in GetPairsCombinationsOnLinkEnumerator(restOfGroups))
                {
                    List<OlmLinePositionCompensation.HrdPair> totalPairOnLink = new List<HrdPair>(pair);
                    totalPairOnLink.AddRange(restOfPair);
                    yield return totalPairOnLink;
                }
            }
        }

        /// <summary>
        /// Fits a line to every full pairing and keeps the one with the lowest
        /// LinearRegressionError, storing its slope, offset and centering midpoint in
        /// computedSlope, computedOffset and medianPosition. When no pairing is produced, or none
        /// gives a comparable error, it returns a NaN line and an empty bestMatchingPairs.
        /// </summary>
        private OlmLinePositionCompensation.Line RegressGroup(List<OlmLinePositionCompensation.HrdGroup> groups, out List<OlmLinePositionCompensation.HrdPair> bestMatchingPairs)
        {
            bestMatchingPairs = new List<OlmLinePositionCompensation.HrdPair>();
            double minVal = double.PositiveInfinity;
            
            Line retuenedLine = new Line();

            foreach (List<OlmLinePositionCompensation.HrdPair> pairs in this.GetPairsCombinationsOnLinkEnumerator(groups))
            {
                // Rebuilt for each pairing. A null source or target becomes NaN, which
                // LinearRegressionError skips.
                this.positionPairsForRegression = new double[pairs.Count, 2];
                

                // The midpoint lies between the lowest target position and the highest source
                // position, not between the ends of one side.
                double firstHrdPosition = double.PositiveInfinity;
                double lastHrdPosition = double.NegativeInfinity;
                for (int i = 0; i < pairs.Count; i++)
                {
                    if (pairs[i].HrdSource == null)
                    {
                        this.positionPairsForRegression[i, 0] = double.NaN;

                    }
                    else
                    {
                        this.positionPairsForRegression[i, 0] = pairs[i].HrdSource.Position;
                        if (pairs[i].HrdSource.Position > lastHrdPosition)
                        {
                            lastHrdPosition = pairs[i].HrdSource.Position;
                        }
                    }
                    if (pairs[i].HrdTarget == null)
                    {
                        this.positionPairsForRegression[i, 1] = double.NaN;
                    }
                    else
                    {
                        this.positionPairsForRegression[i, 1] = pairs[i].HrdTarget.Position;
                        if (pairs[i].HrdTarget.Position < firstHrdPosition)
                        {
                            firstHrdPosition = pairs[i].HrdTarget.Position;
                        }
                    }

                }

                this.medianPositionTemp = 0.0;
                // When one side has no position at all, no centering is done and the midpoint
                // stays 0. NaN entries stay NaN after the subtraction.
                if (!(double.IsInfinity(firstHrdPosition) || double.IsInfinity(lastHrdPosition)))
                {
                    this.medianPositionTemp = (firstHrdPosition + lastHrdPosition) / 2;
                    for (int i = 0; i < pairs.Count; i++)
                    {
                        this.positionPairsForRegression[i, 0] -= this.medianPositionTemp;
                        this.positionPairsForRegression[i, 1] -= this.medianPositionTemp;
                    }
                }

                // The minimizer works on two parameters, slope then offset, starting from three
                // points close to slope 1 and within 1 of computedOffset. Because computedOffset
                // changes when a better pairing is found, the seed depends on the order in which
                // pairings arrive.
                SimplexNelderMead simplex = new SimplexNelderMead(this.LinearRegressionError, 2);
                double stopValue = 1e-9;
                long stopIter = 15000;
                simplex.WCM = true;
                double[,] lineSeed = { { 0.99997, computedOffset - 1.0 }, { 1.00003, computedOffset - 1.0 }, { 0.99997, computedOffset + 1.0 } };
                simplex.Initialize(lineSeed);
                simplex.FindMinimum(stopValue, stopIter);

                double[] parameters = new double[2];
                double valueMin;
                // The error is evaluated again at the final parameters, so the comparison uses the
                // value at exactly the returned point.
                simplex.GetFinalValue(parameters);
                valueMin = this.LinearRegressionError(parameters);


                // A NaN error never passes this test, and ties keep the earlier pairing.
                if (valueMin < minVal)
                {
                    minVal = valueMin;
                    bestMatchingPairs = pairs;
                    this.computedSlope = parameters[0];
                    this.computedOffset = parameters[1];
                    this.medianPosition = this.medianPositionTemp;
                    retuenedLine.Slope = parameters[0];
                    retuenedLine.Offset = parameters[1];

                }
                

            }           

            return retuenedLine;
        }

        /// <summary>
        /// Computes the weighted fit error for the current pairing from positionPairsForRegression.
        /// For each complete pair, the squared gap between slope * (source + offset) and the target
        /// is divided by the pair's distance dy. The square root of the sum is divided by the
        /// number of complete pairs and multiplied by the summed distances. Example: one centered
        /// pair 100 → 100.6 with slope 1 and offset 0.5 gives a gap of 0.1, a term of 0.01 / 0.6 ≈
        /// 0.0167, and a result of √0.0167 / 1 * 0.6 ≈ 0.0775.
        /// </summary>
        private double LinearRegressionError(double[] parameters)
        {
            double slope = parameters[0];
            double offset = parameters[1];

            parameters[0] = slope;
            parameters[1] = offset;

            // Length of a 2-D array counts every cell, so halving it gives the row count.
            int nbOfPair = this.positionPairsForRegression.Length / 2;
            double valueOfError = 0.0;
            int nbOfCountedPairs = 0;
            double accuracyMax = 0;
            for (int i = 0; i < nbOfPair; i++)
            {
                // Rows with a NaN side, which are the unmatched sources, add nothing.
                if (!(double.IsNaN(this.positionPairsForRegression[i, 0]) || double.IsNaN(this.positionPairsForRegression[i, 1])))
                {

                    double sourceHrdPosition = this.positionPairsForRegression[i, 0];
                    double targetHrdPosition = this.positionPairsForRegression[i, 1];

                    // Centering shifts both positions equally, so dy equals the distance between
                    // the raw positions.
                    double dy = Math.Abs(sourceHrdPosition - targetHrdPosition);

                    double targetX = slope * (sourceHrdPosition + offset);

                    nbOfCountedPairs += 1;
                    double targetError = (targetX - targetHrdPosition);
                    targetError *= targetError;
                    valueOfError += targetError / dy;

                    accuracyMax += dy;
                }
            }

            // With no complete pair this is 0 / 0, which is NaN, and RegressGroup never selects
            // it.
            return Math.Sqrt(valueOfError) / nbOfCountedPairs * accuracyMax;
        }

        /// <summary>
        /// Sorts both position lists. When a list holds more than 20 values, keeps its first 20 and
        /// last 20 (fewer when the two overlap) before calling EstimateLine. This caps each array
        /// at 40 values, so the loop there sees at most 780 index pairs per side, or 608,400
        /// candidate lines.
        /// </summary>
        private Line ComputeFirstEstimationLine(LinkElementCollection referenceLinkElements, LinkElementCollection measurementLinkElements)
        {
            List<double> x0 = new List<double>();
            List<double> y0 = new List<double>();

            foreach (LinkElement le in referenceLinkElements)
            {
                x0.Add(le.Position);
            }
            foreach (LinkElement le in measurementLinkElements)
            {
                y0.Add(le.Position);
            }

            x0.Sort();
            y0.Sort();

            if (x0.Count > 20)
            {
                List<double> tmp = new List<double>();
                tmp = x0.GetRange(0, 20);
                // Start and count keep the two ends from overlapping. With 30 values the second
                // range is 20 to 29, so all 30 stay; with 50 it is 30 to 49, giving 40 values.
                tmp.AddRange(x0.GetRange(Math.Max(20, x0.Count - 20), Math.Min(20, x0.Count - 20)));
                x0.Clear();
                x0.AddRange(tmp);
            }

            if (y0.Count > 20)
            {
                List<double> tmp = new List<double>();
                tmp = y0.GetRange(0, 20);
                tmp.AddRange(y0.GetRange(Math.Max(20, y0.Count - 20), Math.Min(20, y0.Count - 20)));
                y0.Clear();
                y0.AddRange(tmp);
            }

            Line tmpLine = this.EstimateLine(x0.ToArray(), y0.ToArray());

            return tmpLine;

        }

        /// <summary>
        /// Feeds an Accumulator nine fixed votes, in which cell (1, 100) reaches 3 and becomes the
        /// maximum, then returns EstimateLine for the two collections.
        /// </summary>
        private Line Test(LinkElementCollection x, LinkElementCollection y)
        {
            Accumulator accumulator = new Accumulator();
            accumulator.Increment(1, 100);
            accumulator.Increment(1, 101);
            accumulator.Increment(2, 100);
            accumulator.Increment(1, 102);
            accumulator.Increment(1, 100);
            accumulator.Increment(1, 100);
            accumulator.Increment(0, 100);
            accumulator.Increment(0, 99);
            accumulator.Increment(1, 99);
            Line estimationLine = EstimateLine(x, y);
            return estimationLine;
        }

        /// <returns>if regression true first line will be the direct estimation and second one the fitted</returns>
        public double[,] Test(int nunTest, int nbHrd, bool regression, double offset, double dilatation)
        {
            // Builds a synthetic reference and measurement, runs the first estimate and the
            // grouping on them, and returns either the regression outcome or every enumerated
            // pairing as a table. The row layout of each table is described at its branch.
            LinkElementCollection refLinkElements = new LinkElementCollection();
            LinkElementCollection measurementLinkElements = new LinkElementCollection();

            // A fixed seed makes the jitter, and so every returned table, the same from run to
            // run.
            System.Random rnd = new System.Random(10);

            for (int i = 0; i < nbHrd; i++)
            {
                LinkElement le1 = new LinkElement();
                // Reference elements sit near 1000 + i with up to ±0.5 jitter. Each measured copy
                // is placed at (position + offset) * dilatation, the same model Line.Value uses.
                le1.Position = (1000 + i + (2.0 * rnd.NextDouble() - 1) / 2);
                Hrd hrd = new Hrd();
                hrd.ReflectiveWavelength = 1650E-09;
                hrd.Position = le1.Position;
                hrd.ReferenceLoss = 10;
                le1.Hrd = hrd;
                refLinkElements.Add(le1);



                LinkElement le2 = (LinkElement)le1.Clone();
                le2.Position = (le1.Position + offset) * dilatation;
                le2.Hrd.Position = (le1.Position + offset) * dilatation;
                le2.Hrd.ReferenceLoss = 10;
                measurementLinkElements.Add(le2);
            }

            // Scenario 1 adds one measured element beyond the last, and 2 adds two near 3.3 and
            // 4.4. Scenarios 3 and 4 drop the last one or two measured elements, 5 keeps only the
            // first, and 6 changes nothing. Scenarios 7 to 10 add a second cluster near 1100 on
            // both sides; 8 to 10 also drop measured elements, and 10 adds ±0.2 jitter to that
            // cluster. Any other number returns null.
            switch (nunTest)
            {
                case 1: // Add spurious
                    LinkElement spurious = new LinkElement();
                    spurious.Position = (1000 + nbHrd + 1 + (2.0 * rnd.NextDouble() - 1) / 2 + offset) * dilatation;
                    Hrd hrd2 = new Hrd();
                    hrd2.ReflectiveWavelength = 1650E-09;
                    hrd2.Position = spurious.Position;
                    hrd2.ReferenceLoss = 10;
                    spurious.Hrd = hrd2;
                    measurementLinkElements.Add(spurious);
                    break;
                case 2: // Add 2 spurious
                    LinkElement spurious1 = new LinkElement();
                    spurious1.Position = 3.3;
                    Hrd hrd3 = new Hrd();
                    hrd3.ReflectiveWavelength = 1650E-09;
                    hrd3.Position = 3.3;
                    hrd3.ReferenceLoss = 10;
                    spurious1.Hrd = hrd3;
                    measurementLinkElements.Add(spurious1);

                    LinkElement spurious2 = new LinkElement();
                    spurious2.Position = 4.4;
                    Hrd hrd4 = new Hrd();
                    hrd4.ReflectiveWavelength = 1650E-09;
                    hrd4.Position = 4.4;
                    hrd4.ReferenceLoss = 10;
                    spurious2.Hrd = hrd4;
                    measurementLinkElements.Add(spurious2);
                    break;
                case 3: // remove one hrd at end
                    measurementLinkElements.RemoveAt(nbHrd - 1);
                    break;
                case 4: // remove two hrd at end
                    measurementLinkElements.RemoveAt(nbHrd - 1);
                    measurementLinkElements.RemoveAt(nbHrd - 2);
                    break;
                case 5: // keep only the first hrd
                    for (int index = measurementLinkElements.Count - 1; index >= 1; index--)
                    {
                        measurementLinkElements.RemoveAt(index);
                    }
                    break;
                case 6: // no change
                    break;
                case 7: // skew
                    for (int j = 0; j < nbHrd; j++)
                    {
                        LinkElement le = new LinkElement();
                        le.Position = 1100 + j;
                        Hrd hrtmp = new Hrd();
                        hrtmp.ReflectiveWavelength = 1650E-09;
                        hrtmp.Position = le.Position;
                        hrtmp.ReferenceLoss = 10;
                        le.Hrd = hrtmp;
                        refLinkElements.Add(le);

                        LinkElement le2tmp = (LinkElement)le.Clone();
                        le2tmp.Position = (le.Position + offset) * dilatation;
                        le2tmp.Hrd.Position = (le.Position + offset) * dilatation;
                        le2tmp.Hrd.ReferenceLoss = 10;
                        measurementLinkElements.Add(le2tmp);
                    }

                    break;
                case 8: // skew 2
                    measurementLinkElements.RemoveAt(nbHrd - 1);

                    for (int j = 0; j < nbHrd; j++)
                    {

                        LinkElement le = new LinkElement();
                        le.Position = j + 1100;
                        Hrd hrtmp = new Hrd();
                        hrtmp.ReflectiveWavelength = 1650E-09;
                        hrtmp.Position = le.Position;
                        hrtmp.ReferenceLoss = 10;
                        le.Hrd = hrtmp;
                        refLinkElements.Add(le);


                        LinkElement le2tmp = (LinkElement)le.Clone();
                        le2tmp.Position = (le.Position + offset) * dilatation;
                        le2tmp.Hrd.Position = (le.Position + offset) * dilatation;
                        le2tmp.Hrd.ReferenceLoss = 10;
                        measurementLinkElements.Add(le2tmp);

                    }

                    break;
                case 9: // skew 3

                    measurementLinkElements.RemoveAt(nbHrd - 1);
                    measurementLinkElements.RemoveAt(nbHrd - 2);

                    for (int j = 0; j < nbHrd; j++)
                    {

                        LinkElement le = new LinkElement();
                        le.Position = j + 1100;
                        Hrd hrtmp = new Hrd();
                        hrtmp.ReflectiveWavelength = 1650E-09;
                        hrtmp.Position = le.Position;
                        hrtmp.ReferenceLoss = 10;
                        le.Hrd = hrtmp;
                        refLinkElements.Add(le);

                        LinkElement le2tmp = (LinkElement)le.Clone();
                        le2tmp.Position = (le.Position + offset) * dilatation;
                        le2tmp.Hrd.Position = (le.Position + offset) * dilatation;
                        le2tmp.Hrd.ReferenceLoss = 10;
                        measurementLinkElements.Add(le2tmp);
                    }


                    break;

                case 10: // skew 5

                    measurementLinkElements.RemoveAt(nbHrd - 1);

                    for (int j = 0; j < nbHrd; j++)
                    {

                        LinkElement le = new LinkElement();
                        le.Position = j + 1100 + (2.0 * rnd.NextDouble() - 1) / 5;
                        Hrd hrtmp = new Hrd();
                        hrtmp.ReflectiveWavelength = 1650E-09;
                        hrtmp.Position = le.Position;
                        hrtmp.ReferenceLoss = 10;
                        le.Hrd = hrtmp;
                        refLinkElements.Add(le);


                        LinkElement le2tmp = (LinkElement)le.Clone();
                        le2tmp.Position = (le.Position + offset) * dilatation;
                        le2tmp.Hrd.Position = (le.Position + offset) * dilatation;
                        le2tmp.Hrd.ReferenceLoss = 10;
                        measurementLinkElements.Add(le2tmp);



                    }
                    measurementLinkElements.RemoveAt(measurementLinkElements.Count - 1);

                    break;
                default:
                    return null;
            }

            System.DateTime current = System.DateTime.Now;

            OlmLinePositionCompensation.Line lineEstimate = this.ComputeFirstEstimationLine(refLinkElements, measurementLinkElements);

            this.computedOffset = lineEstimate.Offset;
            // The Hrd type for grouping comes from the first measured element, so the measurement
            // must not be empty; scenario 5 keeps one element.
            List<OlmLinePositionCompensation.HrdGroup> groups = this.ConstructGroups(refLinkElements, measurementLinkElements, measurementLinkElements[0].Hrd);

            if (regression)
            {
                // Measured positions get up to ±0.01 of noise after grouping, so the regression
                // sees slightly moved targets while the candidate pairings stay fixed.
                for (int i = 0; i < measurementLinkElements.Count; i++)
                {
                    measurementLinkElements[i].Position += (2 * rnd.NextDouble() - 1) / 100;
                }
                List<OlmLinePositionCompensation.HrdPair> bestMatch;
                this.RegressGroup(groups, out bestMatch);

                // Row 0 holds the first estimate as offset then slope, and row 1 the regression as
                // slope then offset. Then comes one row per selected pair, with NaN for a missing
                // side. The first cell of the last row holds the elapsed milliseconds.
                double[,] lineMatrix = new double[bestMatch.Count+3, 2];
                lineMatrix[0, 0] = lineEstimate.Offset;
                lineMatrix[0, 1] = lineEstimate.Slope;
                lineMatrix[1, 0] = this.computedSlope;
                lineMatrix[1, 1] = this.computedOffset;
                int cpt = 2;
                foreach (HrdPair pair in bestMatch)
                {
                    if (pair.HrdSource == null)
                    {
                        lineMatrix[cpt, 0] = double.NaN;
                        
                    }
                    else
                    {
                        lineMatrix[cpt, 0] = pair.HrdSource.Position;
                    }
                    if (pair.HrdTarget == null)
                    {
                        lineMatrix[cpt, 1] = double.NaN;
                    }
                    else
                    {
                        lineMatrix[cpt, 1] = pair.HrdTarget.Position;
                    }

                    cpt += 1;
                }
                TimeSpan timeDiff = (System.DateTime.Now - current);
                double timeTaken = timeDiff.TotalMilliseconds;
                lineMatrix[cpt, 0] = timeTaken;

                return lineMatrix;
            }
            else
            {
                // Flat table of at most 10000 rows. Each pairing contributes one row per pair,
                // with the source and then the target, or -1 when unmatched, followed by a NaN
                // separator row. If row 9999 is reached, it is filled with double.MaxValue and the
                // table is returned early. Otherwise the row after the last separator holds the
                // elapsed milliseconds.
                int tmpcpt = 10000;
                double[,] pairsList = new double[tmpcpt, 2];
                int cptPositionTmp = 0;
                foreach (List<OlmLinePositionCompensation.HrdPair> pair in this.GetPairsCombinationsOnLinkEnumerator(groups))
                {
                    foreach (HrdPair h in pair)
                    {
                        pairsList[cptPositionTmp, 0] = h.HrdSource.Position;
                        if (h.HrdTarget == null)
                        {
                            pairsList[cptPositionTmp, 1] = -1;
                        }
                        else
                        {
                            pairsList[cptPositionTmp, 1] = h.HrdTarget.Position;
                        }
                        cptPositionTmp += 1;
                        if (cptPositionTmp == tmpcpt-1)
                        {
                            pairsList[cptPositionTmp, 0] = double.MaxValue;
                            pairsList[cptPositionTmp, 1] = double.MaxValue;
                            return pairsList;
                        }
                    }
                    pairsList[cptPositionTmp, 0] = double.NaN;
                    pairsList[cptPositionTmp, 1] = double.NaN;
                    cptPositionTmp += 1;
                    if (cptPositionTmp == tmpcpt-1)
                    {
                        pairsList[cptPositionTmp, 0] = double.MaxValue;
                        pairsList[cptPositionTmp, 1] = double.MaxValue;
                        return pairsList;
                    }
                    
                }

                TimeSpan timeDiff = (System.DateTime.Now - current);
                double timeTaken = timeDiff.TotalMilliseconds;
                
                pairsList[cptPositionTmp, 0] = timeTaken;

                return pairsList;
            }

        }

        #region private class

        /// <summary>
        /// Sparse vote grid: rows are sorted by index, each row's columns are sorted by index, and
        /// a running maximum is kept. Only cells that have received votes exist.
        /// </summary>
        private class Accumulator
        {
            private class Column
            {
                public int index;
                public int count;

                public Column(int index, int count)
                {
                    this.index = index;
                    this.count = count;
                }
            }

            private class Row
            {
                public int index;

                public List<OlmLinePositionCompensation.Accumulator.Column> columns;

                public Row()
                {
                    index = 0;
                    columns = new List<OlmLinePositionCompensation.Accumulator.Column>();
                }
            }
            private List<OlmLinePositionCompensation.Accumulator.Row> accu;
            private int maxCount;
            private int maxRow;
            private int maxColumn;

            public Accumulator()
            {
                accu = new List<OlmLinePositionCompensation.Accumulator.Row>();
                maxCount = 0;
                maxRow = 0;
                maxColumn = 0;
            }

            public int MaxCount
            {
                get { return maxCount; }
            }
            public int MaxRow
            {
                get { return maxRow; }
            }
            public int MaxColumn
            {
                get { return maxColumn; }
            }
            /// <summary>
            /// Strictly greater, so among cells with equal counts, the first to reach that count
            /// stays the maximum.
            /// </summary>
            private void UpdateMax(OlmLinePositionCompensation.Accumulator.Column column, int rowIndex)
            {
                if (this.maxCount < column.count)
                {
                    maxCount = column.count;
                    maxRow = rowIndex;
                    maxColumn = column.index;
                }
            }
            /// <summary>
            /// Adds one vote to cell (rowIndex, columnIndex), creating the row or column in sorted
            /// position when it is missing. A new cell starts at 1, so the maximum is at least 1
            /// after any vote.
            /// </summary>
            public void Increment(int rowIndex, int columnIndex)
            {
                if (accu.Count == 0)
                {
                    this.InsertRow(0, rowIndex, columnIndex);
                }
                else
                {
                    foreach (OlmLinePositionCompensation.Accumulator.Row row in accu)
                    {
                        if (row.index == rowIndex)
                        {
                            foreach (OlmLinePositionCompensation.Accumulator.Column column in row.columns)
                            {
                                if (column.index == columnIndex)
                                {
                                    column.count += 1;
                                    this.UpdateMax(column, rowIndex);
                                    return;
                                }
                                else if (column.index >= columnIndex)
                                {
                                    // This is the first column with an index above the new one, so
                                    // inserting here keeps the columns ascending.
                                    int index = row.columns.IndexOf(column);
                                    this.InsertColumn(row, index, columnIndex);
                                    return;
                                }
                            }
                            // if no columns are evaluated
                            this.InsertColumn(row, row.columns.Count, columnIndex);
                            return;
                        }
                        else if (row.index > rowIndex)
                        {
                            // Rows follow the same rule: the new row goes before the first row
                            // with a larger index.
                            int index = accu.IndexOf(row);
                            this.InsertRow(index, rowIndex, columnIndex);
                            return;
                        }
                    }
                    // No row index was larger, so the new row goes at the end.
                    this.InsertRow(accu.Count, rowIndex, columnIndex);
                }
            }

            private void InsertRow(int insertionIndex, int rowIndex, int columnIndex)
            {

                OlmLinePositionCompensation.Accumulator.Column column = new OlmLinePositionCompensation.Accumulator.Column(columnIndex, 1);
                OlmLinePositionCompensation.Accumulator.Row row = new OlmLinePositionCompensation.Accumulator.Row();
                row.index = rowIndex;
                row.columns = new List<OlmLinePositionCompensation.Accumulator.Column> { column };
                accu.Insert(insertionIndex, row);
                this.UpdateMax(column, rowIndex);
            }

            private void InsertColumn(OlmLinePositionCompensation.Accumulator.Row row, int insertionIndex, int columnIndex)
            {
                OlmLinePositionCompensation.Accumulator.Column column = new OlmLinePositionCompensation.Accumulator.Column(columnIndex, 1);
                row.columns.Insert(insertionIndex, column);
                this.UpdateMax(column, row.index);
            }

        }

        /// <summary>
        /// One source element paired with a measured target element. Either side may be null; a
        /// null target means the source stays unmatched in that pairing.
        /// </summary>
        private class HrdPair
        {
            private LinkElement hrdSource;
            private LinkElement hrdTarget;

            public LinkElement HrdSource
            {
                get { return hrdSource; }
                set { hrdSource = value; }
            }

            public LinkElement HrdTarget
            {
                get { return hrdTarget; }
                set { hrdTarget = value; }
            }

            public HrdPair(LinkElement hrdSource, LinkElement hrdTarget)
            {
                this.hrdSource = hrdSource;
                this.hrdTarget = hrdTarget;
            }
        }


        /// <summary>
        /// Candidate targets for one reference element. Pairs grows through FindPotentialMatching
        /// and, in ConstructGroups, possibly through a final null-target pair.
        /// </summary>
        private class HrdPossiblePairs
        {
            private LinkElement linkElementHrd;
            /// <summary>
            /// Default half-width of the search window around each shifted measured position.
            /// </summary>
            private double defaultGroupTolerance = 2.5;
            // Contain all possible pairs
            List<OlmLinePositionCompensation.HrdPair> pairs;
            /// <summary>
            /// Copied from the owning compensation at construction, so later changes to that flag
            /// do not reach this object.
            /// </summary>
            private bool offsetFound;
            public LinkElement LinkElementHrd
            {
                get { return linkElementHrd; }
                set { linkElementHrd = value; }
            }

            public double DefaultGroupTolerance
            {
                get { return defaultGroupTolerance; }
                set { defaultGroupTolerance = value; }
            }

            public List<OlmLinePositionCompensation.HrdPair> Pairs
            {
                get { return pairs; }
                set { pairs = value; }
            }

            public HrdPossiblePairs()
            {
                pairs = new List<OlmLinePositionCompensation.HrdPair>();
            }

            public HrdPossiblePairs(LinkElement hrd, OlmLinePositionCompensation compensation)
            {
                linkElementHrd = hrd;
                this.offsetFound = compensation.offsetFound;
                pairs = new List<OlmLinePositionCompensation.HrdPair>();
            }

            /// <summary>
            /// Update this HrdPossiblePairs with all create from source Hrd that are in the tolerance interval of this one.
            /// </summary>
            public void FindPotentialMatching(LinkElementCollection linkElements, double tolerance, double offset)
            {
                // Candidates are the measured elements carrying the same Hrd as the source; if
                // none does, every measured element is a candidate.
                LinkElementCollection allMeasHrds = LinkElementCollectionTools.GetAllElementWithHrd(linkElements,linkElementHrd.Hrd,true);
                if (allMeasHrds.Count == 0)
                {
                    allMeasHrds = linkElements;
                }
                foreach (LinkElement it_measHrd in allMeasHrds)
                {
                    // Example: a source at 2000, a measured element at 2001.5 and offset 0.5 give
                    // a shifted position of 2001. The distance of 1 is below 2.5, so the pair is
                    // kept. With offsetFound set it also passes the relative test, since 1 / 2000
                    // = 0.0005 < 0.001.
                    double shiftedHrdMeasuredPosition = it_measHrd.Position - offset;
                    if (Math.Abs(linkElementHrd.Position - shiftedHrdMeasuredPosition) < tolerance)
                    {
                        if (!offsetFound)
                        {
                            pairs.Add(new OlmLinePositionCompensation.HrdPair(linkElementHrd, it_measHrd));
                        }
                        else
                        {
                            // Below position 2500 this bound, 0.001 of the source position, is
                            // tighter than the absolute tolerance; above 2500 the absolute
                            // tolerance decides.
                            if (Math.Abs(linkElementHrd.Position - shiftedHrdMeasuredPosition) / (linkElementHrd.Position) < 0.001)
                            {
                                pairs.Add(new OlmLinePositionCompensation.HrdPair(linkElementHrd, it_measHrd));
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Uses defaultGroupTolerance, which is 2.5 unless changed.
            /// </summary>
            public void FindPotentialMatching(LinkElementCollection linkElements, double offset)
            {
                this.FindPotentialMatching(linkElements, this.defaultGroupTolerance, offset);
            }

            /// <summary>
            /// Yields targets in pair order, including null for an unmatched pair.
            /// </summary>
            public IEnumerable<LinkElement> TargetHrdEnumerator()
            {
                foreach (OlmLinePositionCompensation.HrdPair p in pairs)
                {
                    yield return p.HrdTarget;
                }
            }
        }

        /// <summary>
        /// Set of sources that share candidate targets. sourceHrd and targetHrd are kept sorted by
        /// position, possiblePairs keeps insertion order, and combinations are enumerated in
        /// possiblePairs order.
        /// </summary>
        private class HrdGroup
        {
            List<OlmLinePositionCompensation.HrdPossiblePairs> possiblePairs;
            private LinkElementCollection sourceHrd;
            private LinkElementCollection targetHrd;

            public LinkElementCollection SourceHrd
            {
                get { return sourceHrd; }
                set { sourceHrd = value; }
            }

            public LinkElementCollection TargetHrd
            {
                get { return targetHrd; }
                set { targetHrd = value; }
            }

            public List<OlmLinePositionCompensation.HrdPossiblePairs> PossiblePairs
            {
                get { return possiblePairs; }
                set { possiblePairs = value; }
            }

            public HrdGroup()
            {
                possiblePairs = new List<OlmLinePositionCompensation.HrdPossiblePairs>();
                sourceHrd = new LinkElementCollection();
                targetHrd = new LinkElementCollection();
            }

            /// <summary>
            /// True when any candidate target of the given source is already a target of this
            /// group; identity, not position, decides.
            /// </summary>
            public bool MightContainPair(OlmLinePositionCompensation.HrdPossiblePairs pair)
            {
                for (int i = 0; i < pair.Pairs.Count; i++)
                {
                    LinkElement tmpExtremityHrd = pair.Pairs[i].HrdTarget;
                    if (GroupContainsTargetHrd(tmpExtremityHrd))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Adds the source and its pairs once, by identity and in position order, then merges
            /// every new candidate target into targetHrd in position order. A null target goes
            /// first and, because GroupContainsTargetHrd matches null with null, appears at most
            /// once.
            /// </summary>
            public void Update(OlmLinePositionCompensation.HrdPossiblePairs pair)
            {
                if (!GroupContainsSourceHrd(pair.LinkElementHrd))
                {
                    possiblePairs.Add(pair);
                    bool noAdd = true;
                    for (int i = 0; i < sourceHrd.Count; i++)
                    {
                        if (sourceHrd[i] != null && sourceHrd[i].Position > pair.LinkElementHrd.Position)
                        {
                            sourceHrd.Insert(i, pair.LinkElementHrd);
                            noAdd = false;
                            break;
                        }
                    }
                    if (noAdd)
                    {
                        sourceHrd.Add(pair.LinkElementHrd);
                    }
                }

                foreach (LinkElement targetCandidate in pair.TargetHrdEnumerator())
                {
                    if (!this.GroupContainsTargetHrd(targetCandidate))
                    {
                        if (targetHrd.Count == 0)
                        {
                            targetHrd.Add(targetCandidate);
                        }
                        else
                        {
                            bool noAdd = true;
                            if (targetCandidate == null)
                            {
                                if (targetHrd[0] != null)
                                {
                                    targetHrd.Insert(0, targetCandidate);
                                    noAdd = false;
                                    // This break leaves the foreach over candidates, so candidates
                                    // after a null one are not merged. ConstructGroups appends the
                                    // null pair last, so nothing follows it there.
                                    break;
                                }
                            }
                            else
                            {
                                // A non-null target goes before the first larger non-null one; the
                                // null check skips the leading null.
                                for (int i = 0; i < targetHrd.Count; i++)
                                {
                                    if (targetHrd[i] != null && targetHrd[i].Position > targetCandidate.Position)
                                    {
                                        targetHrd.Insert(i, targetCandidate);
                                        noAdd = false;
                                        break;
                                    }
                                }
                            }
                            if (noAdd)
                            {
                                targetHrd.Add(targetCandidate);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Uses reference comparison, so two distinct elements at the same position count as
            /// distinct targets, and null matches a stored null.
            /// </summary>
            internal bool GroupContainsTargetHrd(LinkElement hrd)
            {
                for (int i = 0; i < targetHrd.Count; i++)
                {
                    if (hrd == targetHrd[i])
                        return true;
                }
                return false;
            }

            internal bool GroupContainsSourceHrd(LinkElement hrd)
            {
                for (int i = 0; i < sourceHrd.Count; i++)
                {
                    if (hrd == sourceHrd[i])
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Starts enumerating one group's pairings. The null allowance is the number of sources
            /// minus real targets: with a leading null, targetHrd.Count includes it, so 3 sources
            /// and targets (null, a, b) give 3 - 3 + 1 = 1. Without a null the allowance is 0.
            /// targetHrd must not be empty.
            /// </summary>
            public IEnumerable<List<OlmLinePositionCompensation.HrdPair>> GetPairsCombinationsInGroupEnumerator()
            {
                int index = 0;
                if (this.targetHrd[0] == null)
                    index = this.sourceHrd.Count - this.targetHrd.Count + 1;

                foreach (List<OlmLinePositionCompensation.HrdPair> pair in this.GetPairsCombinationsInGroupEnumerator(0, new List<OlmLinePositionCompensation.HrdPair>(), double.NegativeInfinity, index, 0))
                {
                    yield return pair;

                }

            }

            /// <summary>
            /// Recursive variant keyed by a source collection rather than an index. Each level
            /// takes HrdSource[0], looks up its candidates by identity, recomputes the largest
            /// target position already chosen, applies the same ordering, duplicate and null-count
            /// rules, and recurses on the rest of the collection.
            /// </summary>
            private IEnumerable<List<OlmLinePositionCompensation.HrdPair>> GetPairsCombinationsInGroupEnumeratorOLD(LinkElementCollection HrdSource, List<OlmLinePositionCompensation.HrdPair> pairs, int nbOfNullTargetAllowed, int nbOfCurrentNullTarget)
            {

                OlmLinePositionCompensation.HrdPossiblePairs tmpPair = new OlmLinePositionCompensation.HrdPossiblePairs();
                for (int j = 0; j < this.possiblePairs.Count; j++)
                {
                    if (HrdSource[0] == this.possiblePairs[j].LinkElementHrd)
                    {
                        tmpPair = this.possiblePairs[j];
                        break;
                    }
                }

                double tmpPairsMaxTargetPosition = double.NegativeInfinity;
                if (pairs.Count > 0)
                {
                    for (int i = 0; i < pairs.Count; i++)
                    {
                        if (pairs[i].HrdTarget != null && pairs[i].HrdTarget.Position > tmpPairsMaxTargetPosition)
                        {
                            tmpPairsMaxTargetPosition = pairs[i].HrdTarget.Position;
                        }
                    }
                }

                for (int i = 0; i < tmpPair.Pairs.Count; i++)
                {
                    LinkElement tmpExtremityHrd = tmpPair.Pairs[i].HrdTarget;
                    int tmpNbOfNullTarget = nbOfCurrentNullTarget;

                    if (tmpExtremityHrd != null && tmpPairsMaxTargetPosition > tmpExtremityHrd.Position)
                        continue;

                    bool found = false;
                    if (tmpExtremityHrd != null)
                    {
                        for (int j = 0; j < pairs.Count; j++)
                        {
                            if (pairs[j].HrdTarget == tmpExtremityHrd)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (nbOfNullTargetAllowed > 0 && nbOfNullTargetAllowed == nbOfCurrentNullTarget)
                        {
                            continue;
                        }
                    }

                    if (found)
                        continue;

                    if (HrdSource.Count == 1)
                    {
                        pairs.Add(new OlmLinePositionCompensation.HrdPair(tmpPair.LinkElementHrd, tmpExtremityHrd));
                        yield return pairs;
                    }
                    else
                    {
                        LinkElementCollection tmpHrdSource = new LinkElementCollection();
                        for (int j = 1; j < HrdSource.Count; j++)
                        {
                            tmpHrdSource.Add(HrdSource[j]);
                        }
                        List<OlmLinePositionCompensation.HrdPair> pairsTmp = new List<OlmLinePositionCompensation.HrdPair>(pairs);
                        pairsTmp.Add(new OlmLinePositionCompensation.HrdPair(tmpPair.LinkElementHrd, tmpExtremityHrd));
                        if (tmpExtremityHrd == null)
                        {
                            tmpNbOfNullTarget = nbOfCurrentNullTarget + 1;
                        }
                        foreach (List<OlmLinePositionCompensation.HrdPair> pair in this.GetPairsCombinationsInGroupEnumeratorOLD(tmpHrdSource, pairsTmp, nbOfNullTargetAllowed, tmpNbOfNullTarget))
                        {
                            yield return pair;

                        }
                    }
                }
            }
            /// <summary>
            /// Depth-first search over possiblePairs from startIndex, where each source takes one
            /// candidate target and complete assignments are yielded. Targets must not lie before
            /// the largest one chosen so far, no target is used twice, and null choices are skipped
            /// once nbOfCurrentNullTarget reaches a positive nbOfNullTargetAllowed. Example:
            /// sources s1 and s2 with candidates {a, b} and {b}, where a precedes b, yield only
            /// (s1-a, s2-b). Choosing s1-b leaves s2 with just b, which is already used.
            /// </summary>
            private IEnumerable<List<OlmLinePositionCompensation.HrdPair>> GetPairsCombinationsInGroupEnumerator(int startIndex, List<OlmLinePositionCompensation.HrdPair> pairs, double maxHrdTargetPosition, int nbOfNullTargetAllowed, int nbOfCurrentNullTarget)
            {

                OlmLinePositionCompensation.HrdPossiblePairs currentHrdPair = this.possiblePairs[startIndex];

                for (int i = 0; i < currentHrdPair.Pairs.Count; i++)
                {
                    LinkElement currentTargetHrd = currentHrdPair.Pairs[i].HrdTarget;
                    // Null targets bypass the ordering test and do not raise the maximum, so
                    // unmatched sources can sit anywhere in the sequence.
                    if (currentTargetHrd != null && maxHrdTargetPosition > currentTargetHrd.Position)
                        continue;

                    bool currentTargetHrdIsInPositionRange = false;
                    if (currentTargetHrd != null)
                    {
                        for (int j = 0; j < pairs.Count; j++)
                        {
                            if (pairs[j].HrdTarget == currentTargetHrd)
                            {
                                currentTargetHrdIsInPositionRange = true;
                                break;
                            }
                        }
                    }
                    else if (nbOfNullTargetAllowed > 0 && nbOfNullTargetAllowed == nbOfCurrentNullTarget)
                    {
                        continue;
                    }

                    if (currentTargetHrdIsInPositionRange)
                        continue;

                    // At the last source the assignment is complete. Each yield gets its own list
                    // copy, so callers may keep or extend it.
                    if (startIndex == this.possiblePairs.Count - 1)
                    {
                        List<OlmLinePositionCompensation.HrdPair> tmpPairs = new List<OlmLinePositionCompensation.HrdPair>(pairs);
                        tmpPairs.Add(new OlmLinePositionCompensation.HrdPair(currentHrdPair.LinkElementHrd, currentTargetHrd));
                        yield return tmpPairs;
                    }
                    else
                    {
                        List<OlmLinePositionCompensation.HrdPair> tmpPairs = new List<OlmLinePositionCompensation.HrdPair>(pairs);
                        tmpPairs.Add(new OlmLinePositionCompensation.HrdPair(currentHrdPair.LinkElementHrd, currentTargetHrd));
                        double tmpPairsMaxTargetPosition = maxHrdTargetPosition;
                        int tmpNbOfNullTarget = nbOfCurrentNullTarget;

                        if (currentTargetHrd == null)
                        {
                            tmpNbOfNullTarget = nbOfCurrentNullTarget + 1;
                        }
                        else
                        {
                            // Only a real target raises the running maximum that later sources
                            // must not fall below.
                            tmpPairsMaxTargetPosition = maxHrdTargetPosition < currentTargetHrd.Position ? currentTargetHrd.Position : maxHrdTargetPosition;
                        }

                        int tmpStartIndex = startIndex + 1;
                        foreach (List<OlmLinePositionCompensation.HrdPair> pair in this.GetPairsCombinationsInGroupEnumerator(tmpStartIndex, tmpPairs, tmpPairsMaxTargetPosition, nbOfNullTargetAllowed, tmpNbOfNullTarget))
                        {
                            yield return pair;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
