/*
 * Event arguments that carry a control browser state to StateChanged handlers, fixed when
 * constructed.
 */
using System;

namespace Ralsanex.Kernos.UI.Automation {
    public class AvsStateEventArgs : EventArgs {
        /// <summary>
        /// The constructor always replaces this Empty initializer.
        /// </summary>
        private AvsControlBrowserState m_state = AvsControlBrowserState.Empty;

        public AvsStateEventArgs(AvsControlBrowserState state) {
            m_state = state;
        }

        public AvsControlBrowserState State {
            get {
                return m_state;
            }
        }
    }
}
