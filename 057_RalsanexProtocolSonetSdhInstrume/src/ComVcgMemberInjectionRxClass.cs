/*
 * Imports a COM coclass as a managed class whose extern members are carried out by the COM object
 * through the interop runtime. Besides the base queries with DispIds 1 to 5 and the NotifyUpdate
 * event, it exposes three properties. ExpectedSequenceIndicator can be written, while MemberName
 * and ExpectedSequenceIndicatorValidity have getters only.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("047BF134-FC92-410D-AFE2-3CE5EC3BA76A"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IVcgMemberInjectionRxEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ComVcgMemberInjectionRxClass : IVcgMemberInjectionRx, ComVcgMemberInjectionRx, IBaseObjectEvents_Event, IVcgMemberInjectionRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// This is the only writable property of the class. The setter passes its int straight to
        /// the COM object.
        /// </summary>
        public virtual extern int ExpectedSequenceIndicator
        {
            get;
            [param: In] set;
        }
        public virtual extern string MemberName
        {
            get;
        }
        /// <summary>
        /// Has no setter, so its value can only be read from the managed side.
        /// </summary>
        public virtual extern bool ExpectedSequenceIndicatorValidity
        {
            get;
        }
    }
}
