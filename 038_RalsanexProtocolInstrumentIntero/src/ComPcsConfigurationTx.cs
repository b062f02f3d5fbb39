/*
 * Declares a dispatch interface that carries only the shared base members: object and member
 * state, member minimum and maximum values, the member list and cloning. Calls go through
 * IDispatch by DispIds 1 to 6, which match those on ComPcsConfigurationTxClass.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [Guid("6A9AFBF0-FF30-4DC3-96AE-BB2C42C7D4EC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ComPcsConfigurationTx : IPcsConfigurationTx, _IBaseObject, IPcsConfigurationTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The minimum and maximum come back as VARIANTs boxed into object, so the COM object sets
        /// their runtime type and the caller must convert it.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
    }
}
