using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// This class manages the fan. It provide two methods that can be used to manage the fan
    /// i.e. <see cref="SetFanSpeed"/> and <see cref="Dispose()"/>.
    /// </summary>
    /// <remarks>
    /// This class implement the <see cref="IDisposable"/> interface. When the application no longer needs 
    /// to use this object, call the <see cref="M:Dispose"/> method to release all resources used 
    /// before finalization.
    /// </remarks>
    internal class FTB1Fan : IDisposable
    {
        #region interface (COM)

        /// <summary>
        /// Defines an interface to the fan object.
        /// </summary>
        [Guid("FC5A681A-16D3-45A8-980B-79411EE2F40D"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        private interface IFTB1VirtualThermalZoneManager
        {

            /// <summary>
            /// Register the virtual fan.
            /// </summary>
            /// <param name="pHandle">Identify the client to release once done.</param>
            /// <returns>Fails when no thermal zone is available.</returns>
            [DispId(1)]
            void RegisterVirtualThermalZoneClient(out int pHandle);

            /// <summary>
            /// Release the virtual fan.
            /// </summary>
            /// <param name="pHandle">a valid handle as return by RegisterVirtualThermalZoneClient</param>
            [DispId(2)]
            void UnregisterVirtualThermalZoneClient([In]int pHandle);

            /// <summary>
            /// Set the value for the virtual fan.
            /// </summary>
            /// <param name="pHandle">a valid handle as return by RegisterVirtualThermalZoneClient</param>
            [DispId(3)]
            void SetVirtualThermalZoneFanSpeed([In]int pHandle, [In]int speed);
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Null when the COM class is not registered or could not be created; later calls then do
        /// nothing.
        /// </summary>
        private IFTB1VirtualThermalZoneManager fbt1VirtualThermalZoneClient;
        /// <summary>
        /// Client handle returned by RegisterVirtualThermalZoneClient; it stays 0 when registration
        /// never happened.
        /// </summary>
        private int handle;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FTB1Fan"/> class.
        /// </summary>
        public FTB1Fan()
        {
            // CLSID of the system fan service; Type.GetTypeFromCLSID returns null rather than
            // throwing when it is unknown, hence the check below.
            Guid clsid = new Guid("a70e6a33-2f0e-4d4d-aee9-a267c01e44a8");
            Type fan_type = Type.GetTypeFromCLSID(clsid);
            if (fan_type != null)
            {
                fbt1VirtualThermalZoneClient = (IFTB1VirtualThermalZoneManager)Activator.CreateInstance(fan_type);
                if (fbt1VirtualThermalZoneClient != null)
                {
                    // Registration fails when no thermal zone is free, so a COM exception here
                    // escapes the constructor and no instance is returned.
                    fbt1VirtualThermalZoneClient.RegisterVirtualThermalZoneClient(out handle);
                }
            }
        }

        /// <summary>
        /// Set a new value to the fan.
        /// </summary>
        /// <param name="speed">The new spped to be set.</param>
        public void SetFanSpeed(int speed)
        {
            // Does nothing when the service could not be created in the constructor.
            if (fbt1VirtualThermalZoneClient != null)
            {
                fbt1VirtualThermalZoneClient.SetVirtualThermalZoneFanSpeed(handle, speed);
            }
        }

        /// <summary>
        /// Release resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; 
        /// <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The handle and COM reference are released only on an explicit Dispose; with no
            // finalizer, an undisposed instance keeps its thermal zone client registered.
            if (disposing && (fbt1VirtualThermalZoneClient != null))
            {
                // Unregister must come before the final release, since the handle is meaningless
                // once the COM object is gone.
                fbt1VirtualThermalZoneClient.UnregisterVirtualThermalZoneClient(handle);
                // The field is not cleared, so a second Dispose would call into a released COM
                // object.
                Marshal.FinalReleaseComObject(fbt1VirtualThermalZoneClient);
            }
        }
    }
}
