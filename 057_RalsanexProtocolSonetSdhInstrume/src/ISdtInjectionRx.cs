/*
 * Maps a COM dual interface that adds one read-write flag, MeasurementStatus, to the five
 * IBaseObject members, which are redeclared first so the vtable layout matches.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("9E9B5EB1-B056-462E-84D1-CA8A2551255D")]
    public partial interface ISdtInjectionRx : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObject {

        [DispId(1)]
        EObjectState GetObjectState();

        [DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

        /// <summary>
        /// Has no MarshalAs, so it uses the interop default for bool on a COM interface, the 2-byte
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(25)]
        bool MeasurementStatus { get; set; }
    }

}
