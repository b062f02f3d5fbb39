/*
 * Declares the managed view of a set of COM interfaces and has no logic of its own, since every
 * member body is supplied by the runtime's COM interop layer. ITestInjection and ITestLogger are
 * dual interfaces, so callers reach them either through vtable slots or through IDispatch.
 * ITestConfigurationEvents and ITestLoggerEvents are dispatch-only callback interfaces that the
 * COM side invokes when configuration nodes or log records change. The delegates copy those
 * callback signatures so managed handlers can be attached. Declaration order and DispId values
 * must keep matching the COM type, because order fixes vtable slots and DispIds select the member
 * on Invoke.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// As a pure dispinterface, this is called only through IDispatch::Invoke by DispId. Method
    /// order here does not matter, but each DispId must equal the one the event source raises.
    /// </summary>
    [ComImport()]
    [TypeLibType((short)4096)] // FDispatchable
    [Guid("8230D78F-F584-440F-A930-DAA74CE09665")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITestConfigurationEvents
    {
        /// <summary>
        /// The list arrives as a raw IDispatch reference and is typed object, so reading it needs
        /// late binding or a cast to a known interface.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void NodeAdded([In] [MarshalAs(UnmanagedType.IDispatch)] object pDataPathList, int layerName);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void NodeRemoved([In] [MarshalAs(UnmanagedType.IDispatch)] object pDataPathList, int layerName);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void NodeChanged([In] [MarshalAs(UnmanagedType.IDispatch)] object pDataPathList, int layerName);
    }
    
    /// <summary>
    /// The signature matches NodeAdded exactly, which lets a handler of this type be bound to that
    /// callback.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITestConfigurationEvents_NodeAddedEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pDataPathList, int layerName);
    
    [ComVisible(false)]
    public delegate void ITestConfigurationEvents_NodeChangedEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pDataPathList, int layerName);
    
    [ComVisible(false)]
    public delegate void ITestConfigurationEvents_NodeRemovedEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pDataPathList, int layerName);

    /// <summary>
    /// Because this interface is dual, the CLR builds its vtable from this declaration alone.
    /// Inserting, removing or reordering members shifts every later slot and breaks early-bound
    /// calls.
    /// </summary>
    [ComImport()]
    [TypeLibType((short)4160)] // FDispatchable, FDual
    [Guid("1014A0C4-0208-42B6-9A8B-2ABDB017203C")]
    public interface ITestInjection : IBaseObject
    {
        /// <summary>
        /// These five members repeat what IBaseObject presumably holds. A COM-imported interface
        /// does not inherit its base's vtable layout, so the base's methods must be restated first,
        /// in order.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        EObjectState GetObjectState();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// UnmanagedType.Struct on an object return marshals a VARIANT, so the runtime type of the
        /// result follows whatever the COM side stores in it.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper. It stays alive
        /// until the wrapper is released or collected.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();

        /// <summary>
        /// DispIds 25 and up are this interface's own members. They are numbered independently of
        /// the event interfaces that reuse the same values.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ResetHistories();

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ResetStatistics();

        /// <summary>
        /// The getter and setter share DispId 27, as COM property get and put do, and are told
        /// apart by the invoke kind.
        /// </summary>
        [DispId(27)]
        bool RunningStatus
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;

            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// The same vtable rule applies here: the five restated base members come first and the order
    /// below must not change.
    /// </summary>
    [ComImport()]
    [TypeLibType((short)4160)] // FDispatchable, FDual
    [Guid("EB1DBFEB-DA5C-4C95-8F0D-860F7F91EF81")]
    public interface ITestLogger : IBaseObject
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        EObjectState GetObjectState();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();

        /// <summary>
        /// The COM side defines how beginID and endID bound the range. No check on their order or
        /// range happens on this side.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComLogRecordList GetRecordsInRange([In] int beginID, [In] int endID);

        /// <summary>
        /// This property is read-only, so no put accessor exists and assignments do not compile.
        /// </summary>
        [DispId(26)]
        ComLogRecordList LogRecordList
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(27)]
        int Count
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// This is read-only like Count. Its value comes from the COM object on each access, with
        /// no caching.
        /// </summary>
        [DispId(28)]
        bool LogFullStatus
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
    }
    
    /// <summary>
    /// Like the configuration callbacks, these reach a sink only through Invoke. DispIds 25 to 28
    /// must match what the logger raises.
    /// </summary>
    [ComImport()]
    [TypeLibType((short)4096)] // FDispatchable
    [Guid("7FFDA3C5-C273-4432-8FA1-537908D8172B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITestLoggerEvents
    {
        /// <summary>
        /// Here the record is marshalled as a plain interface pointer, not IDispatch, so its vtable
        /// layout must match ComLogRecord's declaration.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LogRecordAdded([In] [MarshalAs(UnmanagedType.Interface)] ComLogRecord newLogRecord);

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LogRecordUpdated([In] [MarshalAs(UnmanagedType.Interface)] ComLogRecord updatedLogRecord);

        /// <summary>
        /// LogCleared and LogCreated carry no arguments, so a handler learns only that the event
        /// happened and must query the logger for its state.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LogCleared();

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LogCreated();
    }
    
    /// <summary>
    /// The empty parameter list mirrors LogCleared.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITestLoggerEvents_LogClearedEventHandler();

    [ComVisible(false)]
    public delegate void ITestLoggerEvents_LogCreatedEventHandler();

    /// <summary>
    /// The parameter keeps the Interface marshalling of LogRecordAdded so that a delegate and the
    /// callback agree on the argument's type.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITestLoggerEvents_LogRecordAddedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] ComLogRecord newLogRecord);
}
