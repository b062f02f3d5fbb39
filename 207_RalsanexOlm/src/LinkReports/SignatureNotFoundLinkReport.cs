/*
 * Defines an error-level link report whose only state is a flag choosing between two localized
 * descriptions. The flag is set by the constructor or the public property, and it is carried by
 * custom serialization and the Data dictionary under the key wavelengthIsMissing.
 * GetAllPossibleInstanceVariations appends a sample with the flag set so that the second
 * description is produced too.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Ralsanex.Olm.Properties;

using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class SignatureNotFoundLinkReport : LinkReport
    {
        /// <summary>
        /// Defaults to false, which selects the general description.
        /// </summary>
        private bool wavelengthIsMissing;

        public SignatureNotFoundLinkReport() : base()
        {
        }

        public SignatureNotFoundLinkReport(bool wavelengthIsMissing) : base()
        {
            this.wavelengthIsMissing = wavelengthIsMissing;
        }

        [CLSCompliant(false)]
        protected SignatureNotFoundLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // If the stored data lacks the key, SerializationException is caught and the flag
            // stays false.
            try
            {
                wavelengthIsMissing = info.GetBoolean("wavelengthIsMissing");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("wavelengthIsMissing", wavelengthIsMissing);
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.SignatureNotFoundLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                // True switches to the missing-wavelength resource. The level stays Error in both
                // cases.
                if (wavelengthIsMissing)
                    return string.Format(CultureInfo.CurrentCulture, Resources.SignatureNotFoundMissingWavelengthLinkReportDescription);
                return string.Format(CultureInfo.CurrentCulture, Resources.SignatureNotFoundLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Error; }
        }

        public bool WavelengthIsMissing
        {
            get { return wavelengthIsMissing; }
            // The public setter lets the description change after construction.
            set { wavelengthIsMissing = value; }
        }

        [XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                LinkReportData data = new LinkReportData
                    {
                        { "wavelengthIsMissing", wavelengthIsMissing }
                    };
                return data;
            }
            set
            {
                object o;
                // Null or a missing key leaves the flag as it is. A string such as "True" converts
                // through Convert.ToBoolean.
                if (value != null && value.TryGetValue("wavelengthIsMissing", out o))
                    wavelengthIsMissing = Convert.ToBoolean(o, CultureInfo.InvariantCulture);
            }
        }
        #endregion

        public override List<LinkReport> GetAllPossibleInstanceVariations()
        {
            var refList = base.GetAllPossibleInstanceVariations();
            // Adds the true case to the list the base returns.
            refList.Add(new SignatureNotFoundLinkReport(true));
            return refList;
        }
    }
}
