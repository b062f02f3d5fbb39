/*
 * Defines an error-level link report that may carry a minimum link length in kilometres and picks
 * one of two localized descriptions from it. The value moves through the constructor, custom
 * serialization, the Data dictionary under the key minimumLengthForLink, and a read-only property.
 * GetAllPossibleInstanceVariations adds a sample with a non-zero length so that both description
 * forms appear.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

using Formatter = Ralsanex.Olm.Formatter;
using Ralsanex.Olm.Properties;

using Ralsanex.Kernos;
using Convert = System.Convert;
using System.Xml.Serialization;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class ReceiveFiberTooShortLinkReport : LinkReport
    {
        /// <summary>
        /// Zero means no length was given. It is the value left by the parameterless constructor
        /// and by a load without the key.
        /// </summary>
        double minimumLengthForLink;

        public ReceiveFiberTooShortLinkReport() : base()
        {
        }

        public ReceiveFiberTooShortLinkReport([Unit(Unit.km)] double minimumLengthForLink)
            : base()
        {
            this.minimumLengthForLink = minimumLengthForLink;
        }

        [CLSCompliant(false)]
        protected ReceiveFiberTooShortLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // If the key is missing, SerializationException is caught and the length stays 0,
            // which selects the generic description.
            try
            {
                minimumLengthForLink = info.GetDouble("minimumLengthForLink");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("minimumLengthForLink", minimumLengthForLink);
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ReceiveFiberTooShortLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                // A non-zero length picks the resource that names it; for example, 12 is formatted
                // into the Link description. A length of 0 falls back to the other resource, which
                // is filled with the fixed value 50.
                if (minimumLengthForLink != 0)
                {
                    return string.Format(CultureInfo.CurrentCulture, Resources.ReceiveFiberTooShortLinkReportDescriptionLink,
                    Formatter.FormatDistance(minimumLengthForLink, true));
                }
                else
                {
                    return string.Format(CultureInfo.CurrentCulture, Resources.ReceiveFiberTooShortLinkReportDescription,
                    Formatter.FormatDistance(50, true));
                }

            }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Error; }
        }

        [Ralsanex.Kernos.Unit(Unit.km)]
        public double MinimumLengthForLink
        {
            get { return minimumLengthForLink; }
        }

        [XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                LinkReportData data = new LinkReportData();

                data.Add("minimumLengthForLink", minimumLengthForLink);

                return data;
            }
            set
            {
                object o;
                // Null or an absent key leaves the current length untouched. A present value is
                // converted with the invariant culture.
                if (value != null && value.TryGetValue("minimumLengthForLink", out o))
                    minimumLengthForLink = Convert.ToDouble(o, CultureInfo.InvariantCulture);
            }
        }
        #endregion

        public override List<LinkReport> GetAllPossibleInstanceVariations()
        {
            var refList = base.GetAllPossibleInstanceVariations();
            // The sample length 999 is non-zero, so this variation takes the branch that names the
            // length. It is appended to the list the base returns.
            refList.Add(new ReceiveFiberTooShortLinkReport(999));
            return refList;
        }
    }
}
