/*
 * Models the data behind a measurement report: per-measurement and per-fiber results, pass/fail
 * values, reference and threshold collections, and per-wavelength threshold limits. ReportResults
 * gathers keyed ReportMeasureResults, each of which owns up to two ReportFiberResults that point
 * back to it. SwapAB passes down this tree and through the references to swap the A and B
 * directions. The reference and threshold collections override insertion so that an item equal to
 * one already present merges with it rather than adding a duplicate. Threshold limits use negative
 * infinity to mean a limit is not applicable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Measuring;
using Ralsanex.Kernos.Measuring.Ons;
using Ralsanex.EepromSections;

namespace Ralsanex.Oltsx.Thresholds
{
    /// <summary>
    /// Only the limit is set at construction, so PassFail and Percent keep their default values
    /// until assigned.
    /// </summary>
    public class PassFailResult
    {
        private PassFail passFail;
        private int percent;
        private double limitValue;

        public PassFailResult(double limitValue)
        {
            this.limitValue = limitValue;
        }

        public PassFail PassFail
        {
            get { return passFail; }
            set { passFail = value; }
        }

        public int Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        public double LimitValue
        {
            get { return limitValue; }
            set { limitValue = value; }
        }
    }

    /// <summary>
    /// A fiber's results keep a reference to the measurement they belong to. MainUnitCloserTo reads
    /// through that reference, so it needs a non-null owner.
    /// </summary>
    public class ReportFiberResults
    {
        private readonly ReportMeasureResults measureResults;
        private readonly bool hidden;
        private readonly ValueFormula bidirLossFormula;
        private readonly List<ReportResultsWavelength> wavelengths;
        private string identifier;
        private string comment;
        private UnitRole fromUnit;

        public ReportFiberResults(ReportMeasureResults measureResults, bool hidden, ValueFormula bidirLossFormula)
        {
            this.measureResults = measureResults;
            this.hidden = hidden;
            this.bidirLossFormula = bidirLossFormula;
            this.wavelengths = new List<ReportResultsWavelength>();
        }

        public ReportMeasureResults MeasureResults
        {
            get { return measureResults; }
        }

        public bool Hidden
        {
            get { return hidden; }
        }

        public ValueFormula BidirLossFormula
        {
            get { return bidirLossFormula; }
        }

        public PonUnitCloserTo MainUnitCloserTo
        {
            get { return measureResults.MainUnitCloserTo; }
        }

        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public List<ReportResultsWavelength> Wavelengths
        {
            get { return wavelengths; }
        }

        public UnitRole FromUnit
        {
            get { return fromUnit; }
            set { fromUnit = value; }
        }

        /// <summary>
        /// Forwards the A/B swap to every wavelength entry of this fiber.
        /// </summary>
        internal void SwapAB()
        {
            foreach (ReportResultsWavelength wavelength in wavelengths)
            {
                wavelength.SwapAB();
            }
        }
    }

    public class ReportMeasureResults
    {
        private readonly string key;
        private readonly bool isBidir;
        private readonly bool isDuplex;
        private readonly bool hasLinkOrl;
        private ReportFiberResults fiber1Results;
        private ReportFiberResults fiber2Results;
        private ValueResults length;
        private DateTime dateTime;
        private PonUnitCloserTo mainUnitCloserTo;

        /// <summary>
        /// The isLinkOrl argument is stored as hasLinkOrl. Direction starts as Unspecified until a
        /// caller sets it.
        /// </summary>
        public ReportMeasureResults(string key, bool isDuplex, bool isBidir, bool isLinkOrl)
        {
            this.key = key;
            this.isDuplex = isDuplex;
            this.isBidir = isBidir;
            this.hasLinkOrl = isLinkOrl;
            this.mainUnitCloserTo = PonUnitCloserTo.Unspecified;
        }

        public string Key
        {
            get { return key; }
        }

        public ReportFiberResults Fiber1Results
        {
            get { return fiber1Results; }
            set { fiber1Results = value; }
        }

        public ReportFiberResults Fiber2Results
        {
            get { return fiber2Results; }
            set { fiber2Results = value; }
        }

        public bool IsBidir
        {
            get { return isBidir; }
        }

        public bool IsDuplex
        {
            get { return isDuplex; }
        }

        public bool HasLinkOrl
        {
            get { return hasLinkOrl; }
        }

        public PonUnitCloserTo MainUnitCloserTo
        {
            get { return mainUnitCloserTo; }
            set { mainUnitCloserTo = value; }
        }

        public ValueResults Length
        {
            get { return length; }
            set { length = value; }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        /// <summary>
        /// Either fiber may be absent, for example when there is no second fiber, so each one is
        /// swapped only when present.
        /// </summary>
        internal void SwapAB()
        {
            if (fiber1Results != null)
            {
                fiber1Results.SwapAB();
            }

            if (fiber2Results != null)
            {
                fiber2Results.SwapAB();
            }
        }
    }
    
    public class ReportReferenceResultsCollection : Collection<ReportReferenceResults>
    {
        /// <summary>
        /// Copies the items, sorts them with the default comparer of ReportReferenceResults, then
        /// clears and re-adds them. Each re-add goes through InsertItem, so entries that compare
        /// equal are merged again instead of reappearing as duplicates.
        /// </summary>
        public void Sort()
        {
            List<ReportReferenceResults> sortedList = new List<ReportReferenceResults>(this);
            sortedList.Sort();
            Clear();
            foreach (ReportReferenceResults results in sortedList)
            {
                Add(results);
            }
        }

        /// <summary>
        /// Uses Add for each element, so merging through InsertItem applies to every incoming item.
        /// </summary>
        public void AddRange(ReportReferenceResultsCollection collection)
        {
            foreach (ReportReferenceResults references in collection)
            {
                Add(references);
            }
        }

        /// <summary>
        /// Equality is decided by ReportReferenceResults.Equals through IndexOf. When a match
        /// exists, the incoming item takes in the stored item's wavelengths and replaces it at the
        /// stored position, and the requested index is ignored. Writing through the indexer calls
        /// SetItem, not InsertItem, so this does not recurse.
        /// </summary>
        protected override void InsertItem(int index, ReportReferenceResults item)
        {
            int i = IndexOf(item);
            if (i != -1)
            {
                ReportReferenceResults res = this[i];
                
                if (res != null)
                {
                    item.CombineWavelengths(res);
                }

                this[i] = item;
            }
            else
            {
                base.InsertItem(index, item);
            }
        }
    }

    /// <summary>
    /// Builds on GlobalResults, whose resultsByKey dictionary holds the measurements. The presence
    /// flags can be set only internally, except ManualOrlResultPresent, which has a public setter.
    /// </summary>
    public class ReportResults : GlobalResults<ReportMeasureResults>
    {
        private readonly ReportReferenceResultsCollection references;
        private readonly ReportThresholdsCollection thresholds;
        private bool manualPowerResultPresent;
        private bool manualLossResultPresent;
        private bool fasTesTOrlResultPresent;
        private bool minLinkLossThresholdPresent;
        private bool maxLinkLossThresholdPresent;
        private bool maxLinkLengthThresholdPresent;
        private bool minOrlThresholdPresent;
        private bool lossThresholdPresent;
        private bool minPowerThresholdPresent;
        private bool maxPowerThresholdPresent;
        private bool manualOrlResultPresent;

        public ReportResults()
        {
            this.references = new ReportReferenceResultsCollection();
            this.thresholds = new ReportThresholdsCollection();
        }

        public ReportReferenceResultsCollection References
        {
            get { return references; }
        }

        public ReportThresholdsCollection Thresholds
        {
            get { return thresholds; }
        }

        public bool FasTesTOrlResultPresent
        {
            get { return fasTesTOrlResultPresent; }
            internal set { fasTesTOrlResultPresent = value; }
        }

        public bool ManualPowerResultPresent
        {
            get { return manualPowerResultPresent; }
            internal set { manualPowerResultPresent = value; }
        }

        public bool MinPowerThresholdPresent
        {
            get { return minPowerThresholdPresent; }
            internal set { minPowerThresholdPresent = value; }
        }

        public bool MaxPowerThresholdPresent
        {
            get { return maxPowerThresholdPresent; }
            internal set { maxPowerThresholdPresent = value; }
        }

        public bool LossThresholdPresent
        {
            get { return lossThresholdPresent; }
            internal set { lossThresholdPresent = value; }
        }

        public bool MinLinkLossThresholdPresent
        {
            get { return minLinkLossThresholdPresent; }
            internal set { minLinkLossThresholdPresent = value; }
        }

        public bool MaxLinkLossThresholdPresent
        {
            get { return maxLinkLossThresholdPresent; }
            internal set { maxLinkLossThresholdPresent = value; }
        }

        public bool MaxLinkLengthThresholdPresent
        {
            get { return maxLinkLengthThresholdPresent; }
            internal set { maxLinkLengthThresholdPresent = value; }
        }

        public bool MinOrlThresholdPresent
        {
            get { return minOrlThresholdPresent; }
            internal set { minOrlThresholdPresent = value; }
        }

        public bool ManualOrlResultPresent
        {
            get { return manualOrlResultPresent; }
            set { manualOrlResultPresent = value; }
        }

        public bool ManualLossResultPresent
        {
            get { return manualLossResultPresent; }
            internal set { manualLossResultPresent = value; }
        }

        /// <summary>
        /// Produces a natural ordering by fiber 1 identifier. Every digit run is left-padded with
        /// zeros to the length of the longest digit run found in any identifier. For example, "F2"
        /// and "F10" give a length of 2, become "F02" and "F10", and sort in that order rather than
        /// by plain string order. Identifiers that pad to the same text are ordered by DateTime. A
        /// new list is built each time the property is read.
        /// </summary>
        public List<ReportMeasureResults> SortedMeasureResults
        {
            get
            {
                Regex numConverter = new Regex(@"\d+");
                List<KeyValuePair<string, ReportMeasureResults>> toSort = new List<KeyValuePair<string, ReportMeasureResults>>();

                int paddingLen = 0;
                foreach (KeyValuePair<string, ReportMeasureResults> valuePair in resultsByKey)
                {
                    // Every measurement must have Fiber1Results with a non-null Identifier,
                    // because both loops dereference it.
                    foreach (Match m in numConverter.Matches(valuePair.Value.Fiber1Results.Identifier))
                    {
                        paddingLen = Math.Max(m.Value.Length, paddingLen);
                    }
                }

                foreach (KeyValuePair<string, ReportMeasureResults> valuePair in resultsByKey)
                {
                    string modifiedString;
                    // With no digits in any identifier, the identifiers are used as they are.
                    if (paddingLen > 0)
                    {
                        modifiedString = numConverter.Replace(valuePair.Value.Fiber1Results.Identifier,
                            delegate(Match m) { return m.Value.PadLeft(paddingLen, '0'); }
                        );
                    }
                    else
                    {
                        modifiedString = valuePair.Value.Fiber1Results.Identifier;
                    }
                    
                    toSort.Add(new KeyValuePair<string, ReportMeasureResults>(modifiedString, valuePair.Value));
                }

                return
                (
                    from valuePair in toSort
                    orderby valuePair.Key, valuePair.Value.DateTime
                    select valuePair.Value
                ).ToList();
            }
        }

        /// <summary>
        /// Swaps the direction in every measurement and in every reference entry, so the
        /// measurements and the references stay consistent with each other.
        /// </summary>
        public void SwapAB()
        {
            foreach (KeyValuePair<string, ReportMeasureResults> valuePair in resultsByKey)
            {
                valuePair.Value.SwapAB();
            }

            foreach (ReportReferenceResults references in this.references)
            {
                references.SwapAB();
            }
        }
    }

    public class ReportThresholdsCollection : Collection<ReportThresholds>
    {
        /// <summary>
        /// Same copy, sort and re-add pattern as the reference collection, so duplicates are merged
        /// again through InsertItem.
        /// </summary>
        public void Sort()
        {
            List<ReportThresholds> sortedList = new List<ReportThresholds>(this);
            sortedList.Sort();
            Clear();
            foreach (ReportThresholds thresholds in sortedList)
            {
                Add(thresholds);
            }
        }

        public void AddRange(ReportThresholdsCollection collection)
        {
            foreach (ReportThresholds thresholds in collection)
            {
                Add(thresholds);
            }
        }

        /// <summary>
        /// Unlike the reference collection, a matching stored item absorbs the incoming one: it
        /// takes the new wavelengths and resolves its PassFail against the new PassFail, and the
        /// incoming instance is dropped. New items are inserted at the requested index.
        /// </summary>
        protected override void InsertItem(int index, ReportThresholds item)
        {
            int i = IndexOf(item);
            if (i != -1)
            {
                ReportThresholds res = this[i];

                if (res != null)
                {
                    res.CombineWavelengths(item);
                    res.PassFail = res.PassFail.Resolve(item.PassFail);
                }
            }
            else
            {
                base.InsertItem(index, item);
            }
        }
    }

    /// <summary>
    /// Identity is the wavelength alone. Equals, GetHashCode and CompareTo all go through it, so
    /// two entries with different limits but the same wavelength are equal. Limits that start at
    /// negative infinity mean "not applicable", and their text properties then return an empty
    /// string.
    /// </summary>
    public class ReportThresholdsWavelength : IComparable<ReportThresholdsWavelength>, IEquatable<ReportThresholdsWavelength>
    {
        private readonly Wavelength wavelength;
        /// <summary>
        /// The link-loss limits start at 0 rather than at the sentinel, and their text properties
        /// format them without any applicability check.
        /// </summary>
        private double maxLinkLossValue;
        private double minLinkLossValue;
        private bool isDynamicMaxLinkLoss;
        private bool isDynamicAndFixedLinkLoss;
        private double minOrlLossValue = double.NegativeInfinity;
        private double maxAttenuationValue = double.NegativeInfinity;
        private double minManualPowerValue = double.NegativeInfinity;
        private double maxManualPowerValue = double.NegativeInfinity;
        private double maxManualLossValue = double.NegativeInfinity;

        public ReportThresholdsWavelength(Wavelength wavelength)
        {
            this.wavelength = wavelength;
        }

        public Wavelength Wavelength
        {
            get { return wavelength; }
        }

        public string WavelengthText
        {
            get { return wavelength.ToString("n", null); }
        }

        public double MaxLinkLossValue
        {
            get { return maxLinkLossValue; }
            set { maxLinkLossValue = value; }
        }

        public double MinOrlLossValue
        {
            get { return minOrlLossValue; }
            set { minOrlLossValue = value; }
        }

        public double MinLinkLossValue
        {
            get { return minLinkLossValue; }
            set { minLinkLossValue = value; }
        }

        public string MinLinkLossText
        {
            get { return OltsFormatter.CurrentFormatter.FormatLoss(minLinkLossValue, false); }
        }

        public string MaxLinkLossText
        {
            get { return OltsFormatter.CurrentFormatter.FormatLoss(maxLinkLossValue, false); }
        }

        public bool IsDynamicMaxLinkLoss
        {
            get { return isDynamicMaxLinkLoss; }
            set { isDynamicMaxLinkLoss = value; }
        }

        public bool IsDynamicAndFixedLinkLoss
        {
            get { return isDynamicAndFixedLinkLoss; }
            set { isDynamicAndFixedLinkLoss = value; }
        }

        public double MaxAttenuationValue
        {
            get { return maxAttenuationValue; }
            set { maxAttenuationValue = value; }
        }

        public bool IsMaxAttenuationApplicable()
        {
            return !double.IsNegativeInfinity(maxAttenuationValue);
        }

        public bool IsMinOrlApplicable()
        {
            return !double.IsNegativeInfinity(minOrlLossValue);
        }

        public string MaxAttenuationText
        {
            // The stored value is divided by 1000 before formatting, so 350 is passed as 0.35.
            get { return IsMaxAttenuationApplicable() ? OltsFormatter.CurrentFormatter.FormatAttenuation(maxAttenuationValue / 1000, false, false) : String.Empty; }
        }

        public double MinManualPowerValue
        {
            get { return minManualPowerValue; }
            set { minManualPowerValue = value; }
        }

        public bool IsMinManualPowerApplicable()
        {
            return !double.IsNegativeInfinity(minManualPowerValue);
        }

        public string MinManualPowerText
        {
            get
            {
                return IsMinManualPowerApplicable() ? OltsFormatter.CurrentFormatter.FormatPower(minManualPowerValue, false) : String.Empty;
            }
        }

        public double MaxManualPowerValue
        {
            get { return maxManualPowerValue; }
            set { maxManualPowerValue = value; }
        }

        public bool IsMaxManualPowerApplicable()
        {
            return !double.IsNegativeInfinity(maxManualPowerValue);
        }

        public string MaxManualPowerText
        {
            get
            {
                return IsMaxManualPowerApplicable() ? OltsFormatter.CurrentFormatter.FormatPower(maxManualPowerValue, false) : String.Empty;
            }
        }

        public double MaxManualLossValue
        {
            get { return maxManualLossValue; }
            set { maxManualLossValue = value; }
        }

        public bool IsMaxManualLossApplicable()
        {
            return !double.IsNegativeInfinity(maxManualLossValue);
        }

        public string MaxManualLossText
        {
            get
            {
                return IsMaxManualLossApplicable() ? OltsFormatter.CurrentFormatter.FormatLoss(maxManualLossValue, false) : String.Empty;
            }
        }

        public override int GetHashCode()
        {
            return wavelength.GetHashCode();
        }

        /// <summary>
        /// An argument that is not a ReportThresholdsWavelength becomes null through the as cast
        /// and compares as 1.
        /// </summary>
        public int CompareTo(Object obj)
        {
            return this.CompareTo(obj as ReportThresholdsWavelength);
        }

        /// <summary>
        /// A null argument sorts before this instance, so non-null entries always compare greater
        /// than null.
        /// </summary>
        public int CompareTo(ReportThresholdsWavelength other)
        {
            if (other == null)
            {
                return 1;
            }

            return wavelength.CompareTo(other.wavelength);
        }

        public override bool Equals(Object obj)
        {
            return this.Equals(obj as ReportThresholdsWavelength);
        }

        /// <summary>
        /// Equal means equal wavelength, and null is never equal because CompareTo returns 1 for
        /// it.
        /// </summary>
        public bool Equals(ReportThresholdsWavelength other)
        {
            return CompareTo(other) == 0;
        }
    }

    public class ValueBidirResults
    {
        private ValueResults abResults;
        private ValueResults baResults;

        public ValueBidirResults()
        {
        }

        public ValueResults ABResults
        {
            get { return abResults; }
            set { abResults = value; }
        }

        public ValueResults BAResults
        {
            get { return baResults; }
            set { baResults = value; }
        }

        /// <summary>
        /// Bidirectionality depends only on whether BA results exist, whatever the AB results are.
        /// </summary>
        public bool IsBidir
        {
            get { return baResults != null; }
        }

        /// <summary>
        /// The results are swapped only when both directions exist, so single-direction data keeps
        /// its AB slot.
        /// </summary>
        internal void SwapResults()
        {
            if (abResults != null && baResults != null)
            {
                ValueResults temp = abResults;
                abResults = baResults;
                baResults = temp;
            }
        }
    }

    /// <summary>
    /// The numeric value, accuracy, raw value and raw unit are fixed at construction. Only the
    /// display text and PassFail can be assigned later.
    /// </summary>
    public class ValueResults
    {
        private readonly double value;
        private readonly ValueAccuracy accuracy;
        private readonly double rawValue;
        private readonly Unit rawUnit;
        private string valueText;
        private PassFail passFail;

        [CLSCompliant(false)]
        public ValueResults(double value, ValueAccuracy accuracy, double rawValue, Unit rawUnit)
        {
            this.value = value;
            this.accuracy = accuracy;
            this.rawValue = rawValue;
            this.rawUnit = rawUnit;
        }

        /// <summary>
        /// Defaults the accuracy to ValueAccuracy.Normal.
        /// </summary>
        [CLSCompliant(false)]
        public ValueResults(double value, double rawValue, Unit rawUnit) : this(value, ValueAccuracy.Normal, rawValue, rawUnit)
        {
        }

        public double Value
        {
            get { return value; }
        }

        public string ValueText
        {
            get { return valueText; }
            set { valueText = value; }
        }

        public PassFail PassFail
        {
            get { return passFail; }
            set { passFail = value; }
        }

        public ValueAccuracy Accuracy
        {
            get { return accuracy; }
        }

        public double RawValue
        {
            get { return rawValue; }
        }

        [CLSCompliant(false)]
        public Unit RawUnit
        {
            get { return rawUnit; }
        }
    }
}
