/*
 * Wraps the COM object for Tu3Oh statistics on the Rx side. The runtime creates it from the class
 * GUID, and every extern member is a stub forwarded to that object. It repeats the five shared
 * state and limit queries, keyed by a string member id, and adds read-only access to single
 * EPathOhByte values. Unlike the injection class, it has no setter and no reset. Updates arrive
 * through NotifyUpdate.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("E2BFEF06-4A6E-4835-88BB-11621BBB5694"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITu3OhStatisticRxEvents\0\0"), ComImport]
    public class ComTu3OhStatisticRxClass : ITu3OhStatisticRx, ComTu3OhStatisticRx, IBaseObjectEvents_Event, ITu3OhStatisticRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The min and max values come back as a VARIANT unpacked into a boxed object, so cast it
        /// only after checking its type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Reads one byte under the same dispatch id, 0x19, that the injection class uses for its
        /// GetOhByte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern int GetOhByte([In] EPathOhByte ohByte);
    }
}
