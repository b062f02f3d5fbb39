/*
 * Holds the threshold data attached to one trace event: the event itself, its index, and four
 * ThresholdInfo values for attenuation, connector loss, reflectance and splice loss. All of them
 * are read and written through plain properties with no checks.
 */
namespace Ralsanex.Otdr.F200.UI
{
    public class EventThresholdInfo
    {
        #region constructors

        public EventThresholdInfo()
        {
        }

        /// <summary>
        /// Sets only the event, so the four thresholds stay null and the index stays 0 until their
        /// properties are assigned.
        /// </summary>
        public EventThresholdInfo(Event associatedEvent)
        {
            this.associatedEvent = associatedEvent;
        }

        #endregion constructors

        #region properties

        public Event AssociatedEvent
        {
            get { return this.associatedEvent; }
            set { this.associatedEvent = value; }
        }

        public ThresholdInfo Attenuation
        {
            get { return this.attenuation; }
            set { this.attenuation = value; }
        }

        public ThresholdInfo ConnectorLoss
        {
            get { return this.connectorLoss; }
            set { this.connectorLoss = value; }
        }

        /// <summary>
        /// Stored separately from AssociatedEvent, and nothing keeps the two in step, so whoever
        /// fills this object must set both.
        /// </summary>
        public int EventIndex
        {
            get { return this.eventIndex; }
            set { this.eventIndex = value; }
        }

        public ThresholdInfo Reflectance
        {
            get { return this.reflectance; }
            set { this.reflectance = value; }
        }

        public ThresholdInfo SpliceLoss
        {
            get { return this.spliceLoss; }
            set { this.spliceLoss = value; }
        }

        #endregion properties

        #region fields

        private Event associatedEvent;
        private ThresholdInfo attenuation;
        private ThresholdInfo connectorLoss;
        private int eventIndex;
        private ThresholdInfo reflectance;
        private ThresholdInfo spliceLoss;

        #endregion fields
    }
}
