/*
 * Groups the threshold results for one OTDR event: four ThresholdInfo slots (attenuation,
 * connector loss, reflectance and splice loss), the event itself and an integer event index. All
 * members are plain settable properties, with no validation and no linkage between them.
 */
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr
{
    public class EventThresholdInfo
    {
        #region Attributes

        private Event associatedEvent;
        private ThresholdInfo attenuation;
        private ThresholdInfo connectorLoss;
        private int eventIndex;
        private ThresholdInfo reflectance;
        private ThresholdInfo spliceLoss;

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Leaves the event and all four threshold slots null and EventIndex at zero; callers fill
        /// them in through the setters.
        /// </summary>
        public EventThresholdInfo()
        {
        }

        public EventThresholdInfo(Event associatedEvent)
        {
            this.associatedEvent = associatedEvent;
        }
        #endregion Constructors

        #region Properties

        public Event AssociatedEvent
        {
            get
            {
                return associatedEvent;
            }
            set
            {
                associatedEvent = value;
            }
        }

        public ThresholdInfo Attenuation
        {
            get
            {
                return attenuation;
            }
            set
            {
                attenuation = value;
            }
        }

        public ThresholdInfo ConnectorLoss
        {
            get
            {
                return connectorLoss;
            }
            set
            {
                connectorLoss = value;
            }
        }

        /// <summary>
        /// Stored independently of AssociatedEvent; setting one does not update the other.
        /// </summary>
        public int EventIndex
        {
            get
            {
                return eventIndex;
            }
            set
            {
                eventIndex = value;
            }
        }

        public ThresholdInfo Reflectance
        {
            get
            {
                return reflectance;
            }
            set
            {
                reflectance = value;
            }
        }

        public ThresholdInfo SpliceLoss
        {
            get
            {
                return spliceLoss;
            }
            set
            {
                spliceLoss = value;
            }
        }
        #endregion Properties

    }
}
