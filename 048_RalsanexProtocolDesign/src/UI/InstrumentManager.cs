using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Instrument Manager; to be specialized by
    /// application to handle instrument inits
    /// </summary>
    public abstract class InstrumentManager<T> : IInstrumentManager, IInstrumentService<T>
    {
        /// <summary>
        /// Instrument.
        /// </summary>
        protected T m_instrument;

        /// <summary>
        /// Starts as NotInitialized; only UpdateInstrumentStatus changes it after construction.
        /// </summary>
        InstrumentState m_instrumentStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentManager{T}"/> class.
        /// </summary>
        protected InstrumentManager()
        {
            m_instrumentStatus = InstrumentState.NotInitialized;
        }

        #region IInstrumentService<T> Members
        /// <summary>
        /// Gets the instrument.
        /// </summary>
        /// <returns></returns>
        T IInstrumentService<T>.GetInstrument()
        {
            // Returns whatever the subclass stored, so it can be the default value before
            // initialization.
            return m_instrument;
        }

        /// <summary>
        /// Updates the instrument status.
        /// </summary>
        /// <param name="newStatus">The new instrument status</param>
        /// <remarks>
        /// This method should be called by at any state change in the instrument so that <see cref="StatusChange"/> event is thrown.
        /// </remarks>
        protected void UpdateInstrumentStatus(InstrumentState newStatus)
        {
            // Setting the same status again raises no event, so StatusChange fires only on real
            // changes.
            if (newStatus != m_instrumentStatus)
            {
                m_instrumentStatus = newStatus;
                // The field is updated first, so handlers reading Status see the new state.
                OnStatusChange(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Called when [initialization complete].
        /// </summary>
        protected void OnInitializationComplete(EventArgs e)
        {
            if (InitializationComplete != null)
            {
                // Nothing in this base raises this event; subclasses must call it once
                // initialization ends.
                InitializationComplete(this, e);
            }
        }

        /// <summary>
        /// Called when [status change].
        /// </summary>
        protected void OnStatusChange(EventArgs e)
        {
            if (StatusChange != null)
            {
                StatusChange(this, e);
            }
        }
        /// <summary>
        /// Gets the status of the instrument.
        /// </summary>
        public InstrumentState Status
        {
            get { return m_instrumentStatus; }
        }

        /// <summary>
        /// Occurs when [initialization complete].
        /// </summary>
        public event EventHandler InitializationComplete;

        /// <summary>
        /// Occurs when [status change].
        /// </summary>
        public event EventHandler StatusChange;
        #endregion

        #region IInstrumentManager Members

        /// <summary>
        /// Initialize the instrument.
        /// </summary>
        /// <param name="moduleManifest">The protocol module manifest;
        /// Most of the time, only the address is necessary to init the instrument.
        /// Sometimes detection also contains cookie of the "previously used" instrument options configuration
        /// For now ex : the SDH module name option</param>
        /// <param name="resetToFactoryDefault">if set to <c>true</c> instrument is to reset to factory default values.</param>
        public abstract void Initialize(IProtocolModuleManifest moduleManifest, bool resetToFactoryDefault);

        /// <summary>
        /// Block <see cref="IInstrumentManager"/> state machine until initialization is completed.
        /// </summary>
        public abstract void WaitForInitializationCompleted();

        /// <summary>
        /// Dispose of the object appropriately.
        /// </summary>
        public abstract void Dispose();
        #endregion
    }
}
