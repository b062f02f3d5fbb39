/*
 * Declares the dispatch interface for a statistics object. It carries the shared base members for
 * state, member limits, member list and cloning, plus lookups that return one alarm record or one
 * error record by type. The values 0x19 and 0x1a equal the decimal 25 and 26 used on
 * ComPatternStatisticRxClass, and late-bound calls depend on that match.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [Guid("64152DE4-69D7-4DDA-8337-7F7F836F5ABF")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ComPatternStatisticRx : IPatternStatisticRx, _IBaseObject, IPatternStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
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
        
        /// <summary>
        /// GetAlarm selects by EPatternAlarmType and returns a ComAlarm interface, while GetError
        /// selects by EPatternErrorType and returns a ComError. Both enum arguments are marshalled
        /// as their underlying integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([In] EPatternAlarmType patternAlarmType);
        
        [DispId(0x1a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComError GetError([In] EPatternErrorType errorType);
    }
}
