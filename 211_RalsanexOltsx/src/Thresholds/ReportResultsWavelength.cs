/*
 * Holds the results of one fiber at one wavelength: optional link loss and margin, bidirectional
 * ORL, loss, reference and test-cord values, and manual readings. It keeps a link to its owning
 * fiber results, which decides whether a PON direction is reported. Equality, ordering and hashing
 * use only the wavelength, so two entries at the same wavelength count as one in list lookups such
 * as the merge in ReportReferenceResults. SwapAB swaps the two directions of each bidirectional
 * result that is set.
 */
using System;

namespace Ralsanex.Oltsx.Thresholds
{
    public class ReportResultsWavelength : IComparable<ReportResultsWavelength>, IEquatable<ReportResultsWavelength>
    {
        private readonly ReportFiberResults fiberResults;
        private readonly Wavelength wavelength;
        private ValueResults linkLoss;
        private ValueResults linkLossMargin;
        private ValueBidirResults orl;
        private ValueBidirResults loss;
        private ValueBidirResults reference;
        private ValueBidirResults tcVerif;
        private ValueResults manualPower;
        private ValueResults manualLoss;
        private ValueResults manualReference;
        private ValueResults manualOrl;
        private ValueResults manualOrlSensitivity;

        /// <summary>
        /// Both arguments are stored without a null check; Wavelength, WavelengthText, PonDirection
        /// and the comparison members dereference them later, so they need non-null values.
        /// </summary>
        public ReportResultsWavelength(ReportFiberResults fiberResults, Wavelength wavelength)
        {
            this.fiberResults = fiberResults;
            this.wavelength = wavelength;
        }

        public ReportFiberResults FiberResults
        {
            get { return this.fiberResults; }
        }

        public double Wavelength
        {
            get { return this.wavelength.Value; }
        }

        public string WavelengthText
        {
            // Uses the "n" format with a null provider, leaving the culture choice to the
            // Wavelength type.
            get { return this.wavelength.ToString("n", (IFormatProvider)null); }
        }

        /// <summary>
        /// A direction is reported only when the owning fiber results say which end the main unit
        /// is closer to; otherwise the result is Unspecified whatever the wavelength.
        /// </summary>
        public PonDirection PonDirection
        {
            get
            {
                return this.fiberResults.MainUnitCloserTo.IsSpecified() ?
                    this.wavelength.GetPonDirection() : PonDirection.Unspecified;
            }
        }

        /// <summary>
        /// Each result property is null until assigned; nothing in this class fills them in.
        /// </summary>
        public ValueResults LinkLoss
        {
            get { return this.linkLoss; }
            set { this.linkLoss = value; }
        }

        public ValueResults LinkLossMargin
        {
            get { return this.linkLossMargin; }
            set { this.linkLossMargin = value; }
        }

        public ValueBidirResults Orl
        {
            get { return this.orl; }
            set { this.orl = value; }
        }

        public ValueBidirResults Loss
        {
            get { return this.loss; }
            set { this.loss = value; }
        }

        public ValueBidirResults Reference
        {
            get { return this.reference; }
            set { this.reference = value; }
        }

        public ValueBidirResults TcVerif
        {
            get { return this.tcVerif; }
            set { this.tcVerif = value; }
        }

        public ValueResults ManualPower
        {
            get { return this.manualPower; }
            set { this.manualPower = value; }
        }

        public ValueResults ManualLoss
        {
            get { return this.manualLoss; }
            set { this.manualLoss = value; }
        }

        public ValueResults ManualReference
        {
            get { return this.manualReference; }
            set { this.manualReference = value; }
        }

        public ValueResults ManualOrl
        {
            get { return this.manualOrl; }
            set { this.manualOrl = value; }
        }

        public ValueResults ManualOrlSensitivity
        {
            get { return this.manualOrlSensitivity; }
            set { this.manualOrlSensitivity = value; }
        }

        public override int GetHashCode()
        {
            return this.wavelength.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as ReportResultsWavelength);
        }

        /// <summary>
        /// Ordering comes from the Wavelength type alone, so result values play no part: two
        /// entries at the same wavelength with different losses compare as 0 and are Equal. A null
        /// other sorts below this one.
        /// </summary>
        public int CompareTo(ReportResultsWavelength other)
        {
            if (other == null)
            {
                return 1;
            }

            return this.wavelength.CompareTo(other.wavelength);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ReportResultsWavelength);
        }

        public bool Equals(ReportResultsWavelength other)
        {
            return this.CompareTo(other) == 0;
        }

        /// <summary>
        /// Only the four bidirectional results are swapped; link loss, margin and the manual
        /// readings stay as they are. Results that are unset are skipped.
        /// </summary>
        internal void SwapAB()
        {
            if (this.orl != null)
            {
                this.orl.SwapResults();
            }
            if (this.loss != null)
            {
                this.loss.SwapResults();
            }
            if (this.reference != null)
            {
                this.reference.SwapResults();
            }
            if (this.tcVerif != null)
            {
                this.tcVerif.SwapResults();
            }
        }
    }
}
