/*
 * Wraps a COM coclass so that managed code can create it with new and call it directly. Every
 * member is extern with InternalCall, so the runtime sends each method call, property access and
 * event subscription to the underlying COM object by the DispId shown, and the managed class holds
 * no state of its own. The method DispIds match those on ComPatternConfigurationTx, so both paths
 * reach the same member.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// The Guid is the class identifier used to activate the COM object, and ClassInterface value 0
    /// keeps the runtime from generating a class interface. ComSourceInterfaces names three event
    /// source interfaces as a list separated by null characters and ended by a double null.
    /// </summary>
    [ComImport]
    [Guid("D488220B-0434-4197-93B0-0D217F0239E5")]
    [ClassInterface((short) 0)]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPatternConfigurationTxEvents\0Ralsanex.Protocol.In" +
        "strument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObje" +
        "ctEvents2\0\0")]
    public class ComPatternConfigurationTxClass : IPatternConfigurationTx, ComPatternConfigurationTx, IPatternConfigurationTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Adding or removing a handler is passed on to the COM object's event source rather than
        /// stored in a managed field.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The clone comes back as a plain IDispatch object. Casting it to a specific interface
        /// makes the runtime call QueryInterface, and an interface the object does not support
        /// produces an InvalidCastException.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComPatternList GetAvailablePatterns();
        /// <summary>
        /// The getter and setter share DispId 51, the usual form for a dispatch property, and the
        /// invoke kind rather than the identifier tells them apart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern bool InvertedPatternStatus { [System.Runtime.InteropServices.DispId(51)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(51)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern bool CoupledStatus { [System.Runtime.InteropServices.DispId(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern bool OverwriteStatus { [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Pattern is typed as EPattern and is marshalled as the enum's underlying integer, so a
        /// cast value that the enum does not name still passes through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern EPattern Pattern { [System.Runtime.InteropServices.DispId(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// No range check happens in managed code. A refusal from the COM object comes back as a
        /// failing HRESULT, which the runtime raises as an exception from the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern int CurrentUserPatternIndex { [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
