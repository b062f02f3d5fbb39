/*
 * Describes one event with optional strings, three verdicts, markers, a previous fiber section and
 * a collection of sub-events, all serializable. The constructor creates the sub-event collection,
 * the markers and the previous fiber section, so a new event has none of them null. Clone takes a
 * memberwise copy and then replaces the copy's sub-event collection with that collection's own
 * Clone. The SubEvents property keeps that collection non-null for readers and rejects null
 * writes.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOtdrEvents")]
    [Serializable]
    public class Event : ICloneable
    {
        /// <summary>
        /// Data contract deserialization does not run the constructor, so this field stays null
        /// when the incoming data has no sub-events, until SubEvents is first read.
        /// </summary>
        private SubEventCollection subEvents;

        #region constructors

        public Event()
        {
            subEvents = new SubEventCollection();
            Markers = new Markers();
            PreviousFiberSection = new PreviousFiberSection();
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            var result = (Event)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        #endregion

        #region protected methods

        protected virtual void CloneReferenceMembers()
        {
            if (subEvents != null)
            {
                // This runs on the copy, so only the copy's field is replaced and the original
                // keeps its own collection.
                subEvents = (SubEventCollection)subEvents.Clone();
            }
        }

        #endregion

        #region public properties

        [DataMember(IsRequired = false)]
        public string EventNumber { get; set; }

        [DataMember(IsRequired = false)]
        public string RftsStatus { get; set; }

        [DataMember(IsRequired = false)]
        public string Type { get; set; }

        [DataMember(IsRequired = false)]
        public string TypeCode { get; set; }

        [DataMember(IsRequired = false)]
        public string Status { get; set; }

        [DataMember(IsRequired = false)]
        public string Comment { get; set; }

        [DataMember(IsRequired = false)]
        public Verdict EventVerdict { get; set; }

        [DataMember(IsRequired = false)]
        public string Modified { get; set; }

        [DataMember(IsRequired = false)]
        public string Position { get; set; }

        [DataMember(IsRequired = false)]
        public string Loss { get; set; }

        [DataMember(IsRequired = false)]
        public Verdict LossVerdict { get; set; }

        [DataMember(IsRequired = false)]
        public string Reflectance { get; set; }

        [DataMember(IsRequired = false)]
        public Verdict ReflectanceVerdict { get; set; }

        [DataMember(IsRequired = false)]
        public string CumulLoss { get; set; }

        [DataMember(IsRequired = false)]
        public Markers Markers { get; set; }

        [DataMember(IsRequired = false)]
        public PreviousFiberSection PreviousFiberSection { get; set; }

        [DataMember(IsRequired = false)]
        public SubEventCollection SubEvents
        {
            get
            {
                // An empty collection is recreated on first read, so callers can add to it without
                // a null check.
                if (subEvents == null)
                {
                    subEvents = new SubEventCollection();
                }
                return subEvents;
            }
            set
            {
                // Null is refused, so the field can only be null if it was never assigned here and
                // not yet read.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                subEvents = value;
            }
        }
        #endregion
    }
}
