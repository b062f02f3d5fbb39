/*
 * One row of the summary details table: four display strings and a MeasureState. It supports
 * key-based custom serialization and a memberwise Clone.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.F200.UI.Format
{
    public class SummaryDetailsItem : ISerializableInfo, ICloneable
    {

        /// <summary>
        /// Holds the enum's zero value until it is set or deserialized.
        /// </summary>
        private MeasureState measureState;
        public SummaryDetailsItem() { }

        [CLSCompliant(false)]
        protected SummaryDetailsItem(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            try
            {
                this.eventNumber = info.GetString("eventNumber");
                this.thresholdName = info.GetString("thresholdName");
                this.measurement = info.GetString("measurement");
                this.threshold = info.GetString("threshold");
                this.measureState = (MeasureState)info.GetInt32("measureState");
            }
            catch (SerializationException) { }
        }

        [CLSCompliant(false)]
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("eventNumber", this.eventNumber);
            info.AddValue("thresholdName", this.thresholdName);
            info.AddValue("measurement", this.measurement);
            info.AddValue("threshold", this.threshold);
            // The state is stored as an int and cast back to MeasureState in the deserializing
            // constructor.
            info.AddValue("measureState", (int)this.measureState);
        }

        public virtual object Clone()
        {
            // MemberwiseClone is enough here, because every field is a string or an enum. The
            // empty CloneReferenceMembers is a hook that subclasses can override.
            SummaryDetailsItem clone = (SummaryDetailsItem)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Overridable method to handle members of reference type in Clone.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {

        }

        //eventNumber
        private string eventNumber = string.Empty;
        /// <summary>
        /// EventNumber holds an event index, a section label or a trace label, as written by
        /// BuildSummaryDetails.
        /// </summary>
        public string EventNumber
        {
            get { return this.eventNumber; }
            set { this.eventNumber = value; }
        }
        //thresholdName
        private string thresholdName = string.Empty;
        public string ThresholdName
        {
            get { return this.thresholdName; }
            set { this.thresholdName = value; }
        }

        //measurement
        private string measurement = string.Empty;
        public string Measurement
        {
            get { return this.measurement; }
            set { this.measurement = value; }
        }
        //threshold
        private string threshold = string.Empty;
        public string Threshold
        {
            get { return this.threshold; }
            set { this.threshold = value; }
        }

        //measureState
        public MeasureState MeasureState
        {
            get { return this.measureState; }
            set { this.measureState = value; }
        }
    }
}
