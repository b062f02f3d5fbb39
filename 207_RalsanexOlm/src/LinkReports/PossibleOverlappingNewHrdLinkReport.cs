/*
 * Defines an information-level link report that holds four distances, two before and two after an
 * Hrd, and formats them into a localized description. The four-argument constructor sets the
 * values. They then travel under the same four key names through three routes: custom
 * serialization via GetObjectData and the protected constructor, the Data dictionary, and
 * read-only properties tagged with a kilometre unit.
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
    public class PossibleOverlappingNewHrdLinkReport : LinkReport
    {
        /// <summary>
        /// The four fields are written only by the constructors and the Data setter. No property
        /// has a setter, so outside code cannot change them piece by piece.
        /// </summary>
        private double maximumDistanceBeforeHrd;
        private double minimumDistanceBeforeHrd;
        private double minimumDistanceAfterHrd;
        private double maximumDistanceAfterHrd;

        public PossibleOverlappingNewHrdLinkReport() : base()
        {
        }

        /// <summary>
        /// The parameters map in the same order as the description placeholders: maxBefore,
        /// minBefore, minAfter, maxAfter.
        /// </summary>
        public PossibleOverlappingNewHrdLinkReport(double maxBefore, double minBefore, double minAfter, double maxAfter) : base()
        {
            maximumDistanceBeforeHrd = maxBefore;
            minimumDistanceBeforeHrd = minBefore;
            minimumDistanceAfterHrd = minAfter;
            maximumDistanceAfterHrd = maxAfter;
        }

        [CLSCompliant(false)]
        protected PossibleOverlappingNewHrdLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The reads run in the order GetObjectData writes them. If one throws
            // SerializationException, the fields already read keep their values and the rest stay
            // 0, so data stored without these keys still loads.
            try
            {
                maximumDistanceBeforeHrd = info.GetDouble("maximumDistanceBeforeHrd");
                minimumDistanceBeforeHrd = info.GetDouble("minimumDistanceBeforeHrd");
                minimumDistanceAfterHrd = info.GetDouble("minimumDistanceAfterHrd");
                maximumDistanceAfterHrd = info.GetDouble("maximumDistanceAfterHrd");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The base state is written first, matching the base call in the protected constructor
            // that reads it back.
            base.GetObjectData(info, context);
            info.AddValue("maximumDistanceBeforeHrd", maximumDistanceBeforeHrd);
            info.AddValue("minimumDistanceBeforeHrd", minimumDistanceBeforeHrd);
            info.AddValue("minimumDistanceAfterHrd", minimumDistanceAfterHrd);
            info.AddValue("maximumDistanceAfterHrd", maximumDistanceAfterHrd);

        }

        #region LinkReport members
        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.PossibleOverlappingNewHrdLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                // The four formatted distances fill placeholders 0 to 3 of the resource string in
                // field order. Swapping two arguments swaps which value the text shows in that
                // position.
                return string.Format(CultureInfo.CurrentCulture, Resources.PossibleOverlappingNewHrdLinkReportDescription,
                    Formatter.FormatDistance(maximumDistanceBeforeHrd, true),
                    Formatter.FormatDistance(minimumDistanceBeforeHrd, true),
                    Formatter.FormatDistance(minimumDistanceAfterHrd, true),
                    Formatter.FormatDistance(maximumDistanceAfterHrd, true));
            }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Information; }
        }

        [Ralsanex.Kernos.Unit(Unit.km)]
        public double MaximumDistanceBeforeHrd
        {
            get { return maximumDistanceBeforeHrd; }
        }

        [Ralsanex.Kernos.Unit(Unit.km)]
        public double MinimumDistanceBeforeHrd
        {
            get { return minimumDistanceBeforeHrd; }
        }

        [Ralsanex.Kernos.Unit(Unit.km)]
        public double MinimumDistanceAfterHrd
        {
            get { return minimumDistanceAfterHrd; }
        }

        [Ralsanex.Kernos.Unit(Unit.km)]
        public double MaximumDistanceAfterHrd
        {
            get { return maximumDistanceAfterHrd; }
        }

        /// <summary>
        /// Hidden from XML serialization. The dictionary uses the same key names as GetObjectData.
        /// </summary>
        [XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                // A new dictionary is built on each get, so edits to the returned object never
                // reach the fields.
                LinkReportData data = new LinkReportData();

                data.Add("maximumDistanceBeforeHrd", maximumDistanceBeforeHrd);
                data.Add("minimumDistanceBeforeHrd", minimumDistanceBeforeHrd);
                data.Add("minimumDistanceAfterHrd", minimumDistanceAfterHrd);
                data.Add("maximumDistanceAfterHrd", maximumDistanceAfterHrd);

                return data;
            }
            set
            {
                // A null value is ignored, and each key is optional: a key that is present
                // overwrites its field, and an absent key leaves its field as it was.
                if (value != null)
                {
                    object o;
                    if (value.TryGetValue("maximumDistanceBeforeHrd", out o))
                        maximumDistanceBeforeHrd = Convert.ToDouble(o, CultureInfo.InvariantCulture);
                    if (value.TryGetValue("minimumDistanceBeforeHrd", out o))
                        minimumDistanceBeforeHrd = Convert.ToDouble(o, CultureInfo.InvariantCulture);
                    if (value.TryGetValue("minimumDistanceAfterHrd", out o))
                        minimumDistanceAfterHrd = Convert.ToDouble(o, CultureInfo.InvariantCulture);
                    if (value.TryGetValue("maximumDistanceAfterHrd", out o))
                        maximumDistanceAfterHrd = Convert.ToDouble(o, CultureInfo.InvariantCulture);
                }
            }
        }

        #endregion
    }
}
