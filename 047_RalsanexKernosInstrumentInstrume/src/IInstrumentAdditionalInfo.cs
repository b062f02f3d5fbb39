/*
 * Declares a COM interface of six read-only string properties that describe an instrument: its
 * moniker display name, a user-given name, a long and a short name, and the names of a help file
 * and a command-tree file. Each getter marshals a BSTR into a managed string. No property has a
 * setter, so this interface can only read these values.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.GuidAttribute("A951305C-A1AE-4C13-A026-4D15CA884050")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInstrumentAdditionalInfo {
        /// <summary>
        /// Members of a ComImport interface are called by vtable slot in declaration order. These
        /// properties must keep this order, and nothing may be inserted between them. Their
        /// dispatch ids run upward by one from this value to 1610678277.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        string MonikerDisplayName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This is a separate getter from MonikerDisplayName, and neither value is derived from the
        /// other in this code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        string UserGivenName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// LongName and ShortName are independent getters, and nothing here ties their contents
        /// together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678274)]
        string LongName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678275)]
        string ShortName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// HelpFileName and CmdTreeFileName return only a string, and nothing here checks that the
        /// file exists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678276)]
        string HelpFileName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678277)]
        string CmdTreeFileName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
