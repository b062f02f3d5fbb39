/*
 * Declares the dispatch interface for a threshold injection object: the shared base members,
 * followed by getters and setters for a threshold value and its unit, addressed by member name.
 * Value and unit are separate calls, so setting a threshold together with its unit takes two
 * calls, one for each.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [Guid("68093AD7-A298-48F7-8C09-B34C528FDA97")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ComPatternThresholdInjection : IPatternThresholdInjection, _IBaseObject, IPatternThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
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
        /// The member name is sent as a BSTR and the value comes back as a double. No managed check
        /// confirms that the name exists, so the COM object alone handles an unknown name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x19)]
        double GetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        
        [DispId(0x1a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);
        
        /// <summary>
        /// SetThresholdUnit takes an EThresholdUnit along with the same member name. The value and
        /// unit setters, at DispIds 0x1a and 0x1c, are independent calls, and this code imposes no
        /// order between them.
        /// </summary>
        [DispId(0x1b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EThresholdUnit GetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        
        [DispId(0x1c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);
    }
}
