namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComTrafficFilterConfigurationRxClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("01829D2A-CD71-5368-BB5C-37EA496D3B70"), TypeLibType((short)4160)]
    public interface ITrafficFilterConfigurationRx : IBaseConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(3)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x40)] [return: MarshalAs(UnmanagedType.Interface)]
        ComTrafficFilterFilterList GetAvailableFilterTypes();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(80)] [return: MarshalAs(UnmanagedType.Interface)]
        ITrafficFilterLogicSetOperatorList GetAvailableOperatorTypes();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x88)] [return: MarshalAs(UnmanagedType.Interface)]
        ITrafficFilterFrameFormatList GetAvailableFrameFormats();
    }
}
