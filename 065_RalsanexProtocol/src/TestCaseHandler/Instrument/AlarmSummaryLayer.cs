using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    /// <summary>
    /// Represent a layer to obtain state of a specific layer
    /// </summary>
    public class AlarmSummaryLayer : ComAlarmSummaryLayer, IAlarmSummaryLayer
    {
        #region Variable
        /// <summary>
        /// Immutable snapshot of a single layer's alarm state. The values are copied so they can
        /// still be read after the COM object is gone.
        /// </summary>
        private readonly EAlarmState m_current;
        private readonly EAlarmState m_history;
        private readonly EAlarmSummaryLayer m_layerId;
        private readonly EObjectState m_state;
        #endregion

        #region Constructor
        /// <summary>
        /// AlarmSummaryLayer constructor.
        /// </summary>
        /// <param name="objectToCopy"></param>
        internal AlarmSummaryLayer(IAlarmSummaryLayer objectToCopy)
            : this(objectToCopy, true)
        {
            
        }

        /// <summary>
        /// AlarmSummaryLayer constructor.
        /// </summary>
        /// <param name="objectToCopy">object to copy.</param>
        /// <param name="releaseComObject">must we release the com object.</param>
        public AlarmSummaryLayer(IAlarmSummaryLayer objectToCopy, bool releaseComObject)
        {
            this.m_current = objectToCopy.Current;
            this.m_history = objectToCopy.History;
            this.m_layerId = objectToCopy.LayerId;
            this.m_state = objectToCopy.State;

            // When set, the runtime wrapper is released down to zero. Any other managed reference
            // to the same wrapper then stops working, which is why Clone passes false.
            if (releaseComObject)
            {
                int refCount;
                do
                {
                    refCount = Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy);

                } while (refCount != 0);
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Clone the object.
        /// </summary>
        /// <returns>copy of the object.</returns>
        public object Clone()
        {
            // The source here is this managed object, not a COM object, so there is nothing to
            // release.
            return new AlarmSummaryLayer(this, false);
        }

        #endregion

        #region properties
        /// <summary>
        /// Gets the current layer alarms state.
        /// </summary>
        public EAlarmState Current
        {
            get { return this.m_current; }
        }

        /// <summary>
        /// Gets the layer history alarms state.
        /// </summary>
        public EAlarmState History
        {
            get { return this.m_history; }
        }

        /// <summary>
        /// Gets the specified layer.
        /// </summary>
        public EAlarmSummaryLayer LayerId
        {
            get { return this.m_layerId; }
        }

        /// <summary>
        /// Gets the current state of the object.
        /// </summary>
        public EObjectState State
        {
            get { return this.m_state; }
        }
        #endregion
    }
}
