/*
 * Forwards requests to eject equipment or change its state in a given slot to a proxy created in
 * the constructor. Initialize logs failures instead of throwing, and Dispose does nothing.
 */
namespace Ralsanex.Platform.HotSwap
{
    using System;
    using Ralsanex.Platform.Client;
    using Ralsanex.Platform.Definitions.EquipmentProperties;
    using Ralsanex.Platform.Definitions.HotSwap;
    using Ralsanex.Platform.Wcf.HotSwap;

    /// <summary>
    /// Class linking clients to HotSwap module.
    /// </summary>
    internal class HotSwap : ClientBase, IHotSwapManager, IDisposable
    {
        /// <summary>
        /// One proxy per instance; every request goes through it.
        /// </summary>
        private HotSwapProxy Proxy;

        public HotSwap()
        {
            this.Proxy = new HotSwapProxy();
        }

        public override void Initialize()
        {
            try
            {
                // A failed initialization is logged and not rethrown, as the other platform
                // clients do.
                this.Proxy.Initialize();
            }
            catch (Exception ex)
            {
                System.Diagnostics.EventLog.WriteEntry("Ralsanex.Platform.Client", " --- " + System.Diagnostics.Process.GetCurrentProcess().ProcessName + " ---\n\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// No fault conversion here, so any exception from the proxy reaches the caller unchanged.
        /// </summary>
        public void EjectEquipment(int slot)
        {
            this.Proxy.EjectEquipment(slot);
        }

        /// <summary>
        /// Passes the requested state and slot in that order to the proxy without checking them.
        /// </summary>
        public void RequestState(EquipmentStatusTypes state, int slot)
        {
            this.Proxy.RequestState(state, slot);
        }
    }
}
