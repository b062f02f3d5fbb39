namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1AAE4921-276A-5E5F-9E01-6E17799A7F7F"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IGfpFAdapterStatisticRx : IBaseObject
    {
        [DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [DispIdAttribute(25)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter GetCounter([InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpFAdapterCounterTypeRx counterType);
    }
}
