/*
 * Declares a COM collection proxy over integer items that supports foreach, indexed access and a
 * count, each forwarded to the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;

    [Guid("DAEB2732-4870-4D80-94FA-BAB5493FBE43")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class ComGfpReservedPliListClass : IGfpReservedPliList, ComGfpReservedPliList, IEnumerable {
        /// <summary>
        /// Dispatch id -4 is the standard new-enumerator id, and the custom marshaler wraps the
        /// returned IEnumVARIANT as a managed IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// Dispatch id 0 makes this the default member; the index range it accepts is set by the
        /// COM object, not here.
        /// </summary>
        [DispId(0)]
        public virtual extern int this[[In] int Index] {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(1)]
        public virtual extern int Count {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
    }
}
