/*
 * Defines an error-level link report with one flag that picks between the custom and the standard
 * splitter loss description. The flag is kept under the key splitterRatioNotUsed in custom
 * serialization and in the Data dictionary. From outside it can only be read, and it is set by the
 * constructor or Data.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Ralsanex.Kernos;
using Convert = System.Convert;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class SplitterLossFailLinkReport : LinkReport
    {
        /// <summary>
        /// The field is marked OptionalField and is also guarded by the catch in the serialization
        /// constructor, so data without the key loads with the flag false.
        /// </summary>
        [OptionalField]
        private bool splitterRatioNotUsed;

        public SplitterLossFailLinkReport() : base()
        {
        }

        public SplitterLossFailLinkReport(bool splitterRatioNotUsed) : base()
        {
            this.splitterRatioNotUsed = splitterRatioNotUsed;
        }

        [CLSCompliant(false)]
        protected SplitterLossFailLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                splitterRatioNotUsed = info.GetBoolean("splitterRatioNotUsed");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("splitterRatioNotUsed", splitterRatioNotUsed);
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.SplitterLossFailLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                // True uses the custom splitter resource and false the standard one. Neither
                // resource takes format arguments.
                if (splitterRatioNotUsed)
                    return string.Format(CultureInfo.CurrentCulture, Resources.CustomSplitterLossFailLinkReportDescription);
                return string.Format(CultureInfo.CurrentCulture, Resources.SplitterLossFailLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Error; }
        }

        [XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                LinkReportData data = new LinkReportData
                    {
                        { "splitterRatioNotUsed", splitterRatioNotUsed }
                    };
                return data;
            }
            set
            {
                object o;
                // Null or an absent key leaves the current flag. Otherwise the value is converted
                // with the invariant culture.
                if (value != null && value.TryGetValue("splitterRatioNotUsed", out o))
                    splitterRatioNotUsed = Convert.ToBoolean(o, CultureInfo.InvariantCulture);
            }
        }

        public bool SplitterRatioNotUsed
        {
            get { return splitterRatioNotUsed; }
        }
        #endregion
    }
}
