/*
 * Declares COM-imported classes for one instrument and for several read-only lists. Every member
 * is extern with InternalCall, so the runtime forwards each call to the COM object created from
 * the class ID in the Guid attribute. The instrument class implements its own interface alongside
 * shared ones covering initialization, state, a default reset, remote control and a SCPI-style
 * status model. The same object can therefore be handed to code that knows only one of those
 * interfaces. Each list pairs a default indexer with Count and an enumerator under the new-enum
 * dispatch ID, so it works in foreach.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrument8100Events\0" + "Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents, Ralsanex.Kernos.Instrument.InstrumentDef.Interop, Version=1.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688\0\0"))]
    [Guid("B878E721-97F6-4701-B525-73CF0CD711AC")]
    public class ComInstrument8100Class : IInstrument8100, ComInstrument8100, IInstrument8100Events_Event, Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrument, Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInitializeInstrumentLocation, Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInitializeInstrument, Ralsanex.Kernos.Instrument.InstrumentDef.Interop.INamedInstrument, Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IMonoModuleInstrument, Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop.IIcRemoteServer, Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop.IIcScpiModel, Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents_Event {
        /// <summary>
        /// Both update-progress events belong to IInstrument8100Events, and subscribing attaches a
        /// sink to the COM connection point.
        /// </summary>
        public virtual extern event IInstrument8100Events_NotifyPwUpUpdateProgressEventHandler NotifyPwUpUpdateProgress;
        public virtual extern event IInstrument8100Events_NotifyFwUpdateProgressEventHandler NotifyFwUpdateProgress;
        /// <summary>
        /// The shared state events are exposed as plain add_ and remove_ accessor methods rather
        /// than C# event syntax. A handler is detached by passing the same delegate instance to the
        /// matching remove method.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_EvStateChanged(Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents_EvStateChangedEventHandler handler);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvStateChanged(Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents_EvStateChangedEventHandler handler);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_EvStateDescriptionChanged(Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents_EvStateDescriptionChangedEventHandler handler);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvStateDescriptionChanged(Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents_EvStateDescriptionChangedEventHandler handler);

        #region Methods

        /// <summary>
        /// Looks up a further interface of the instrument by a string key and returns it as
        /// IDispatch, so the caller must cast the result. Dispatch ID 1 is the only one assigned on
        /// this class.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetInterfaceInstance([In()] [MarshalAs(UnmanagedType.BStr)] string interfaceKey);
        
        public virtual extern Ralsanex.Kernos.Instrument.InstrumentDef.Interop.EInstrumentState InstrumentState
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: ComAliasName("Ralsanex.Kernos.Instrument.InstrumentDef.Interop.EInstrumentState")] get;
        }
        
        public virtual extern string InstrumentStateDescription
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }
        
        /// <summary>
        /// This public method and the explicit IMonoModuleInstrument version further down are
        /// separate slots. Which one runs depends on the reference type the call goes through.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RestoreDefaultConfig();
        
        /// <summary>
        /// Location overload: the four shorts match the out parameters of GetLocation by name and
        /// type, and both strings are passed as BSTRs.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In()] short Card, [In()] short Link, [In()] short Unit, [In()] short Slot, [In()] [MarshalAs(UnmanagedType.BStr)] string ClsidModuleController, [In()] [MarshalAs(UnmanagedType.BStr)] string SpecificParams);
        
        /// <summary>
        /// Name overload, told apart from the location overload only by its two-string signature.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In()] [MarshalAs(UnmanagedType.BStr)] string bstrInstrumentName, [In()] [MarshalAs(UnmanagedType.BStr)] string SpecificParams);
        
        public virtual extern string InstrumentName
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetLocation(out short Card, out short Link, out short Unit, out short Slot);
        
        /// <summary>
        /// Explicit implementation, reachable only through an IMonoModuleInstrument reference. A
        /// class-typed reference binds to the public RestoreDefaultConfig instead.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IMonoModuleInstrument.RestoreDefaultConfig();
        
        public virtual extern string SerialNumber
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }
        
        public virtual extern int Identifier
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PrepareForRemoval();
        
        /// <summary>
        /// The setter forwards the value straight to the COM object, with no managed validation.
        /// </summary>
        public virtual extern bool Lights
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set;
        }
        
        
        public virtual extern string FirmwareVersion
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }
        
        public virtual extern string CommandTreeFile
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }
        
        public virtual extern string Identification
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }
        
        public virtual extern string Options
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }
        
        public virtual extern bool RemoteState
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set;
        }
        
        
        public virtual extern bool LockoutState
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set;
        }
        
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string PerformSelftest();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void DeviceReset();
        
        /// <summary>
        /// The reported error is the return value, an HRESULT-style code marshaled as int, and
        /// pSource receives its source as a BSTR. A failure of the call itself is still raised as
        /// an exception by COM interop, as for the other members.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetAsyncError([MarshalAs(UnmanagedType.BStr)] out string pSource);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PowerOn();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Preset();
        
        /// <summary>
        /// Condition and event are read-only here, while enable and both transition filters are
        /// read-write. Values are 16-bit signed, so a register with only bit 15 set (0x8000) reads
        /// as -32768; mask with 0xFFFF after widening to int to recover the bit pattern.
        /// </summary>
        public virtual extern short OperationCondition
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern short OperationEvent
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern short OperationEnable
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set;
        }
        
        
        /// <summary>
        /// The positive and negative transition filters are written independently, and the managed
        /// side passes any combination through unchanged.
        /// </summary>
        public virtual extern short OperationPTransition
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set;
        }
        
        
        public virtual extern short OperationNTransition
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set;
        }
        
        
        /// <summary>
        /// The questionable group mirrors the operation group member for member: two read-only
        /// registers, three read-write, all short.
        /// </summary>
        public virtual extern short QuestionableCondition
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern short QuestionableEvent
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern short QuestionableEnable
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set;
        }
        
        
        public virtual extern short QuestionablePTransition
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set;
        }
        
        
        public virtual extern short QuestionableNTransition
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set;
        }
        
        #endregion

    }
    
    /// <summary>
    /// Read-only COM list of int values. Count plus the default indexer give random access, and
    /// GetEnumerator supports foreach. The index base is decided by the COM object, not here.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FF12DFB2-76B5-4BB6-8121-616C5E964841")]
    public class ComLaserWavelengthListClass : ILaserWavelengthList, ComLaserWavelengthList, System.Collections.IEnumerable {
        
        #region Methods

        /// <summary>
        /// Dispatch ID -4 marks the new-enum member. The custom marshaler wraps the returned COM
        /// enumerator as a .NET IEnumerator, so foreach yields each entry as object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType=@"System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        #endregion

        #region Properties

        /// <summary>
        /// Dispatch ID 0 makes the indexer the default member, so late-bound callers can index the
        /// object directly.
        /// </summary>
        public virtual extern int this[[In()] int Index]
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispId(0)] get;
        }
        
        public virtual extern int Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }
        #endregion

    }
    
    /// <summary>
    /// Same shape as the wavelength list: int entries, indexer, Count and enumerator under the same
    /// dispatch IDs.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E9D89359-F00E-4C9A-8CCA-A5B1A70D0A48")]
    public class ComLboListClass : ILboList, ComLboList, System.Collections.IEnumerable {
        
        #region Methods

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType=@"System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        #endregion

        #region Properties

        public virtual extern int this[[In()] int Index]
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispId(0)] get;
        }
        
        public virtual extern int Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }
        #endregion

    }
    
    /// <summary>
    /// Same int list shape as the two lists above.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5DF13432-6D39-47D3-A4BF-D5F403214F8D")]
    public class ComLineCodingListClass : ILineCodingList, ComLineCodingList, System.Collections.IEnumerable {
        
        #region Methods

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType=@"System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        #endregion

        #region Properties

        public virtual extern int this[[In()] int Index]
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispId(0)] get;
        }
        
        public virtual extern int Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }
        #endregion

    }
    
    /// <summary>
    /// Unlike the other lists, the indexer returns a ComLogRecord interface rather than an int, and
    /// Count and the indexer are declared ahead of the Methods region.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("025E1D0D-57B0-41EE-9FBE-29F3A991AE44")]
    public class ComLogRecordListClass : ILogRecordList, ComLogRecordList, System.Collections.IEnumerable {
        /// <summary>
        /// The record is marshaled as an interface, so each read hands back a wrapper around a COM
        /// object rather than a plain value.
        /// </summary>
        public virtual extern ComLogRecord this[[In] int index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        
        #region Methods

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType=@"System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        #endregion

    }
}
