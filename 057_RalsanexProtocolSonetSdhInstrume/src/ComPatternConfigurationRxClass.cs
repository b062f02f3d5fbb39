/*
 * Exposes a COM object, found by the class Guid, that configures receive-side pattern settings:
 * the pattern, its inversion, the live receive status and a user pattern index. Every member is
 * extern InternalCall and is forwarded by DispId to the COM object. The base members report object
 * state, member state and member limits by member id. GetAvailablePatterns returns the list of
 * pattern choices for the Pattern property.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event string names the shared base events and the pattern configuration events,
    /// separated by \0 and ended by a double \0.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternConfigurationRxEvents\0\0"), Guid("7F0246FB-FB0B-4ECE-81D1-CD51DB06AD97")]
    public class ComPatternConfigurationRxClass : IPatternConfigurationRx, ComPatternConfigurationRx, IBaseObjectEvents_Event, IPatternConfigurationRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// DispId 50 starts this class's own members; the properties below follow at 0x33 to 0x36
        /// (51 to 54).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComPatternList GetAvailablePatterns();

        /// <summary>
        /// The getter and setter share DispId 0x33, so they form one read-write COM property.
        /// </summary>
        public virtual extern EPattern Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
            [param: In]
            set;
        }

        /// <summary>
        /// This bool property uses DispId 0x34 (52) for both its get and set.
        /// </summary>
        public virtual extern bool InvertedPatternStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
            [param: In]
            set;
        }

        /// <summary>
        /// Its value goes to COM as [In] only, under DispId 0x35 (53).
        /// </summary>
        public virtual extern bool ReceiveLiveStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
            [param: In]
            set;
        }

        /// <summary>
        /// The int is passed by value under DispId 0x36 (54); the managed side does not check its
        /// range.
        /// </summary>
        public virtual extern int CurrentUserPatternIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
            [param: In]
            set;
        }
    }
}
