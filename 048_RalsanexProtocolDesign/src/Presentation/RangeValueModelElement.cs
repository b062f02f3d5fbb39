using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Adds a minimum and a maximum that follow the same rule as the value: they are stored
    /// internally, or read from getters under the page model lock in external mode.
    /// </summary>
    public class RangeValueModelElement<T> : ValueModelElement<T>, IRangeValueModelElement<T>
    {
        private T m_min;
        private T m_max;

        private GetValueCallback<T> m_minGetter = null;
        private GetValueCallback<T> m_maxGetter = null;

        public RangeValueModelElement()
            : this(false, null)
        {
        }

        /// <summary>
        /// Creates a model element that may be managed by a pagemodel instance through shared access key
        /// </summary>
        /// <param name="externalGetManagment"></param>
        /// <param name="accessKey"></param>
        public RangeValueModelElement(bool externalGetManagment, SharedAccessKey accessKey) : base (externalGetManagment, accessKey)
        {
            // In internal mode both bounds start at default(T) until SetMin or SetMax is called.
            // Nothing checks that the minimum is not greater than the maximum.
            if (!externalGetManagment)
            {
                m_min = default (T);
                m_max = default (T);
            }
        }


        #region Public methods

        /// <summary>
        /// Defines the method to call to query the container page model to get the value.
        /// </summary>
        public GetValueCallback<T> MinGetterCallback
        {
            get { return m_minGetter; }
            set { m_minGetter = value; }
        }

        /// <summary>
        /// Defines the method to call to query the container page model to get the value.
        /// </summary>
        public GetValueCallback<T> MaxGetterCallback
        {
            get { return m_maxGetter; }
            set { m_maxGetter = value; }
        }

        /// <summary>
        /// Allows the page model to set the value if get are not set to managed by page model
        /// </summary>
        /// <param name="min"></param>
        public void SetMin(T min)
        {
            if (ExternalGetEnabled)
            {
                throw new InvalidOperationException("SetMin should not be called if gets are managed by the page model");
            }
            m_min = min;
        }

        /// <summary>
        /// Returns the current value, by use of value getter method or by accessing internal value, base on configuration
        /// </summary>
        /// <returns></returns>
        public virtual T GetMin()
        {
            if (ExternalGetEnabled)
            {
                T res;
                using (new LockingMechanism (this))
                {
                    // MinGetterCallback must be set in external mode unless a subclass overrides
                    // GetMin, as BoolModelElement does.
                    res = m_minGetter.Invoke ();
                }
                return res;
            }
            else
            {
                return m_min;
            }
        }

        /// <summary>
        /// Allows the page model to set the value if get are not set to managed by page model
        /// </summary>
        /// <param name="max"></param>
        public void SetMax(T max)
        {
            if (ExternalGetEnabled)
            {
                throw new InvalidOperationException("SetMax should not be called if gets are managed by the page model");
            }
            m_max = max;
        }

        /// <summary>
        /// Returns the current value, by use of value getter method or by accessing internal value, base on configuration
        /// </summary>
        /// <returns></returns>
        public virtual T GetMax()
        {
            if (ExternalGetEnabled)
            {
                T res;
                using (new LockingMechanism (this))
                {
                    // MaxGetterCallback must be set in external mode unless GetMax is overridden.
                    res = m_maxGetter.Invoke ();
                }
                return res;
            }
            else
            {
                return m_max;
            }
        }
        #endregion

        #region IRangeValueModelElement<T> Members
        T IRangeValueModelElement<T>.Min
        {
            get { return GetMin (); }
        }

        T IRangeValueModelElement<T>.Max
        {
            get { return GetMax (); }
        }
        #endregion
    }
}
