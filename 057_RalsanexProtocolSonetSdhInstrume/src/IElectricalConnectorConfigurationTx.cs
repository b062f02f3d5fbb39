namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BD879A30-4CD7-501B-ADC8-9CBA0A6975B9"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IElectricalConnectorConfigurationTx : IBaseConfiguration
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
        ComLboList GetAvailableLbos();
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComLineCodingList GetAvailableLineCodings();
        ELbo Lbo { [DispIdAttribute(52)] get; [DispIdAttribute(52)] [param: InAttribute()] set; }
        ELineCoding LineCoding { [DispIdAttribute(53)] get; [DispIdAttribute(53)] [param: InAttribute()] set; }
    }
}
