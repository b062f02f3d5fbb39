/*
 * Describes one named threshold set for a report: whether it is certified, a pass/fail verdict,
 * six optional limits for link length, link ORL, splice loss and connector losses, and a list of
 * per-wavelength thresholds. Each limit uses negative infinity as its "not applicable" marker; an
 * Is...Applicable method tests for it, and the matching Text property formats the value through
 * the current OltsFormatter or returns an empty string. Identity, ordering and hashing use the
 * name and certified flag together, and CombineWavelengths merges another set's wavelength entries
 * into this one.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Oltsx.Thresholds
{
    public class ReportThresholds : IComparable<ReportThresholds>, IEquatable<ReportThresholds>
    {
        private readonly string name;
        private readonly List<ReportThresholdsWavelength> wavelengths;

        private bool isCertified;
        private PassFail passFail;
        /// <summary>
        /// Negative infinity marks a limit as not applicable, so every limit starts unset, and
        /// assigning negative infinity again clears it. NaN or positive infinity would count as
        /// applicable and be formatted.
        /// </summary>
        private double maxLinkLengthValue = double.NegativeInfinity;
        private double minLinkOrlValue = double.NegativeInfinity;
        private double spliceLossValue = double.NegativeInfinity;
        private double connectorLossValue = double.NegativeInfinity;
        private double firstConnectorLossValue = double.NegativeInfinity;
        private double lastConnectorLossValue = double.NegativeInfinity;

        public ReportThresholds(string name)
        {
            this.name = name;
            this.wavelengths = new List<ReportThresholdsWavelength>();
        }

        public string Name
        {
            get { return this.name; }
        }

        public bool IsCertified
        {
            get { return this.isCertified; }
            set { this.isCertified = value; }
        }

        public PassFail PassFail
        {
            get { return this.passFail; }
            set { this.passFail = value; }
        }

        public double MaxLinkLengthValue
        {
            get { return this.maxLinkLengthValue; }
            set { this.maxLinkLengthValue = value; }
        }

        public bool IsMaxLinkLengthApplicable()
        {
            return !double.IsNegativeInfinity(this.maxLinkLengthValue);
        }

        /// <summary>
        /// Uses distance formatting; the ORL and loss limits below follow the same pattern with
        /// FormatOrl and FormatLoss. An empty string stands for a limit that does not apply.
        /// </summary>
        public string MaxLinkLengthText
        {
            get
            {
                return this.IsMaxLinkLengthApplicable() ?
                    OltsFormatter.CurrentFormatter.FormatDistance(this.maxLinkLengthValue, false) : string.Empty;
            }
        }

        public double MinLinkOrlValue
        {
            get { return this.minLinkOrlValue; }
            set { this.minLinkOrlValue = value; }
        }

        public bool IsMinLinkOrlApplicable()
        {
            return !double.IsNegativeInfinity(this.minLinkOrlValue);
        }

        public string MinLinkOrlText
        {
            get
            {
                return this.IsMinLinkOrlApplicable() ?
                    OltsFormatter.CurrentFormatter.FormatOrl(this.minLinkOrlValue, false) : string.Empty;
            }
        }

        public double SpliceLossValue
        {
            get { return this.spliceLossValue; }
            set { this.spliceLossValue = value; }
        }

        public bool IsSpliceLossApplicable()
        {
            return !double.IsNegativeInfinity(this.spliceLossValue);
        }

        public string SpliceLossText
        {
            get
            {
                return this.IsSpliceLossApplicable() ?
                    OltsFormatter.CurrentFormatter.FormatLoss(this.spliceLossValue, false) : string.Empty;
            }
        }

        public double ConnectorLossValue
        {
            get { return this.connectorLossValue; }
            set { this.connectorLossValue = value; }
        }

        public bool IsConnectorLossApplicable()
        {
            return !double.IsNegativeInfinity(this.connectorLossValue);
        }

        public string ConnectorLossText
        {
            get
            {
                return this.IsConnectorLossApplicable() ?
                    OltsFormatter.CurrentFormatter.FormatLoss(this.connectorLossValue, false) : string.Empty;
            }
        }

        public double FirstConnectorLossValue
        {
            get { return this.firstConnectorLossValue; }
            set { this.firstConnectorLossValue = value; }
        }

        public bool IsFirstConnectorLossApplicable()
        {
            return !double.IsNegativeInfinity(this.firstConnectorLossValue);
        }

        public string FirstConnectorLossText
        {
            get
            {
                return this.IsFirstConnectorLossApplicable() ?
                    OltsFormatter.CurrentFormatter.FormatLoss(this.firstConnectorLossValue, false) : string.Empty;
            }
        }

        public double LastConnectorLossValue
        {
            get { return this.lastConnectorLossValue; }
            set { this.lastConnectorLossValue = value; }
        }

        public bool IsLastConnectorLossApplicable()
        {
            return !double.IsNegativeInfinity(this.lastConnectorLossValue);
        }

        public string LastConnectorLossText
        {
            get
            {
                return this.IsLastConnectorLossApplicable() ?
                    OltsFormatter.CurrentFormatter.FormatLoss(this.lastConnectorLossValue, false) : string.Empty;
            }
        }

        public List<ReportThresholdsWavelength> Wavelengths
        {
            get { return this.wavelengths; }
        }

        /// <summary>
        /// Combines the culture-sensitive name hash with the flag's hash, which is 1 for true and 0
        /// for false, so it agrees with CompareTo. Example: a name hashing to 10 gives 3970 when
        /// uncertified and 3971 when certified. The multiplication can overflow, and in the default
        /// unchecked context it wraps.
        /// </summary>
        public override int GetHashCode()
        {
            int h = this.name == null ? 0 : StringComparer.CurrentCulture.GetHashCode(this.name);
            return (h * 397) ^ this.isCertified.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as ReportThresholds);
        }

        /// <summary>
        /// Orders by name with culture-sensitive, case-sensitive comparison, then by the certified
        /// flag with false first. Example: "Basic"/false against "Basic"/true gives 0 on the name
        /// and then -1, so the uncertified set sorts first and the two are not Equal. PassFail and
        /// the limits are ignored, and a null other sorts below this one.
        /// </summary>
        public int CompareTo(ReportThresholds other)
        {
            if (other == null)
            {
                return 1;
            }

            int c = string.Compare(this.name, other.name, false);
            if (c == 0)
            {
                c = this.isCertified.CompareTo(other.isCertified);
            }

            return c;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ReportThresholds);
        }

        public bool Equals(ReportThresholds other)
        {
            return this.CompareTo(other) == 0;
        }

        /// <summary>
        /// Appends each of other's wavelength entries that IndexOf, through
        /// ReportThresholdsWavelength.Equals, does not find here, and keeps this set's own entry on
        /// a match. Entries are shared with other, not copied, and other's limits and flags are not
        /// merged. A null other does nothing.
        /// </summary>
        public void CombineWavelengths(ReportThresholds other)
        {
            if (other != null)
            {
                foreach (ReportThresholdsWavelength i in other.wavelengths)
                {
                    if (this.wavelengths.IndexOf(i) < 0)
                    {
                        this.wavelengths.Add(i);
                    }
                }
            }
        }
    }
}
