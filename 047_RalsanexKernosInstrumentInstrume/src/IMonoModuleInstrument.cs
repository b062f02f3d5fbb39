/*
 * Declares the COM interface for an instrument held in a single module. It reports the module's
 * location, serial number, identifier and firmware version, resets the configuration, prepares the
 * module for removal and switches its lights. Lights is the only property that can be written.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.GuidAttribute("6E7ADC1F-C340-4E2A-B920-B68E5151B40F")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMonoModuleInstrument {
        /// <summary>
        /// Returns the four location numbers through out parameters. They have the same names and
        /// short type as the arguments of IInitializeInstrumentLocation.Initialize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLocation(
                    out short Card, out short Link, out short Unit, out short Slot);
        
        /// <summary>
        /// Declared again here rather than inherited from IInstrument, so a caller holding only
        /// this interface can still reset the configuration. Its vtable position is fixed by this
        /// order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RestoreDefaultConfig();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678274)]
        string SerialNumber {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Identifier is a plain int, kept apart from SerialNumber, which comes back as a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678275)]
        int Identifier {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrepareForRemoval();
        
        /// <summary>
        /// The only writable property. Its getter and setter share this one dispatch id and take
        /// consecutive vtable slots, getter first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678277)]
        bool Lights {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678279)]
        string FirmwareVersion {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
