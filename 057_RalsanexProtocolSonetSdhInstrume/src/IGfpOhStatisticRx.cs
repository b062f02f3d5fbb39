namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DEC71606-5798-5C21-8EFE-4D29D16346D5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IGfpOhStatisticRx : IBaseObject
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(25)]
        int Pli { get; }
        [DispId(26)]
        int CHec { get; }
        [DispId(27)]
        int Pti { get; }
        [DispId(28)]
        int Pfi { get; }
        [DispId(29)]
        int Exi { get; }
        [DispId(30)]
        int Upi { get; }
        [DispId(31)]
        int THec { get; }
        [DispId(32)]
        int Cid { get; }
        [DispId(33)]
        int Spare { get; }
        [DispId(34)]
        int EHec { get; }
    }
}
