/*
 * Declares a read-only COM proxy that describes one hardware option by device type, name and
 * device list, with each read forwarded to the COM object. It declares no event source, so it
 * raises no update notifications.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;
    using Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop;

    [Guid("69F68312-E5B2-4B23-848C-FC8C04DA9F33")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class ComHardwareOptionClass : IHardwareOption, ComHardwareOption {
        [DispId(1)]
        public virtual extern EDeviceType DeviceType {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        /// <summary>
        /// The name comes back as a BSTR and is converted to a managed string.
        /// </summary>
        [DispId(2)]
        public virtual extern string DeviceName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        public virtual extern IDeviceList DeviceList {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
