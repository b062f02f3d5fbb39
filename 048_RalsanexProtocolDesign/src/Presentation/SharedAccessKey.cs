using System;
using System.Threading;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Provide a method to lock and unlock access to the code making use of the class.
    /// </summary>
    public class SharedAccessKey
    {
        Object m_accessKey = new Object();
        /// <summary>
        /// Set only while a caller holds the monitor, which lets Unlock be called safely when no
        /// lock was taken.
        /// </summary>
        Boolean m_isLock = false;


        /// <summary>
        /// Lock the access for release by calling the <c>Unlock</c> method.
        /// </summary>
        public void Lock()
        {
            // The monitor is reentrant, but Unlock exits it only once, so a thread that locks
            // twice keeps the access locked.
            Monitor.Enter(m_accessKey);
            m_isLock = true;
        }

        /// <summary>
        /// Unlock the access allowing others to lock the access.
        /// </summary>
        public void Unlock()
        {
            if (m_isLock)
            {
                m_isLock = false;
                // This must run on the thread that called Lock, or Monitor.Exit throws.
                Monitor.Exit(m_accessKey);
            }
        }

        /// <summary>
        /// Get the lock state of this key.
        /// </summary>
        /// <value><c>true</c> if this instance is lock; <c>false</c> otherwise.</value>
        public Boolean IsLock
        {
            get { return m_isLock; }
        }
    }
}
