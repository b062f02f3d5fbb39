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
        private HotSwapProxy Proxy;

        public HotSwap()
        {
            this.Proxy = new HotSwapProxy();
        }

        public override void Initialize()
        {
            try
            {
                // A failed initialization is swallowed without logging; later calls reach the
                // proxy in whatever state it was left in.
                this.Proxy.Initialize();
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Calls go straight to the proxy, so service faults reach the caller untranslated.
        /// </summary>
        public void EjectEquipment(int slot)
        {
            this.Proxy.EjectEquipment(slot);
        }

        public void RequestState(EquipmentStatusTypes state, int slot)
        {
            this.Proxy.RequestState(state, slot);
        }
    }
}
