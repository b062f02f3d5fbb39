/*
 * Wraps the COM list of member names that GetAvailableMembers returns, giving .NET callers Count,
 * indexed string reads and enumeration. The runtime forwards every extern member to the COM
 * object.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Instances come from COM activation of the Guid. ClassInterfaceType.None leaves the listed
    /// interfaces for member access.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7A791AA2-1FB3-40E7-A122-E97A1FA16F07")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComMemberListClass : IMemberList, ComMemberList, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 enumerator. The marshaler wraps the IEnumVARIANT so that foreach yields the
        /// names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Each name is marshaled back as a BSTR, which gives a managed string. These names are
        /// what the memberId parameters of the object classes accept.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern string this[int Index] { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
