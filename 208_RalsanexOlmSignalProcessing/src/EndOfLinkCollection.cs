/*
 * Keeps one end-of-link result per wavelength and merges them into a single end of link for the
 * whole measurement. Entries are matched by wavelength through OlmAnalysis.CompareWavelength. The
 * per-wavelength getters return NaN, null or false when nothing matches. The merged getters take
 * the farthest position across all entries. When the farthest result is out of range and clearly
 * beyond every in-range result, that result is reported as out of range.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    public class EndOfLinkCollection : System.Collections.ObjectModel.Collection<EndOfLink>, 
        ICloneable
    {
        public EndOfLinkCollection()
        {
        }

        /// <summary>
        /// Only the first matching entry is removed. The new entry is appended, so a replaced
        /// wavelength moves to the end of the collection.
        /// </summary>
        public void SetEndOfLink(EndOfLink endOfLinkToSet)
        {
            EndOfLink endOfLink = FindByWavelength(endOfLinkToSet.Wavelength);
            if (endOfLink != null)
            {
                Remove(endOfLink);
            }
            Add(endOfLinkToSet);
        }

        public double GetPosition(double wavelength)
        {
            double endOfSignal = double.NaN;
            EndOfLink endOfLink = FindByWavelength(wavelength);
            if (endOfLink != null)
            {
                endOfSignal = endOfLink.Position;
            }
            return endOfSignal;
        }

        public Boolean IsOutOfRange(double wavelength)
        {
            Boolean isOutOfRange = false;
            EndOfLink endOfLink = FindByWavelength(wavelength);
            if (endOfLink != null)
            {
                isOutOfRange = endOfLink.IsOutOfRange;
            }
            return isOutOfRange;
        }

        /// <summary>
        /// The merged out-of-range flag, not the flag of any single wavelength.
        /// </summary>
        public Boolean IsOutOfRange()
        {
            Boolean isOutOfRange;
            double dumb;
            double range = GetEndOfSignalPosition(out isOutOfRange, out dumb);
            return isOutOfRange;
        }

        /// <summary>
        /// Keeps two maxima: the farthest in-range Position with its PositionTolerance, and the
        /// farthest out-of-range Position with its EndOfRbsPositionTolerance. For example, in range
        /// 10000 ± 50 and out of range 12000 ± 100 gives 11900 &gt; 10050, so the result is 12000,
        /// out of range, with a NaN tolerance. With out of range 10100 ± 100, 10000 &gt; 10050
        /// fails and 10000 ± 50 is returned. An empty collection returns NaN and not out of range.
        /// </summary>
        public double GetEndOfSignalPosition(out Boolean outOfRange, out double positionTolerance)
        {
            outOfRange = false;
            positionTolerance = double.NaN;
            double rangePosition = double.NaN;
            double rangeOorPosition = double.NaN;
            double rangeOorTolerance = double.NaN;
            foreach (EndOfLink endOfLink in this)
            {
                if (endOfLink.IsOutOfRange)
                {
                    // The IsNaN test lets the first entry seed the maximum, because any comparison
                    // with NaN is false.
                    if ((endOfLink.Position > rangeOorPosition) || double.IsNaN(rangeOorPosition))
                    {
                        rangeOorPosition = endOfLink.Position;
                        rangeOorTolerance = endOfLink.EndOfRbsPositionTolerance;
                    }
                }
                else
                {
                    if (endOfLink.Position > rangePosition || double.IsNaN(rangePosition))
                    {
                        rangePosition = endOfLink.Position;
                        positionTolerance = endOfLink.PositionTolerance;
                    }
                }
            }
            // If either tolerance is NaN, the comparison is false and the in-range result wins.
            // The second test reports out of range when only out-of-range entries exist.
            if ((rangeOorPosition - rangeOorTolerance > rangePosition + positionTolerance) || 
                (double.IsNaN(rangePosition) && !double.IsNaN(rangeOorPosition)))
            {
                outOfRange = true;
                positionTolerance = double.NaN;
                return rangeOorPosition;
            }
            return rangePosition;
        }

        public double GetEndOfSignalPosition(out Boolean outOfRange)
        {
            double dumb;
            return GetEndOfSignalPosition(out outOfRange, out dumb);
        }

        public double GetEndOfSignalPosition()
        {
            Boolean dumb1;
            double dumb2;
            return GetEndOfSignalPosition(out dumb1, out dumb2);
        }

        public double GetEndOfRbsPosition()
        {
            double endOfSignal = double.NaN;
            foreach (EndOfLink endOfLink in this)
            {
                endOfSignal = DspTools.Max(endOfSignal, endOfLink.EndOfRbsPosition);
            }
            return endOfSignal;
        }

        public double GetEndOfRbsPosition(out SinglePulseTrace endOfRbsTrace)
        {
            // A NaN running value is replaced by the next entry, so the returned trace comes from
            // the farthest EndOfRbsPosition. Ties keep the earlier entry.
            double endOfSignal = double.NaN;
            endOfRbsTrace = null;
            foreach (EndOfLink endOfLink in this)
            {
                if (double.IsNaN(endOfSignal) || endOfLink.EndOfRbsPosition > endOfSignal)
                {
                    endOfSignal = endOfLink.EndOfRbsPosition;
                    endOfRbsTrace = endOfLink.EndOfRbsTrace;
                }
            }
            return endOfSignal;
        }

        public EndOfLink GetEndOfLink()
        {
            if (this.Count == 0)
            {
                return null;
            }
            EndOfLink endOfLinkToReturn = this[0];
            // Starting at double.MinValue means entries with a NaN EndOfRbsPosition never win. If
            // all are NaN, the first entry is returned.
            double endOfLinkMax = double.MinValue;
            foreach (EndOfLink endOfLink in this)
            {
                if (endOfLink.EndOfRbsPosition > endOfLinkMax)
                {
                    endOfLinkMax = endOfLink.EndOfRbsPosition;
                    endOfLinkToReturn = endOfLink;
                }
            }
            return endOfLinkToReturn;
        }

        public double GetEndOfRbsPosition(double wavelength)
        {
            EndOfLink endOfLink = FindByWavelength(wavelength);
            if (endOfLink == null)
            {
                return double.NaN;
            }
            return endOfLink.EndOfRbsPosition;
        }

        public SinglePulseTrace GetEndOfRbsTrace(double wavelength)
        {
            EndOfLink endOfLink = FindByWavelength(wavelength);
            if (endOfLink == null)
            {
                return null;
            }
            return endOfLink.EndOfRbsTrace;
        }

        public double GetEndOfLinkPosition(out double positionTolerance, out ValueAccuracy lengthAccuracy)
        {
            // The tolerance and position come straight from the merged end-of-signal calculation.
            lengthAccuracy = ValueAccuracy.Normal;
            Boolean isOor;
            // Only OutOfRange is ever set; every other case stays Normal, the accuracy its readers search with.
            double eofSignalPosition = GetEndOfSignalPosition(out isOor, out positionTolerance);
            if (isOor)
            {
                lengthAccuracy = ValueAccuracy.OutOfRange;
            }
            return eofSignalPosition;
        }

        public EndOfLink FindByWavelength(double wavelength)
        {
            foreach (EndOfLink endOfLink in this)
            {
                // Returns the first match, so later duplicates of a wavelength are never seen.
                if (OlmAnalysis.CompareWavelength(endOfLink.Wavelength, wavelength))
                {
                    return endOfLink;
                }
            }
            return null;
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            // Each entry is cloned, so the new collection can be edited without touching the
            // original. Null entries are kept as null, and the traces and events inside each entry
            // stay shared.
            EndOfLinkCollection collection = new EndOfLinkCollection();
            foreach (EndOfLink endOfLink in this)
            {
                if (endOfLink != null)
                {
                    collection.Add(((EndOfLink)(endOfLink.Clone())));
                }
                else
                {
                    collection.Add(endOfLink);
                }
            }
            return collection;
        }

        #endregion
    }
}
