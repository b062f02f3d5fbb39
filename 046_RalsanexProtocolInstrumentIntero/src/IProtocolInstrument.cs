/*
 * Declares COM interfaces for a protocol test instrument. An IDispatch event interface reports
 * firmware and power-up update progress, with matching delegates. A dual base interface covers
 * critical-operation, reset and suspend/resume control, and an 8100 G3 interface extends it. Two
 * enumerable lists, one of member-name strings and one of integer protocol types, follow the
 * DISPID_NEWENUM pattern.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System ;
    using System.Runtime.CompilerServices ;
    using System.Runtime.InteropServices ;

    #region Interop interface definitions.

    ///<summary>
    /// This interface allows to manage events from protocol test instrument
    ///object.
    /// </summary>
    [
        ComImport,
        Guid("58CB5C49-132B-44D8-A192-7A5160BB0610"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
        TypeLibType((Int16)TypeLibTypeFlags.FDispatchable)
    ]
    public interface IProtocolInstrumentEvents
    {
        /// <summary>
        /// Delivered through IDispatch by DispId, so a managed sink must keep DispIds 1 and 2 on
        /// these two methods. The scale of progress is set by the unmanaged source, not by this
        /// declaration.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyFwUpdateProgress (
                [In] int progress,
                [In] EOperationState fwUpdateState) ;

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] 
        void NotifyPwUpUpdateProgress (
                [In] int progress,
                [In] EPowerUpOperationState pwUpUpdateState) ;
    }

    /// <summary>
    /// Signature and marshaling mirror NotifyFwUpdateProgress, and ComVisible(false) keeps the
    /// delegate out of COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler (
            [In] int progress,
            [In] EOperationState fwUpdateState) ;

    /// <summary>
    /// Mirrors NotifyPwUpUpdateProgress, carrying EPowerUpOperationState instead of
    /// EOperationState.
    /// </summary>
    [ComVisible(false)]
    public delegate void IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler (
            [In] int progress,
            [In] EPowerUpOperationState pwUpUpdateState) ;

    ///<summary>
    /// This public interface extends IBaseProtocolInstrumentG3 and
    ///thus characterizes the Instrument 8100 object.
    /// </summary>
    [
        ComImport,
        Guid("68292747-1A84-4E87-9B61-1FD842CB6577"),
        TypeLibType((Int16)(TypeLibTypeFlags.FDispatchable | 
                            TypeLibTypeFlags.FDual        ))
    ]
    public interface IInstrument8100G3 : IBaseProtocolInstrumentG3
    {
        /// <summary>
        /// Repeats the five base members with new and identical DispIds and order, because a
        /// ComImport interface does not inherit its base's vtable slots. Removing or reordering
        /// these would misroute calls made through IInstrument8100G3.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        new void StartCriticalOperation() ;

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        new void StopCriticalOperation() ;

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        new void ResetToFactoryDefaults() ;

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        new void Suspend() ;

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        new void Resume() ;
    }
    #endregion

    #region Internal support for managed IEnumerator class.

    [
        ComImport,
        Guid("6D22B280-5412-4195-B62E-0271641B2FC9"),
        TypeLibType((Int16)(TypeLibTypeFlags.FDispatchable | 
                            TypeLibTypeFlags.FDual        ))
    ]
    public interface IMemberList : System.Collections.IEnumerable
    {
        #region Exported interface methods.

        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Unlike the integer lists, items here are marshaled back as BSTR strings.
        /// </summary>
        [DispId(0)]
        string this[[In] int Index]
        {
            [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            [return : MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1)] int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        #endregion
    }

    #endregion

    #region Interop interface definitions.

    ///<summary>
    /// This public interface allows to typecast the attributes instance to the new
    ///import object library.
    /// </summary>
    [
        ComImport,
        Guid("82509CD6-4E98-4DB2-832B-D14F6D4EDAB2"),
        TypeLibType((Int16)(TypeLibTypeFlags.FDispatchable | 
                            TypeLibTypeFlags.FDual        ))
    ]
    public interface IProtocolTypeList : System.Collections.IEnumerable
    {
        #region Exported interface methods.

        /// <summary>
        /// Same enumerator pattern as IMemberList, but the indexer returns integers.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(0)
        ]
        int this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)] int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        #endregion
    }

    ///<summary>
    /// This common public interface defines the base protocol instrument operations.
    /// </summary>
    [
        ComImport,
        Guid("1F7C4957-E414-4B06-AD40-542A498B751F"),
        TypeLibType((Int16)(TypeLibTypeFlags.FDispatchable | 
                            TypeLibTypeFlags.FDual        ))
    ]
    public interface IBaseProtocolInstrumentG3
    {
        /// <summary>
        /// The declaration order here sets the vtable slots that IInstrument8100G3 repeats, so the
        /// two lists must stay identical.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void StartCriticalOperation() ;

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void StopCriticalOperation() ;

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void ResetToFactoryDefaults() ;

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void Suspend() ;

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void Resume() ;
    }
    #endregion
}
