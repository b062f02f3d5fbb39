/*
 * Wraps a COM desktop object created from a fixed class ID, turning its device connect and
 * disconnect callbacks into .NET events and listing the devices it enumerates. The constructor
 * creates the COM object and registers a nested sink with Advise. It keeps the returned cookie so
 * Dispose can UnAdvise and release the COM object. The sink holds only a weak reference back to
 * the wrapper, so callbacks that arrive after the wrapper is collected are dropped. The class
 * lives in an MtaContext, so calls into it from an STA thread are forwarded on another thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Rapi
{
    [MtaContext]
    public sealed class RapiDesktop : ContextBoundObject, IDisposable
    {
        private IRAPIDesktop rapiDesktop;
        private RapiSink rapiSink;
        private uint rapiSinkContext;

        public RapiDesktop()
        {
            try
            {
                Guid guid = new Guid(0x35440327, 0x1517, 0x4B72, 0x86, 0x5E, 0x3F, 0xFE, 0x8E, 0x97, 0x00, 0x2F);
                Type rapiDesktopType = Type.GetTypeFromCLSID(guid);
                rapiDesktop = (IRAPIDesktop)Activator.CreateInstance(rapiDesktopType);
                rapiSink = new RapiSink(this);
                // Advise needs the sink to exist first. The cookie written to rapiSinkContext is
                // the only handle Dispose has for unregistering it.
                rapiDesktop.Advise(rapiSink, out rapiSinkContext);
            }
            catch (COMException cex)
            {
                // This one HRESULT becomes RapiNotInstalledException; every other COM failure is
                // rethrown with its original stack.
                if (cex.ErrorCode == -2147221164) // 0x80040154
                    throw new RapiNotInstalledException();
                else
                    throw;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // The field is nulled after release, so a second Dispose does nothing.
            if (rapiDesktop != null)
            {
                rapiDesktop.UnAdvise(rapiSinkContext);
                Marshal.ReleaseComObject(rapiDesktop);
                rapiDesktop = null;
            }
        }

        #endregion

        #region Events

        public event EventHandler<DeviceConnectEventArgs> DeviceConnected;

        /// <summary>
        /// Called only from RapiSink; the raw COM device is passed to the event args as it is.
        /// </summary>
        internal void OnDeviceConnected(IRAPIDevice pIDevice)
        {
            if (DeviceConnected != null)
                DeviceConnected(this, new DeviceConnectEventArgs(pIDevice));
        }

        public event EventHandler<DeviceConnectEventArgs> DeviceDisconnected;

        internal void OnDeviceDisconnected(IRAPIDevice pIDevice)
        {
            if (DeviceDisconnected != null)
                DeviceDisconnected(this, new DeviceConnectEventArgs(pIDevice));
        }

        #endregion

        #region Properties

        public RapiDevice FirstDevice
        {
            get
            {
                // Each read takes a fresh enumerator and uses only its first item. The enumerator
                // is released in finally even if Next throws. The property returns null when Next
                // yields no device.
                IRAPIEnumDevices ed = rapiDesktop.EnumDevices();
                try
                {
                    IRAPIDevice d;
                    ed.Next(out d);
                    return d == null ? null : new RapiDevice(d);
                }
                finally
                {
                    Marshal.ReleaseComObject(ed);
                }
            }
        }

        public IList<RapiDevice> Devices
        {
            get
            {
                // Each get builds a new list of new RapiDevice wrappers, which the caller owns. A
                // null from Next ends the walk.
                List<RapiDevice> devices = new List<RapiDevice>();
                IRAPIEnumDevices ed = rapiDesktop.EnumDevices();
                try
                {
                    IRAPIDevice d;
                    ed.Next(out d);
                    while (d != null)
                    {
                        devices.Add(new RapiDevice(d));
                        ed.Next(out d);
                    }
                    return devices;
                }
                finally
                {
                    Marshal.ReleaseComObject(ed);
                }
            }
        }

        #endregion

        #region Nested Classes


        /// <summary>
        /// Passed to COM as the callback target. The weak reference means the registration does not
        /// keep the RapiDesktop alive.
        /// </summary>
        internal class RapiSink : MarshalByRefObject, IRAPISink
        {
            private WeakReference weakRapiDesktop;

            public RapiSink(RapiDesktop rapiDesktop)
            {
                weakRapiDesktop = new WeakReference(rapiDesktop);
            }

            #region IRAPISink Members

            void IRAPISink.OnDeviceConnected(IRAPIDevice pIDevice)
            {
                // Target is null once the wrapper has been collected, and the callback is then
                // ignored.
                RapiDesktop rapiDesktop = (RapiDesktop)weakRapiDesktop.Target;
                if (rapiDesktop != null)
                {
                    rapiDesktop.OnDeviceConnected(pIDevice);
                }
            }

            void IRAPISink.OnDeviceDisconnected(IRAPIDevice pIDevice)
            {
                RapiDesktop rapiDesktop = (RapiDesktop)weakRapiDesktop.Target;
                if (rapiDesktop != null)
                {
                    rapiDesktop.OnDeviceDisconnected(pIDevice);
                }
            }

            #endregion
        }

        #endregion
    }
}
