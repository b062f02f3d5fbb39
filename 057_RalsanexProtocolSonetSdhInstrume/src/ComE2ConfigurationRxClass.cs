/*
 * Wraps a COM object for receive-side E2 framing settings as a .NET class whose extern members the
 * runtime forwards by DispId. It offers the shared state and member queries under DispIds 1 to 5.
 * It also lists the framings the object accepts and reads or sets the current one through a single
 * property.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("90CD6B13-BC48-4E1F-8F71-0844052A1D05"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IBaseObjectEvents), typeof(IE2ConfigurationRxEvents))]
    public class ComE2ConfigurationRxClass : IE2ConfigurationRx, ComE2ConfigurationRx, IBaseObjectEvents_Event, IE2ConfigurationRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// DispId 0x32 is 50. The returned list is where valid values for Framing come from, and it
        /// is read from the COM object on each call.
        /// </summary>
        [DispId(0x32), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComFramingList GetAvailableFramings();
        /// <summary>
        /// Get and put share DispId 0x33. An EE2Framing value is passed to the COM object without a
        /// managed check against GetAvailableFramings.
        /// </summary>
        public virtual extern EE2Framing Framing
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
            get;
            [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }
}
