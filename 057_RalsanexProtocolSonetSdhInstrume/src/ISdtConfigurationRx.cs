/*
 * Maps a COM dual interface that reads and sets test settings (test period, no-defect time, layer
 * and trigger) and reports the active data path. The five IBaseObject members are redeclared first
 * so they hold the top of the vtable.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("135F355D-926C-4301-B0C0-554F467784CA")]
    public partial interface ISdtConfigurationRx : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObject {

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
        /// DispIds here are out of numeric order; early-bound calls take vtable slots from
        /// declaration order and late-bound calls use DispIds, so neither order may be changed to
        /// tidy them.
        /// </summary>
        [DispId(56)]
        string ActiveDataPath { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(54)]
        int TestPeriod { get; set; }

        [DispId(55)]
        int NoDefectTime { get; set; }

        /// <summary>
        /// Returned as a COM interface to a list object rather than as a managed array.
        /// </summary>
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComSdtLayerList GetAvailableLayers();

        [DispId(51)]
        ESdtLayer Layer { get; set; }

        [DispId(52)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComSdtTriggerList GetAvailableTriggers();

        [DispId(53)]
        ESdtTrigger Trigger { get; set; }
    }

}
