/*
 * Passes module power reservation calls to a proxy created in the constructor. A module is
 * registered by address and slot to get an int id. That id is then used to reserve or release
 * power and finally to unregister. Initialize failures are logged and not rethrown.
 */
namespace Ralsanex.Platform.Client.PowerManagement
{
    using System;
    using Ralsanex.Platform.Definitions.Detection;
    using Ralsanex.Platform.Definitions.PowerManagement;
    using Ralsanex.Platform.Wcf.PowerManagement;

    /// <summary>
    /// Class to expose interface to the power reservation.
    /// </summary>
    internal class ModuleXPowerReservation : ClientBase, IModuleXPowerReservation
    {
        /// <summary>
        /// One proxy per instance, shared by every call.
        /// </summary>
        private ModuleXPowerReservationProxy Proxy;

        public ModuleXPowerReservation()
        {
            this.Proxy = new ModuleXPowerReservationProxy();
        }

        public override void Initialize()
        {
            try
            {
                this.Proxy.Initialize();
            }
            catch (Exception ex)
            {
                System.Diagnostics.EventLog.WriteEntry("Ralsanex.Platform.Client", " --- " + System.Diagnostics.Process.GetCurrentProcess().ProcessName + " ---\n\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// The returned id is the key that ReservePower, ReleasePower and UnregisterModule expect.
        /// </summary>
        public int RegisterModule(Address address, int slot)
        {
            return this.Proxy.RegisterModule(address, slot);
        }

        
        public void UnregisterModule(int moduleId)
        {
            this.Proxy.UnregisterModule(moduleId);
        }

        public bool ReleasePower(int moduleId, int power)
        {
            return this.Proxy.ReleasePower(moduleId, power);
        }

        /// <summary>
        /// The bool from the proxy is returned as is; nothing here retries or checks the amount.
        /// </summary>
        public bool ReservePower(int moduleId, int power)
        {
            return this.Proxy.ReservePower(moduleId, power);
        }
    }
}
