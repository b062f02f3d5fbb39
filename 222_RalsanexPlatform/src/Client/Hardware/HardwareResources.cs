/*
 * Forwards hardware resource calls to one proxy created in the constructor. A caller reserves a
 * resource by id to get an int token and passes that token back to SetValue and ReleaseResource,
 * while GetValue needs only the id. Results from the proxy are returned unchanged.
 */
namespace Ralsanex.Platform.Client.Hardware
{
    using System;
    using Ralsanex.Platform.Definitions.HardwareResources;
    using Ralsanex.Platform.Wcf.HardwareResources;

    /// <summary>
    /// Class to interface client to hardware resources.
    /// </summary>
    internal class HardwareResources : ClientBase, IHardwareResources
    {
        /// <summary>
        /// Created once in the constructor and shared by every call; no method here replaces it or
        /// checks it for null.
        /// </summary>
        private HardwareResourcesProxy proxy;

        public HardwareResources()
        {
            this.proxy = new HardwareResourcesProxy();
        }

        public override void Initialize()
        {
            try
            {
                this.proxy.Initialize();
            }
            catch (Exception ex)
            {
                // Any exception from proxy initialization is written to the event log with the
                // process name and full exception text, then swallowed, so later calls still go to
                // the same proxy.
                System.Diagnostics.EventLog.WriteEntry("Ralsanex.Platform.Client", " --- " + System.Diagnostics.Process.GetCurrentProcess().ProcessName + " ---\n\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
        }
        
        public object GetValue(string resourceId)
        {
            return this.proxy.GetValue(resourceId);
        }

        /// <summary>
        /// Takes the token that ReserveResource returned for this resource id; the bool result
        /// comes straight from the proxy.
        /// </summary>
        public bool ReleaseResource(string resourceId, int token)
        {
            return this.proxy.ReleaseResource(resourceId, token);
        }

        public int ReserveResource(string resourceId)
        {
            return this.proxy.ReserveResource(resourceId);
        }

        public bool SetValue(string resourceId, int reservationToken, object value)
        {
            return this.proxy.SetValue(resourceId, reservationToken, value);
        }
    }
}
