/*
 * Declares a runtime-callable wrapper over the COM class identified by the Guid on the class,
 * exposing threshold calls keyed by ERFC2544ResultType and, in one case, by flow number. Every
 * member is extern, so each call forwards to the COM object's implementation. The first six
 * DispIds carry the object queries shared with the other wrappers here: state, per-member state
 * and limits, the member list and a clone. The higher DispIds carry the threshold calls. The
 * wrapper keeps no managed state, so Step and ResultType live in the COM object and each access is
 * a round trip.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// ClassInterface((short)0) is ClassInterfaceType.None, so no class interface is generated and
    /// callers reach members through the implemented interfaces. ComSourceInterfaces lists the
    /// event source interfaces as one string, split by \0 and ended by a double \0, with the
    /// default source first.
    /// </summary>
    [ComImport,Guid("A02F2D18-C592-49BA-860F-FEEB504EF497"),ClassInterface((short)0),ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossTestThresholdInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComRFC2544FrameLossTestThresholdInjectionClass : IRFC2544FrameLossTestThresholdInjection, ComRFC2544FrameLossTestThresholdInjection, IRFC2544FrameLossTestThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Adding a handler connects to the COM object's event source named in the class attribute;
        /// managed code here never raises it.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void CopyFromResult();
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAllThresholdToValue([In] ERFC2544ResultType theResultType, [In] double Rate);
        /// <summary>
        /// DispIds need not follow declaration order: this member takes 30 and the next takes 0x1d
        /// (29). Late-bound callers find each member by its number, so renumbering one breaks them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void SetAllThresholdToValueOfFlow([In] short flowNumber, [In] ERFC2544ResultType theResultType, [In] double Rate);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetAllThresholdToValue([In] ERFC2544ResultType theResultType);
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern int Step { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern ERFC2544ResultType ResultType { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
