/*
 * Holds the current trace direction mode, starting at UnidirectionalA, and raises
 * TraceDirectionModeChanged with the new value only when an assignment actually changes it.
 */
using System;

namespace Ralsanex.Catalog.Otdr.Services
{
    public class TraceDirectionModeService
    {
        #region Fields

        private TraceDirectionMode traceDirectionMode;

        #endregion Fields

        #region Events

        public event EventHandler<TraceDirectionModeEventArgs> TraceDirectionModeChanged;

        #endregion Events

        #region Constructors

        public TraceDirectionModeService()
        {
            traceDirectionMode = TraceDirectionMode.UnidirectionalA;
        }

        #endregion Constructors

        #region Properties

        public TraceDirectionMode TraceDirectionMode
        {
            get
            {
                return traceDirectionMode;
            }
            set
            {
                // Assigning the current value again is ignored, so no event fires.
                if (this.TraceDirectionMode != value)
                {
                    // The field is updated before handlers run, so reading the property inside a
                    // handler gives the new mode.
                    traceDirectionMode = value;
                    OnTraceDirectionModeChanged(new TraceDirectionModeEventArgs(value));
                }
            }
        }

        #endregion Properties

        #region Methods

        #region Protected Methods

        /// <summary>
        /// Virtual so a subclass can intercept changes; with no subscribers the event is simply not
        /// raised.
        /// </summary>
        protected virtual void OnTraceDirectionModeChanged(TraceDirectionModeEventArgs e)
        {
            if (TraceDirectionModeChanged != null)
            {
                TraceDirectionModeChanged(this, e);
            }
        }

        #endregion Protected Methods

        #endregion Methods
    }
}
