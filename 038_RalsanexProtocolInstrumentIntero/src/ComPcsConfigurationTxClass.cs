/*
 * Wraps a configuration coclass that exposes only the shared base members. The runtime forwards
 * each extern member to the COM object, which holds all state.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// The Guid is the class identifier for activation with new, and ComSourceInterfaces lists
    /// three event interfaces, separated by null characters and ended by a double null.
    /// </summary>
    [Guid("2F52396E-FA4A-4879-AA24-06A70A2E5ECB")]
    [ClassInterface((short) 0)]
    [ComImport]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPcsConfigurationTxEvents\0Ralsanex.Protoco" +
        "l.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBase" +
        "ObjectEvents2\0\0")]
    public class ComPcsConfigurationTxClass : IPcsConfigurationTx, ComPcsConfigurationTx, IPcsConfigurationTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Adding or removing a NotifyUpdate or ObjectChanged handler is forwarded to the COM
        /// object's event source.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The clone is returned as IDispatch. Casting it to ComPcsConfigurationTx makes the
        /// runtime call QueryInterface, which throws InvalidCastException if the object does not
        /// support that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
    }
}
