namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("48E58E37-0E0A-59CC-8A02-47CDA2CEE60C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITestPreferences : IBaseConfiguration
    {
        [DispId(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [DispId(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComSdhBackgroundList GetAvailableSdhHopBackground();
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComSdhBackgroundList GetAvailableSdhLopBackground();
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPdhBackgroundList GetAvailablePdhBackground();
        [DispId(53)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ESdhBackgrounds SdhHopBackground { get; [param: In] set; }
        [DispId(54)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ESdhBackgrounds SdhLopBackground { get; [param: In] set; }
        [DispId(55)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPdhBackgrounds PdhBackground { get; [param: In] set; }
        [DispId(56)]
        bool Sts1StuffColumnStatus { get; [param: In] set; }
    }
}
