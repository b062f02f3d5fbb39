/*
 * Declares a COM collection proxy over hardware option entries, offering indexed access, a count
 * and foreach enumeration, all forwarded to the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;
    using Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop;

    [Guid("20BBD34B-A69E-417A-8A05-255F89088788")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class ComHardwareOptionListClass : IHardwareOptionList, ComHardwareOptionList, IEnumerable {
        /// <summary>
        /// Items come back as IDispatch and are typed object, so callers must cast each one to the
        /// interface they expect. The dispatch ids sit on the accessors here rather than on the
        /// properties.
        /// </summary>
        public virtual extern object this[[In] int index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}
