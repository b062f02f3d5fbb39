/*
 * Exposes a COM object that controls E1 error and alarm injection as an ordinary .NET class, so
 * managed code can call it directly. Each member is an extern stub with no managed body: the
 * runtime forwards every call, property get and property set to the COM object through its
 * interfaces and turns BSTR, VARIANT and interface pointers into string, object and wrapper types.
 * The first five DispIds are shared members that report object and member state and limits. The
 * higher DispIds hold the injection settings, and updates come back through the NotifyUpdate
 * event.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid as CLSID makes "new ComE1InjectionClass()" create the COM object
    /// instead of a managed instance. ClassInterfaceType.None means no class interface is
    /// generated, so calls bind through the implemented interfaces. ComSourceInterfaces lists the
    /// event interfaces the object raises, with IBaseObjectEvents first as the default source.
    /// </summary>
    [ComImport, Guid("2D6D904A-81C0-4C88-BDE0-0636EB25CDA8"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IBaseObjectEvents), typeof(IE1InjectionEvents))]
    public class ComE1InjectionClass : IE1Injection, ComE1Injection, IBaseObjectEvents_Event, IE1InjectionEvents_Event
    {
        /// <summary>
        /// Adding a handler subscribes through the COM connection point for IBaseObjectEvents.
        /// Removing it unsubscribes. There is no managed backing field.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// DispIds 1 to 5 match the same members in the other classes of this namespace, so
        /// late-bound callers can query state with the same IDs on each object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// memberId crosses as a BSTR. Which strings are accepted is set by the COM object, and
        /// GetAvailableMembers is the way to list them.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Struct marshalling returns a VARIANT, so the result is boxed. Callers must cast it to
        /// the member's real type, for example int or double, before comparing it with a value they
        /// set.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Returns a COM list wrapped by the runtime, not a .NET collection. Its items come from
        /// the COM object at call time.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// DispIds jump from 5 to 0x19 (25). Binding uses the DispId number and not the order of
        /// declaration, so reordering members here changes nothing for IDispatch callers.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendManualError();
        /// <summary>
        /// Get and set share DispId 0x1a. COM tells them apart by invoke kind (property get versus
        /// property put), so both accessors must keep the same number.
        /// </summary>
        public virtual extern bool AlarmGenerationStatus
        {
            [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        public virtual extern bool AutomatedErrorGenerationStatus
        {
            [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        /// <summary>
        /// Integer count held by the COM object. Its allowed range can be read through
        /// GetMemberMinValue and GetMemberMaxValue with this member's id.
        /// </summary>
        public virtual extern int AmountOfManualErrors
        {
            [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        /// <summary>
        /// DispId 30 is decimal, equal to 0x1e, so it follows 0x1d directly. Decimal and hex
        /// literals are mixed throughout this file.
        /// </summary>
        public virtual extern double AutomatedErrorRate
        {
            [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        /// <summary>
        /// DispId 50 is 0x32, the first ID of a second block after 0x1e. The returned list is where
        /// valid values for the AlarmType property come from.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
        /// <summary>
        /// The list depends on the mode passed in, so the same error type may be offered in one
        /// EErrorGenerationMode and not in another.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        /// <summary>
        /// Reads the error type stored for one mode. The selection is addressed by mode, so reading
        /// after a SetErrorType for a different mode gives that mode's own value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        public virtual extern EE1ErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        /// <summary>
        /// Takes the mode first and the type second. A type that GetAvailableErrorTypes did not
        /// list for that mode is passed straight to the COM object, with no managed check.
        /// </summary>
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EE1ErrorType errorType);
        /// <summary>
        /// Settable alarm selection. The accessors list their attributes in a different order,
        /// which has no effect; only the shared DispId 0x36 matters.
        /// </summary>
        public virtual extern EE1AlarmType AlarmType
        {
            [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
            [param: In]
            set;
        }
        /// <summary>
        /// The eight read/write SpareBit integers use consecutive DispIds 0x37 to 0x3e; 60 below is
        /// 0x3c. Each one has a matching read-only Mask property.
        /// </summary>
        public virtual extern int SpareBitSi0
        {
            [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        public virtual extern int SpareBitSi1
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
            get;
            [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        public virtual extern int SpareBitSa4
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)]
            get;
            [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        public virtual extern int SpareBitSa5
        {
            [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a)]
            [param: In]
            set;
        }
        public virtual extern int SpareBitSa6
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
            [param: In]
            set;
        }
        public virtual extern int SpareBitSa7
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)]
            [param: In]
            set;
        }
        public virtual extern int SpareBitSa8
        {
            [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        public virtual extern int SpareBitTs16
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)]
            get;
            [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        /// <summary>
        /// The Mask properties have getters only, with DispIds 0x3f to 0x46 (70 is 0x46). Assigning
        /// to them does not compile, because no put accessor is declared.
        /// </summary>
        public virtual extern int SpareBitSi0Mask
        {
            [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSi1Mask
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40)]
            get;
        }
        public virtual extern int SpareBitSa4Mask
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)]
            get;
        }
        public virtual extern int SpareBitSa5Mask
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x42)]
            get;
        }
        public virtual extern int SpareBitSa6Mask
        {
            [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSa7Mask
        {
            [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSa8Mask
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45)]
            get;
        }
        public virtual extern int SpareBitTs16Mask
        {
            [DispId(70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
