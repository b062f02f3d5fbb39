using System;

namespace Ralsanex.Kernos.Rapi
{
    /// <summary>The device RapiDesktop.DeviceConnected or DeviceDisconnected reports.</summary>
    public class DeviceConnectEventArgs : EventArgs
    {
        private readonly RapiDevice device;

        internal DeviceConnectEventArgs(IRAPIDevice device)
        {
            this.device = new RapiDevice(device);
        }

        public RapiDevice Device
        {
            get { return device; }
        }
    }
}
