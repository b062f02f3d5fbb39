/*
 * Declares the dispatch interface through which managed code reads a pattern configuration object
 * on a COM server: object and member state, member limits, the member list, a clone and the list
 * of available patterns. No member has a managed body, so the runtime forwards each call to the
 * COM object by its DispId, sending strings as BSTRs and returning VARIANT results as boxed
 * objects.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [Guid("76545917-6B64-451D-8A1F-D98335F6CADF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ComPatternConfigurationTx : IPatternConfigurationTx, _IBaseObject, IPatternConfigurationTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The VARIANT result arrives as a boxed value whose runtime type the COM object chooses,
        /// so callers must convert it before comparing it with anything.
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

        /// <summary>
        /// DispId 50 comes after a gap that follows the shared members 1 to 6, and
        /// ComPatternConfigurationTxClass uses the same number, which dispatch calls need in order
        /// to reach this method.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComPatternList GetAvailablePatterns();
    }
}
