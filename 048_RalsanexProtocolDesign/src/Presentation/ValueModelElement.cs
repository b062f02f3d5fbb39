using System;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represent a modelelement implementation that hosts a value of a generic type.
    /// By default this class provides an implementation of the model element that does not manage its value
    /// and delegate these operations to external methods called by the frameowrk from the presentation layer
    /// (for example handling a client request to a integer value setter).
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ValueModelElement<T> : ModelElement, IValueModelElement<T>, IValueModelElementConfiguration<T>, ISettableModelElement
    {
        T m_value;
        private IValueFormatter<T> m_valueFormatter = null;

        private GetValueCallback<T> m_valueGetter = null;
        protected ValidationMethodCallback m_validationMethod;

        public ValueModelElement()
            : this(false, null)
        {
        }

        /// <summary>
        /// Creates a model element that may be managed by a pagemodel instance through shared access key
        /// </summary>
        /// <param name="externalGetManagment"></param>
        /// <param name="accessKey"></param>
        public ValueModelElement(bool externalGetManagment, SharedAccessKey accessKey) : base (externalGetManagment, accessKey)
        {
            // In external mode the value field is never read, because the getter callback supplies
            // the value.
            if (!externalGetManagment)
            {
                m_value = default(T);
            }
        }
        
        #region Public properties

        /// <summary>
        /// Defines the method to call to query the container page model to get the value.
        /// </summary>
        public GetValueCallback<T> ValueGetterCallback
        {
            get { return m_valueGetter; }
            set { m_valueGetter = value; }
        }

        /// <summary>
        /// Allows the page model to set the value if get are not set to managed by page model
        /// </summary>
        /// <param name="newValue"></param>
        public void SetValue(T newValue)
        {
            if (ExternalGetEnabled)
            {
                throw new InvalidOperationException("SetValue should not be called if gets are managed by the page model");
            }
            m_value = newValue;
        }

        /// <summary>
        /// Returns the current value, by use of value getter method or by accessing internal value, base on configuration
        /// </summary>
        /// <returns></returns>
        public T GetValue()
        {
            if (ExternalGetEnabled)
            {
                T res;

                using (new LockingMechanism (this))
                {
                    // ValueGetterCallback must be assigned before the first read in external mode.
                    res = m_valueGetter.Invoke ();                    
                }
                return res;
            }
            else
            {
                return m_value;
            }
        }

        /// <summary>
        /// Defines the method to call to indicate if the value to set is valid or invalid.
        /// </summary>
        public ValidationMethodCallback ValueValidationMethod
        {
            get { return m_validationMethod; }
            set { m_validationMethod = value; }
        }
        #endregion

        #region IValueModelElement<T> members
        T IValueModelElement<T>.Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                // In internal mode, setting the current value again skips validation. In external
                // mode every set reaches the validation callback.
                if (!ExternalGetEnabled)
                {
                    // No multithread attention since the value should not change between these statements.
                    if (!object.Equals(value, m_value))
                    {
                        // This setter never writes m_value. Storing the value is left to
                        // ValueValidationMethod, which must be assigned.
                        ValueValidationMethod (this, new SetterArgs<T>(value));
                    }
                }
                else
                {
                    ValueValidationMethod(this, new SetterArgs<T>(value));
                }
            }
        }
        #endregion

        /// <summary>
        /// Allows the value to retrieve. This defines how the value will be formatted for the GUI.
        /// Can be null.
        /// </summary>
        public IValueFormatter<T> Formatter
        {
            get
            {
                return m_valueFormatter;
            }
            set
            {
                // This may be null. BoolModelElement always installs its own formatter and casts
                // it back.
                m_valueFormatter = value;
            }
        }
    }
}
