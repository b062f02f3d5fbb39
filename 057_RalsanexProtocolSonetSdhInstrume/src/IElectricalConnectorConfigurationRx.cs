namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("85869476-34A4-5A59-96F5-40B7C4ADB103"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IElectricalConnectorConfigurationRx : IBaseConfiguration
    {
        [DispIdAttribute(1)]
        new EObjectState GetObjectState();
        [DispIdAttribute(2)]
        new EObjectState GetMemberState([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComTerminationModeList GetAvailableTerminationModes();
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComLineCodingList GetAvailableLineCodings();
        ETerminationMode TerminationMode { [DispIdAttribute(52)] get; [DispIdAttribute(52)] [param: InAttribute()] set; }
        ELineCoding LineCoding { [DispIdAttribute(53)] get; [DispIdAttribute(53)] [param: InAttribute()] set; }
    }
}
