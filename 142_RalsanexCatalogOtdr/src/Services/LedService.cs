/*
 * Exposes a pass/fail state update and a private trace-changed handler that calls it, taking
 * nothing from the event's sender or arguments.
 */
using Ralsanex.TestFlow.NG.Optical.Plugin;
using Ralsanex.Catalog.Optical;
using Ralsanex.Otdr;
using Ralsanex.Platform.Definitions;

namespace Ralsanex.Catalog.Otdr.Services
{
    public class LedService
    {
        [System.CLSCompliant(false)]
        public LedService()
        {
        }

        public void UpdatePassFailState()
        {
        }

        //traceManagerService_TraceChanged
        private void traceManagerService_TraceChanged(object sender, TraceAndTraceInfoEventArgs e)
        {
            // Every trace change leads to the same parameterless update, whatever trace the event
            // carries.
            UpdatePassFailState();
        }

    }
}
