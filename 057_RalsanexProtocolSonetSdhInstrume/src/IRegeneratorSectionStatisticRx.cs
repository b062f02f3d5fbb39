/*
 * Reads a regenerator section's alarm, error and trace values through a COM dual interface, so
 * callers can bind early through the vtable or late through IDispatch by DispId. The five
 * IBaseObject members are declared again at the top because a ComImport interface gets vtable
 * slots only from its own declarations, and their order must match the type library.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("ED2E20EE-DA42-49EE-9C53-141C7E8AEDFE")]
    public partial interface IRegeneratorSectionStatisticRx : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObject {

        [DispId(1)]
        EObjectState GetObjectState();

        [DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// Struct marshaling hands back a VARIANT unboxed to object, so callers cast it to the
        /// member's own type; GetMemberMaxValue works the same way.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([In] ERegeneratorSectionAlarmType AlarmType);

        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError([In] ERegeneratorSectionErrorType errorType);

        [DispId(27)]
        ETraceFormat TraceFormat { get; }

        [DispId(28)]
        string Trace { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(29)]
        bool TraceValidityStatus { get; }
    }

}
