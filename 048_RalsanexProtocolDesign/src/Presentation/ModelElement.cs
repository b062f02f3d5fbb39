namespace Ralsanex.Protocol.Design.Presentation
{
    using System;

    using Ralsanex.Protocol.Services.UI.Controls;

    /// <summary>
    /// Default implementation of IModelElement.
    /// Unless already defined, derived model implementation shoud derive either from this class or one of its derived type.
    /// Additional behavior specific to the concrete model implementation should been added aby additional derived type.
    /// </summary>
    public class ModelElement : IModelElement
    {
        #region Variables

        /// <summary>
        /// The parameterless constructor sets this to an empty string, while SetLabel stores
        /// whatever it is given, null included.
        /// </summary>
        string m_label = null;
        DisplayState m_displayState;
        GetDisplayStateCallback m_displayStateCallback;
        
        // State variables required for multithreaded supports (managed get
        bool m_externalGetManagment = false;
        IOperationConfirmation m_operationConfirmation = null;

        // Referenced by the presentation model instance so that if locks the container page model, 
        // ensuring setters and getters atomicity.
        private SharedAccessKey m_pageModelAccessKey = null;


        #endregion


        #region Constructors

        /// <summary>
        /// Default costructor
        /// </summary>
        public ModelElement()
        {
            m_label = String.Empty;
            // Stays Unsupported until SetDisplayState is called. In external mode the callback is
            // used instead and this field is never read.
            m_displayState = DisplayState.Unsupported;
        }

        /// <summary>
        /// Constructore used to create a model element that call external getter to populate its value
        /// </summary>
        /// <param name="externalGetManagment"></param>
        /// <param name="accessKey">The page model instance that this model element refer to.</param>
        public ModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : this()
        {
            // This can be null, as it is when the parameterless constructors of derived types run.
            // Any later lock call then depends on the key being present.
            m_pageModelAccessKey = accessKey;
            // This is fixed at construction and has no setter. Every getter and setter in the
            // derived types branches on it.
            m_externalGetManagment = externalGetManagment;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Locks the model with a mutex. That mutex supports nested lock calls from the same owner thread.
        /// Must be balanced by a related UnlockPageModelAccess call on the same thread one the code block that require the lock has completed.
        /// In multithreaded application, this method should only be called from managed getters and validationmethod of the model element.
        /// </summary>
        public void LockPageModelAccess ()
        {
            // Each call must be matched by one UnlockPageModelAccess on the same thread.
            // LockingMechanism does this pairing so that the lock is also released when an
            // exception is thrown.
            m_pageModelAccessKey.Lock ();
        }

        /// <summary>
        /// Releases the lock on the object that should have previously called by a LockPageModelAccess call. 
        /// </summary>
        public void UnlockPageModelAccess ()
        {
            m_pageModelAccessKey.Unlock ();
        }

        #endregion

        #region Protected properties

        /// <summary>
        /// Indicates whether the models managed its state internally or if it delegated state management to a page model.
        /// </summary>
        protected bool ExternalGetEnabled
        {
            get { return m_externalGetManagment; }
        }

        #endregion

        #region IModelElement Members

        /// <summary>
        /// Allows the page model to set the label
        /// </summary>
        /// <param name="label"></param>
        public void SetLabel (string label)
        {
            m_label = label;
        }
        /// <summary>
        /// Allows the page model to set the DisplayState
        /// </summary>
        /// <param name="displayState"></param>
        public void SetDisplayState (DisplayState displayState)
        {
            if (ExternalGetEnabled)
            {
                // In external mode the display state comes only from the callback, so a stored
                // value would never be read. The call is rejected rather than ignored.
                throw new InvalidOperationException ("SetDisplayState should not be called if get are managed by the page model");
            }
            m_displayState = displayState;
        }

        /// <summary>
        /// Returns the current label
        /// </summary>
        /// <returns></returns>
        public string GetLabel ()
        {
            return m_label;
        }

        /// <summary>
        /// Returns the current display state.
        /// </summary>
        /// <returns></returns>
        public virtual DisplayState GetDisplayState ()
        {
            if (ExternalGetEnabled)
            {
                DisplayState res = DisplayState.Unsupported;
                // The lock is held only while the callback runs, so the page model cannot change
                // between the callback's reads. The result is returned after the lock is released.
                using (new LockingMechanism (this))
                {
                    // DisplayStateCallback must be assigned before the first get in external mode.
                    res = m_displayStateCallback.Invoke ();
                }
                return res;
            }
            else
            {
                return m_displayState;
            }
        }

        /// <summary>
        /// Defines the method to call to query the container page model to get the value.
        /// </summary>
        public GetDisplayStateCallback DisplayStateCallback
        {
            get { return m_displayStateCallback; }
            set { m_displayStateCallback = value; }
        }

        DisplayState IModelElement.DisplayState
        {
            get { return GetDisplayState (); }
        }

        string IModelElement.Label
        {
            // This reads the field directly, unlike DisplayState, so the label never goes through
            // the page model or its lock.
            get { return m_label; }
        }


        /// <summary>
        /// Defines the operation confirmation rule to use before executing an operation on the model element
        /// </summary>
        public IOperationConfirmation OperationConfirmationManager
        {
            get { return m_operationConfirmation; }
            set { m_operationConfirmation = value; }
        }
        #endregion
    }
}
