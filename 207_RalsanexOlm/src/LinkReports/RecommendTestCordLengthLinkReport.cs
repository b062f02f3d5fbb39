/*
 * Defines a link report that recommends a minimum receive fiber length and switches between two
 * modes with a calibration flag. The flag chooses both the description resource and the level:
 * calibration gives Information, otherwise the level is Error. Both values are carried by custom
 * serialization, the Data dictionary and the constructors, and GetAllPossibleInstanceVariations
 * adds a calibration sample.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Ralsanex.Kernos;
using Convert = System.Convert;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class RecommendTestCordLengthLinkReport : LinkReport
    {
        /// <summary>
        /// The length is passed to the distance formatter in both descriptions and defaults to 0.
        /// </summary>
        private double minimumRecommendedReceiveFiberLength;
        /// <summary>
        /// Only the two-argument constructor, a load or Data can make this true. The parameterless
        /// and one-argument constructors leave it false.
        /// </summary>
        private bool calibration;

        public RecommendTestCordLengthLinkReport() : base()
        {
        }

        public RecommendTestCordLengthLinkReport(double recommendedLength) : base()
        {
            minimumRecommendedReceiveFiberLength = recommendedLength;
            calibration = false;
        }

        public RecommendTestCordLengthLinkReport(double recommendedLength, bool calibration) : base()
        {
            minimumRecommendedReceiveFiberLength = recommendedLength;
            this.calibration = calibration;
        }

        [CLSCompliant(false)]
        protected RecommendTestCordLengthLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The length is read before the flag. If that read throws, the flag is never read and
            // stays false, which gives the error form.
            try
            {
                minimumRecommendedReceiveFiberLength = info.GetDouble("minimumRecommendedReceiveFiberLength");
                calibration = info.GetBoolean("calibration");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("minimumRecommendedReceiveFiberLength", minimumRecommendedReceiveFiberLength);
            info.AddValue("calibration", calibration);
        }

        #region LinkReport members

        public override string Title
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture,
                    Resources.RecommendTestCordLengthLinkReportTitle);
            }
        }

        public override string Description
        {
            get
            {
                // For example, a length of 0.5 with calibration true uses the calibration text,
                // and with false the plain text. The same formatted number appears in both.
                if (calibration)
                    return string.Format(CultureInfo.CurrentCulture,
                        Resources.RecommendTestCordLengthCalibrationLinkReportDescription,
                        Formatter.FormatDistance(minimumRecommendedReceiveFiberLength, true));
                return string.Format(CultureInfo.CurrentCulture,
                    Resources.RecommendTestCordLengthLinkReportDescription,
                    Formatter.FormatDistance(minimumRecommendedReceiveFiberLength, true));
            }
        }

        public override LinkReportType Type
        {
            get
            {
                // The level follows the same flag as the description, so the two always agree.
                if (calibration)
                    return LinkReportType.Information;
                return LinkReportType.Error;
            }
        }

        [XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                LinkReportData data = new LinkReportData
                    {
                        { "calibration", calibration },
                        { "minimumRecommendedReceiveFiberLength",  minimumRecommendedReceiveFiberLength}
                    };
                return data;
            }
            set
            {
                // Each key is applied on its own, so a dictionary holding only calibration changes
                // the flag and keeps the length.
                if (value != null)
                {
                    object o;
                    if (value.TryGetValue("calibration", out o))
                        calibration = Convert.ToBoolean(o, CultureInfo.InvariantCulture);
                    if (value.TryGetValue("minimumRecommendedReceiveFiberLength", out o))
                        minimumRecommendedReceiveFiberLength = Convert.ToDouble(o, CultureInfo.InvariantCulture);
                }
            }
        }

        #endregion
        public override List<LinkReport> GetAllPossibleInstanceVariations()
        {
            var refList = base.GetAllPossibleInstanceVariations();
            // Length 0 with calibration true yields the Information level and the calibration
            // description. This sample is appended to what the base returns.
            refList.Add(new RecommendTestCordLengthLinkReport(0, true));
            return refList;
        }
    }
}
