/*
 * Information-severity link report that records a distance in meters and shows it, formatted,
 * inside its localized description. The distance is set by the constructor and can be restored by
 * the serialization constructor or the Data setter. GetObjectData and the Data getter write it
 * out, all under the key "distance".
 */
using System;

using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class PossibleEchoOnHrdLinkReport : LinkReport
    {
        double distance; // meters

        public PossibleEchoOnHrdLinkReport() : base() { }
        public PossibleEchoOnHrdLinkReport(double dist) : base() 
        {
            this.distance = dist;
        }

        [CLSCompliant(false)]
        protected PossibleEchoOnHrdLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // A SerializationException while reading leaves the distance at 0.
            try { this.distance = info.GetDouble("distance"); }
            catch (System.Runtime.Serialization.SerializationException) { }
        }

        #region ISerializable Members

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("distance", this.distance);
        }

        #endregion

        public override string Title { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.PossibleEchoOnHrdReportTitle); } }
        /// <summary>
        /// The formatted distance is the only format argument, so the resource may reference index
        /// 0 and no higher.
        /// </summary>
        public override string Description { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.PossibleEchoOnHrdReportDescription, Formatter.FormatDistance(distance, true)); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }

        [System.Xml.Serialization.XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                var data = new LinkReportData();
                data.Add("distance", this.distance);
                return data;
            }
            set
            {
                object obj;
                if (value != null)
                {
                    if (value.TryGetValue("distance", out obj))
                        this.distance = Convert.ToDouble(obj, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }

        [Unit(Unit.m)]
        public double Distance { get { return this.distance; } }
    }
}
