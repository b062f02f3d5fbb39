/*
 * Holds a caller on an AutoResetEvent. When WaitForUpdate is on, Block waits until Release signals
 * or the timeout runs out, and Reset clears a pending signal. The event is static, so all
 * instances share one wait handle, and a Release on one instance can wake a Block on another.
 */
using System.Threading;

namespace Ralsanex.Kernos.Windows.Controls
{
    public class AvsBlockingControl : Ralsanex.Kernos.UI.Automation.IAvsBlockingControl
    {
        private bool m_waitForUpdate = false;
        /// <summary>
        /// Created by the first constructor that finds it null, then reused by every later
        /// instance.
        /// </summary>
        private static AutoResetEvent m_waitForUpdateEvent;
        /// <summary>
        /// Timeout in milliseconds that Block passes to WaitOne.
        /// </summary>
        private int m_waitForUpdateTimeout = 1000;
        private bool m_IsBlocked = false;

        public AvsBlockingControl()
        {
            if (m_waitForUpdateEvent == null)
            {
                m_waitForUpdateEvent = new AutoResetEvent(false);
            }
        }

        #region WaitForUpdate

        public bool WaitForUpdate
        {
            get
            {
                return m_waitForUpdate;
            }
            set
            {
                m_waitForUpdate = value;
            }
        }

        public int WaitForUpdateTimeout
        {
            get
            {
                return m_waitForUpdateTimeout;
            }

            set
            {
                m_waitForUpdateTimeout = value;
            }
        }

        public void Block()
        {
            if (m_waitForUpdate)
            {
                m_IsBlocked = true;
                // Returns after a Set or after m_waitForUpdateTimeout milliseconds. The result is
                // not checked, so the caller sees no difference between a timeout and a release.
                m_waitForUpdateEvent.WaitOne(m_waitForUpdateTimeout);
                m_IsBlocked = false;
            }
        }

        public void Release()
        {
            // Signals only while a Block is recorded as waiting, so a Release with nobody blocked
            // leaves no pending signal for a later Block.
            if (m_waitForUpdate && m_IsBlocked)
            {
                m_waitForUpdateEvent.Set();
                m_IsBlocked = false;
            }
        }

        public void Reset()
        {
            m_waitForUpdateEvent.Reset();
        }

        #endregion
    }
}
