/*
 * Wraps the COM object that holds the user pattern configuration; the runtime creates it from the
 * class GUID and forwards each extern member to it. Alongside the five shared state and limit
 * queries, keyed by a string member id, it stores integer user patterns addressed by an integer
 * index. GetUserPattern reads them under dispatch id 0x32, and SetUserPattern writes them under
 * 0x33.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IUserPatternConfigurationEvents\0\0"), ComImport, ClassInterface(ClassInterfaceType.None), Guid("7D799F7C-A564-4B57-9816-F353B233B7A5")]
    public class ComUserPatternConfigurationClass : IUserPatternConfiguration, ComUserPatternConfiguration, IBaseObjectEvents_Event, IUserPatternConfigurationEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The index passed here is the same one SetUserPattern uses to store the value.
        /// </summary>
        [DispId(0x32), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetUserPattern([In] int userPatternIndex);
        /// <summary>
        /// No range check happens on the managed side, so the COM object alone handles or rejects
        /// an out-of-range index or pattern. A failed call surfaces as an exception raised by the
        /// runtime from the COM result.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetUserPattern([In] int userPatternIndex, [In] int userPattern);
    }
}
