/*
 * Carries a single exception to AvsExceptionEventHandler subscribers; the constructor stores it
 * without checks, so null passes through, and no setter exists.
 */
using System;

namespace Ralsanex.Kernos.UI.Automation {
    /// <summary>
    /// Represents the arguments for AutoViewShell event
    /// </summary>
    public class AvsExceptionArgs : EventArgs {
        private Exception m_exception;

        public AvsExceptionArgs(Exception exception) {
            m_exception = exception;
        }

        public Exception Exception {
            get {
                return m_exception;
            }
        }

    }
}
